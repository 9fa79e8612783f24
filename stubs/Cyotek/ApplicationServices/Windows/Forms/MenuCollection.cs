// Stand-in for the maker's application framework: a small working replacement.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms
{
  public class MenuCollection : Dictionary<string, ContextMenuStrip>, IMenuCollection
  {
    #region Methods

    public IMenu Add(string name)
    {
      ContextMenuStrip menu;

      menu = new ContextMenuStrip { Name = name };
      this.Add(name, menu);

      return new CommandMenu(menu.Items);
    }

    #endregion
  }
}
