// Stand-in, small working replacement: the maker's app framework.
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Commands
{
  public class AddinManagerCommand : Command
  {
    public override string Text => "&Add-ins...";

    protected override void ExecuteCore()
    {
      string[] names;

      names = PluginManager.Paths.SelectMany(path => Directory.GetFiles(path, "*.dll")).Select(Path.GetFileName).ToArray();

      MessageBox.Show(names.Length == 0 ? "No add-ins are installed." : string.Join("\n", names), "Add-ins");
    }
  }
}
