// Stand-in, small working replacement: the maker's app framework.
using System.Drawing;
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms
{
  public class CommandMenu : IMenu
  {
    #region Fields

    private readonly ToolStripItemCollection _items;

    #endregion

    #region Constructors

    public CommandMenu(ToolStripItemCollection items)
    {
      _items = items;
    }

    #endregion

    #region Methods

    public IMenu AddMenu(string text)
    {
      return this.AddMenu(text, null);
    }

    public IMenu AddMenu(string text, string description)
    {
      ToolStripMenuItem item;

      item = new ToolStripMenuItem(text) { ToolTipText = description };
      _items.Add(item);

      return new CommandMenu(item.DropDownItems);
    }

    public void AddMenuItem(Command command)
    {
      this.AddMenuItem(command, Keys.None, null);
    }

    public void AddMenuItem(Command command, Keys shortcutKeys, ToolStripMenuItem item, bool isDefault = false)
    {
      item = item ?? new ToolStripMenuItem();

      if (command != null)
      {
        CommandBinding.Bind(item, command);
      }

      if (isDefault)
      {
        item.Font = new Font(item.Font, FontStyle.Bold);
      }

      _items.Add(item);
    }

    public void AddSeparator()
    {
      _items.Add(new ToolStripSeparator());
    }

    public void AddToggleMenu(Command command)
    {
      this.AddMenuItem(command);
    }

    #endregion
  }
}
