// Stand-in, small working replacement: the maker's app framework.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms.Commands
{
  /// <summary>
  /// A sub-menu with an item for each external tool, made anew each time its menu opens; an item
  /// starts its command.
  /// </summary>
  public class ExternalToolCommandToolStripMenuItem : ToolStripMenuItem
  {
    public ExternalToolCommandToolStripMenuItem()
    {
      this.Text = "External &Tools";
    }

    protected override void OnOwnerChanged(EventArgs e)
    {
      base.OnOwnerChanged(e);

      if (this.Owner is ToolStripDropDown dropDown)
      {
        dropDown.Opening += this.DropDown_Opening;
      }
    }

    private void DropDown_Opening(object sender, CancelEventArgs e)
    {
      this.DropDownItems.Clear();

      foreach (string line in ServiceManager.Current.Settings.ExternalTools.Split('\n'))
      {
        string[] parts;

        parts = (line + "||").Split('|');

        if (parts[1].Trim().Length != 0)
        {
          this.DropDownItems.Add(parts[0].Trim(), null, (s, a) => Process.Start(parts[1].Trim(), parts[2].Trim()));
        }
      }

      this.Enabled = this.DropDownItems.Count != 0;
    }
  }
}
