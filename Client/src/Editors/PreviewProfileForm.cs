/*
 * Dry run of a profile. On load it asks ActionBuilder, with no cancellation, for the operations a
 * run would perform, and lists each one with its source, destination and reason, coloured by kind,
 * under a label giving a count per kind. Activating a copy row opens the configured compare tool
 * on the two files.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Cyotek.CopyTools.ApplicationServices;

namespace Cyotek.CopyTools.Editors
{
  public class PreviewProfileForm : Form
  {
    #region Fields

    private readonly Profile _profile;

    private readonly CopyToolsAppSettings _settings = new CopyToolsAppSettings();

    private ListView _list;

    private Label _label;

    #endregion

    #region Constructors

    public PreviewProfileForm(Profile profile)
    {
      this._profile = profile;
      this.InitializeComponent();
    }

    #endregion

    #region Methods

    protected override void OnLoad(EventArgs e)
    {
      int[] counts;

      base.OnLoad(e);
      // One slot per operation kind.
      counts = new int[4];

      try
      {
        foreach (FileOperation operation in new ActionBuilder { Profile = this._profile, GlobalSettings = this._settings }.Build(CancellationToken.None))
        {
          // The label reads slots 0 to 3 as the copy, create, delete and remove counts, so it
          // relies on Operation having those four values in that order.
          counts[(int)operation.Operation]++;
          // Kinds below Delete get the copy colour; Delete and the kinds after it get the delete
          // colour.
          this._list.Items.Add(new ListViewItem(new[] { operation.Operation.ToString(), operation.Source, operation.Destination, operation.Reason.GetEnumDescription() }) { ForeColor = operation.Operation < Operation.Delete ? this._settings.CopyColor : this._settings.DeleteColor, Tag = operation });
        }

        this._label.Text = string.Format("{0} files to copy, {1} folders to create, {2} files to delete, {3} folders to remove", counts[0], counts[1], counts[2], counts[3]);
      }
      catch (Exception ex)
      {
        // A failed build, such as a missing source folder, shows its message in place of the
        // counts.
        this._label.Text = ex.Message;
      }
    }

    private void InitializeComponent()
    {
      this._list = new ListView { Dock = DockStyle.Fill, FullRowSelect = true, View = View.Details };
      this._label = new Label { AutoSize = true, Dock = DockStyle.Top };

      foreach (string name in new[] { "Operation", "Source", "Destination", "Reason" })
      {
        this._list.Columns.Add(name, 160);
      }

      this._list.ItemActivate += this.ListView_ItemActivate;
      this.ClientSize = new Size(700, 400);
      this.Controls.Add(this._list);
      this.Controls.Add(this._label);
      this.Text = this._profile.Name;
    }

    private void ListView_ItemActivate(object sender, EventArgs e)
    {
      FileOperation operation;

      operation = (FileOperation)this._list.SelectedItems[0].Tag;

      // Only copy rows start the tool, and only when a command line is configured; both paths are
      // passed quoted.
      if (operation.Operation == Operation.Copy && this._settings.CompareToolCommandLine.Length != 0)
      {
        Process.Start(this._settings.CompareToolCommandLine, $"\"{operation.Source}\" \"{operation.Destination}\"");
      }
    }

    #endregion
  }
}
