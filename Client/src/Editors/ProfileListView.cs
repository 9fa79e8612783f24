/*
 * List of the profiles in the selected group (every profile when no group is selected) whose names
 * contain the filter text, ignoring case. Rebuild runs on binding, on filter edits, on group
 * selection and on collection and profile changes. It updates rows in place, restores the previous
 * selection and pushes the list's selection into SelectedProfiles. Dragging rows drags the
 * selected profiles as an array, which CategoriesTabStrip accepts.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cyotek.ApplicationServices;
using Cyotek.CopyTools.ApplicationServices;

namespace Cyotek.CopyTools.Editors
{
  public class ProfileListView : Cyotek.Windows.Forms.ListView
  {
    #region Fields

    /// <summary>
    /// Hidden until ShowFilterBar is set.
    /// </summary>
    private readonly TextBox _filterBox = new TextBox { Dock = DockStyle.Top, Visible = false };

    private ProfileSet _profiles;

    #endregion

    #region Constructors

    public ProfileListView()
    {
      this._filterBox.TextChanged += this.Rebuild;
      this.SelectedIndexChanged += this.UpdateSelection;
      // The filter box is added to whatever parent the list gets, docked to that parent's top.
      this.ParentChanged += (sender, e) => this.Parent?.Controls.Add(this._filterBox);
      this.ItemDrag += (sender, e) => this.DoDragDrop(this.Application.SelectedProfiles.ToArray(), DragDropEffects.Move);
    }

    #endregion

    #region Properties

    public bool ShowFilterBar
    {
      get => this._filterBox.Visible;
      set => this._filterBox.Visible = value;
    }

    private ICopyToolsApplication Application => (ICopyToolsApplication)ServiceManager.Current.Application;

    #endregion

    #region Methods

    public void AddDefaultColumns()
    {
      foreach (string name in new[] { "Name", "Status", "Last Run", "Next Run" })
      {
        this.Columns.Add(name, 120);
      }
    }

    /// <summary>
    /// Removing before adding keeps repeated Bind calls from subscribing twice to the group event;
    /// the cast requires the application to be MainForm.
    /// </summary>
    public void Bind(ProfileSet profiles)
    {
      ((Client.MainForm)this.Application).SelectedProfileGroupChanged -= this.Rebuild;
      ((Client.MainForm)this.Application).SelectedProfileGroupChanged += this.Rebuild;
      this._profiles = profiles;
      profiles.Profiles.CollectionChanged += this.Rebuild;
      profiles.ProfileChanged += this.Rebuild;
      this.Rebuild(null, null);
    }

    protected override void OnAfterLabelEdit(LabelEditEventArgs e)
    {
      base.OnAfterLabelEdit(e);

      // An empty or cancelled edit leaves the name unchanged.
      if (!string.IsNullOrEmpty(e.Label))
      {
        ((Profile)this.Items[e.Item].Tag).Name = e.Label;
      }

      // The edited label is never kept; the row text comes from the profile's Name the next time
      // Rebuild runs.
      e.CancelEdit = true;
    }

    private void Rebuild(object sender, EventArgs e)
    {
      Profile[] selected, shown;

      // Events raised off the UI thread are posted back with BeginInvoke, and are dropped while
      // the control has no handle.
      if (!this.InvokeRequired)
      {
        selected = this.Application.SelectedProfiles.ToArray();
        // With no group selected, (group ?? Category) == Category holds for every profile;
        // otherwise it holds only for that group's members. The interpolation turns a null name
        // into empty text.
        shown = this._profiles.Where(profile => (this.Application.SelectedProfileGroup ?? profile.Category) == profile.Category && $"{profile.Name}".ToUpper().Contains(this._filterBox.Text.ToUpper())).ToArray();

        // Rows for profiles no longer shown are removed; the remaining rows are reused rather than
        // recreated.
        foreach (ListViewItem item in this.Items.Cast<ListViewItem>().Where(item => !shown.Contains(item.Tag)).ToArray())
        {
          item.Remove();
        }

        foreach (Profile profile in shown)
        {
          ListViewItem item;

          item = this.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Tag == profile) ?? this.Items.Add(new ListViewItem { Tag = profile });
          item.SubItems.Clear();
          item.Text = profile.Name;
          item.SubItems.AddRange(new[] { profile.Status.ToString(), $"{profile.LastRun}", $"{profile.NextRun}" });
          // The image key is "Warning" for a run that finished with errors, otherwise the status
          // name; a missing key gives -1, which means no image.
          item.StateImageIndex = this.StateImageList.Images.IndexOfKey(profile.CompletedWithErrors ? "Warning" : profile.Status.ToString());
          // Restores the selection saved before the rebuild.
          item.Selected = selected.Contains(profile);
        }

        this.Sort();
        // Pushes the final selection to the application, which also drops any selected profiles
        // that were filtered out.
        this.UpdateSelection(null, null);
      }
      else if (this.IsHandleCreated)
      {
        this.BeginInvoke(new EventHandler(this.Rebuild), sender, e);
      }
    }

    private void UpdateSelection(object sender, EventArgs e)
    {
      Profile[] profiles;

      profiles = this.SelectedItems.Cast<ListViewItem>().Select(item => (Profile)item.Tag).ToArray();

      // An identical sequence leaves SelectedProfiles untouched; the same profiles in a different
      // order still replace it.
      if (!profiles.SequenceEqual(this.Application.SelectedProfiles))
      {
        this.Application.SelectedProfiles.Clear();

        foreach (Profile profile in profiles)
        {
          this.Application.SelectedProfiles.Add(profile);
        }
      }
    }

    #endregion
  }
}
