// Stand-in, small working replacement: the maker's app framework.
using System.Windows.Forms;

namespace Cyotek.ApplicationServices
{
  public interface IMenu
  {
    IMenu AddMenu(string text);

    IMenu AddMenu(string text, string description);

    void AddMenuItem(Command command);

    /// <summary>
    /// The item given is used in place of a new one; with isDefault it is shown in bold.
    /// </summary>
    void AddMenuItem(Command command, Keys shortcutKeys, ToolStripMenuItem item, bool isDefault = false);

    void AddSeparator();

    void AddToggleMenu(Command command);
  }
}
