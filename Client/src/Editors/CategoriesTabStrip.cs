/*
 * Tool strip with a leading All button followed by one button per profile group; clicking a button
 * makes its group the application's selected group. Bind connects the strip to the group
 * collection and to MainForm's group-selection event, so the buttons are rebuilt whenever either
 * changes and the selected group's button is checked. Profiles dragged in as a Profile array move
 * into the group of the button they are dropped on.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cyotek.ApplicationServices;
using Cyotek.CopyTools.ApplicationServices;

namespace Cyotek.CopyTools.Editors
{
  public class CategoriesTabStrip : ToolStrip
  {
    #region Fields

    private ProfileSet _profiles;

    #endregion

    #region Properties

    public bool FlipButtons { get; set; }

    public ToolStripRenderMode RenderStyle { get; set; }

    public ToolStripButton SelectedTab { get; set; }

    public bool UseVisualStyles { get; set; }

    private ICopyToolsApplication Application => (ICopyToolsApplication)ServiceManager.Current.Application;

    #endregion

    #region Methods

    /// <summary>
    /// Unsubscribing before subscribing keeps repeated Bind calls from adding the handler twice;
    /// the cast requires the application to be MainForm.
    /// </summary>
    public void Bind(ProfileSet profiles)
    {
      ((Client.MainForm)this.Application).SelectedProfileGroupChanged -= this.Rebuild;
      ((Client.MainForm)this.Application).SelectedProfileGroupChanged += this.Rebuild;
      this._profiles = profiles;
      profiles.Groups.CollectionChanged += this.Rebuild;
      this.Rebuild(null, null);
    }

    protected override void OnDragDrop(DragEventArgs e)
    {
      base.OnDragDrop(e);

      foreach (Profile profile in (Profile[])e.Data.GetData(typeof(Profile[])))
      {
        // The All button's Tag is null, so dropping on it takes the profiles out of any group.
        profile.Category = (ProfileGroup)this.GetItemAt(this.PointToClient(new Point(e.X, e.Y))).Tag;
      }
    }

    protected override void OnDragOver(DragEventArgs e)
    {
      base.OnDragOver(e);
      // A move is accepted only over a button and only for a Profile array, the format
      // ProfileListView drags.
      e.Effect = this.GetItemAt(this.PointToClient(new Point(e.X, e.Y))) != null && e.Data.GetDataPresent(typeof(Profile[])) ? DragDropEffects.Move : DragDropEffects.None;
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);

      if (e.Button == MouseButtons.Right)
      {
        // A right-click also selects the group under the pointer.
        this.GetItemAt(e.Location)?.PerformClick();
      }
    }

    private void Rebuild(object sender, EventArgs e)
    {
      this.Items.Clear();

      // The null prepended here becomes the All button.
      foreach (ProfileGroup group in this._profiles.Groups.Prepend(null))
      {
        // Each button's lambda captures its own group, so clicking it selects that group.
        this.Items.Add(new ToolStripButton(group?.Name ?? "All", null, (s, a) => this.Application.SelectedProfileGroup = group) { Checked = group == this.Application.SelectedProfileGroup, Tag = group });
      }
    }

    #endregion
  }
}
