/*
 * Two-column form that edits a profile in place, with one label-and-control row per field. OK has
 * no dialog result of its own, so the form stays open until a name and a source folder are
 * entered; only then are the fields written back.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Cyotek.CopyTools.Editors
{
  public class ProfileEditorDialog : Form
  {
    #region Fields

    private readonly TableLayoutPanel _table = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill };

    #endregion

    #region Constructors

    public ProfileEditorDialog(Profile profile)
    {
      this.InitializeComponent(profile);
    }

    #endregion

    #region Methods

    private CheckBox AddCheckBox(string text, bool value)
    {
      return this.AddRow(null, new CheckBox { Checked = value, Text = text });
    }

    /// <summary>
    /// The label is added before the control, so the two-column table places them on one row; a
    /// null text leaves an empty label.
    /// </summary>
    private T AddRow<T>(string text, T control) where T : Control
    {
      control.Dock = DockStyle.Fill;
      this._table.Controls.Add(new Label { AutoSize = true, Text = text });
      this._table.Controls.Add(control);

      return control;
    }

    private void InitializeComponent(Profile profile)
    {
      Button ok;
      Button cancel;
      TextBox name, source, destinations;
      CheckBox subFolders, parallel, mirror, drive, startup, shutdown, manual;
      DateTimePicker nextRun;
      NumericUpDown interval;

      ok = new Button { Anchor = AnchorStyles.Top | AnchorStyles.Right, Text = "OK" };
      cancel = new Button { DialogResult = DialogResult.Cancel, Text = "Cancel" };
      name = this.AddRow("Name", new TextBox { Text = profile.Name });
      source = this.AddRow("Source folder", new TextBox { Text = profile.Source.Locations.FirstOrDefault() });
      destinations = this.AddRow("Destinations", new TextBox { AcceptsReturn = true, Height = 60, Lines = profile.Destination.Locations.ToArray(), Multiline = true });
      subFolders = this.AddCheckBox("Include sub-folders", profile.IncludeSubFolders);
      parallel = this.AddCheckBox("Scan sub-folders in parallel", profile.CopyFlags.HasFlag(CopyFlags.MultiThreadedDirectory));
      mirror = this.AddCheckBox("Delete files not in the source", profile.CopyFlags.HasFlag(CopyFlags.Mirror));
      drive = this.AddCheckBox("Run when a destination drive is added", profile.Source.Definition.Options != 0);
      nextRun = this.AddRow("Next run", new DateTimePicker { CustomFormat = "yyyy-MM-dd HH:mm", Format = DateTimePickerFormat.Custom, ShowCheckBox = true, Value = profile.NextRun ?? DateTime.Now, Checked = profile.NextRun.HasValue });
      interval = this.AddRow("Interval (minutes)", new NumericUpDown { Maximum = 99999, Value = profile.Interval });
      startup = this.AddCheckBox("Run at startup", profile.Schedule.HasFlag(ProfileSchedule.Startup));
      shutdown = this.AddCheckBox("Run at shutdown", profile.Schedule.HasFlag(ProfileSchedule.Shutdown));
      manual = this.AddCheckBox("Manual only", profile.Schedule.HasFlag(ProfileSchedule.Manual));
      ok.Click += (sender, e) =>
      {
        if (name.Text.Trim().Length == 0 || source.Text.Trim().Length == 0)
        {
          MessageBox.Show(this, "Enter a name and a source folder.");
        }
        else
        {
          profile.Name = name.Text;
          profile.Source = new ProfileLocation { Definition = { Options = drive.Checked ? LocationProviderOptions.DriveDetection : 0 }, Locations = { source.Text } };
          profile.Destination = new ProfileLocation { Locations = destinations.Lines.Where(line => line.Trim().Length != 0).ToList() };
          profile.IncludeSubFolders = subFolders.Checked;
          profile.CopyFlags = (parallel.Checked ? CopyFlags.MultiThreadedDirectory : 0) | (mirror.Checked ? CopyFlags.Mirror : 0);
          profile.NextRun = nextRun.Checked ? nextRun.Value : (DateTime?)null;
          profile.Interval = (int)interval.Value;
          profile.Schedule = (startup.Checked ? ProfileSchedule.Startup : 0) | (shutdown.Checked ? ProfileSchedule.Shutdown : 0) | (manual.Checked ? ProfileSchedule.Manual : 0);
          this.DialogResult = DialogResult.OK;
        }
      };
      this._table.Controls.AddRange(new Control[] { ok, cancel });
      this.AcceptButton = ok;
      this.CancelButton = cancel;
      this.ClientSize = new Size(460, 450);
      this.Controls.Add(this._table);
    }

    #endregion
  }
}
