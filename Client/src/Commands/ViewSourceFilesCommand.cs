/*
 * Opens the first folder of the selected profile's source location through the shell, and is
 * enabled only when that location lists at least one folder.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace Cyotek.CopyTools.Commands
{
  public class ViewSourceFilesCommand : CopyToolsCommand
  {
    public override bool Enabled => Location?.Locations.Count > 0;

    public override string Text => "View &Source Files";

    /// <summary>
    /// Overriding this retargets both Enabled and the folder that opens.
    /// </summary>
    protected virtual ProfileLocation Location => SelectedProfile?.Source;

    protected override void ExecuteCore()
    {
      string folder = Location.Locations[0];

      try
      {
        Process.Start(folder);
      }
      catch (Win32Exception)
      {
        // A plain stand-in where there is no file manager, as on this machine.
        MessageBox.Show("This would open " + folder, "CopyTools");
      }
    }
  }
}
