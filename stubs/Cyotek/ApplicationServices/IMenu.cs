// Stand-in, small working replacement: the maker's app framework.
using System.Windows.Forms;

namespace Cyotek.ApplicationServices
{
  public interface IMenu
  {
    IMenu AddMenu(string text);

    IMenu AddMenu(string text, string description);

    void AddMenuItem(Command command);

    void AddMenuItem(Command command, Keys shortcutKeys, ToolStripMenuItem item, bool isDefault = false);

    void AddSeparator();

    void AddToggleMenu(Command command);
  }
}
