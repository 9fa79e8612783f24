// Plain stand-in for the maker's help command: no help file exists here, so it says so.
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Commands
{
  public class HelpContentsCommand : Command
  {
    public override Keys ShortcutKeys => Keys.F1;

    public override string Text => "&Contents";

    protected override void ExecuteCore()
    {
      MessageBox.Show("No help file is installed.", Application.ProductName);
    }
  }
}
