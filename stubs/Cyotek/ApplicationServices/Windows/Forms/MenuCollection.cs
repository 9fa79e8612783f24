// Stand-in, small working replacement: the maker's app framework.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms
{
  public class MenuCollection : Dictionary<string, ContextMenuStrip>, IMenuCollection
  {
    public IMenu Add(string name)
    {
      ContextMenuStrip menu;

      menu = new ContextMenuStrip { Name = name };
      this.Add(name, menu);

      return new CommandMenu(menu.Items);
    }
  }
}
