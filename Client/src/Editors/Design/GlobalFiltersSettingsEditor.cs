/*
 * Each access creates a new CopyToolsAppSettings, so the box is filled only once, when the editor
 * is constructed. The text goes back to the setting only when the settings host calls
 * SaveSettings.
 */
using System;
using System.Windows.Forms;
using Cyotek.ApplicationServices.Windows.Forms;
using Cyotek.CopyTools.ApplicationServices;

namespace Cyotek.CopyTools.Editors.Design
{
  /// <summary>
  /// The options page of the global filters: one wildcard pattern a line, kept in
  /// GlobalFilters separated by semicolons.
  /// </summary>
  public class GlobalFiltersSettingsEditor : UserControl, ISettingsEditor
  {
    #region Fields

    private TextBox _filtersTextBox;

    #endregion

    #region Constructors

    public GlobalFiltersSettingsEditor()
    {
      this.InitializeComponent();
      // Empty entries are dropped, so a doubled or trailing semicolon adds no blank line.
      _filtersTextBox.Lines = new CopyToolsAppSettings().GlobalFilters.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
    }

    #endregion

    #region Methods

    public void SaveSettings()
    {
      // Blank lines become empty entries; ActionBuilder skips those when it splits the setting.
      new CopyToolsAppSettings().GlobalFilters = string.Join(";", _filtersTextBox.Lines);
    }

    private void InitializeComponent()
    {
      _filtersTextBox = new TextBox { Multiline = true, AcceptsReturn = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
      this.Controls.Add(_filtersTextBox);
      this.Controls.Add(new Label { Text = "Files and folders whose names match a pattern (such as *.tmp), one a line, are never copied.", Dock = DockStyle.Top, Height = 32 });
    }

    #endregion
  }
}
