// Stand-in, small working replacement: the maker's app framework.
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Commands
{
  public class HelpAboutCommand : Command
  {
    public override string Text => "&About";

    protected override void ExecuteCore()
    {
      MessageBox.Show(Application.ProductName + " " + Application.ProductVersion, "About");
    }
  }
}
