// Stand-in, small working replacement: the maker's app framework.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms
{
  /// <summary>
  /// Keeps menu items, buttons and progress bars showing their command's text, image, shortcut,
  /// enabled, checked and visible state, refreshed whenever the application is idle.
  /// </summary>
  public static class CommandBinding
  {
    #region Fields

    private static readonly List<ToolStripItem> _items = new List<ToolStripItem>();

    #endregion

    #region Constructors

    static CommandBinding()
    {
      Application.Idle += (sender, e) => Update();
    }

    #endregion

    #region Static Methods

    public static void Bind(ToolStripItem item, Command command)
    {
      item.Tag = command;
      item.Click += (sender, e) => command.Execute(CommandSource.Menu);
      _items.Add(item);
      Update(item);
    }

    public static void Update()
    {
      _items.RemoveAll(item => item.IsDisposed);
      _items.ForEach(Update);
    }

    private static void Update(ToolStripItem item)
    {
      Command command;

      command = (Command)item.Tag;
      item.Text = command.Text;
      item.Image = command.Image;
      item.Enabled = command.Enabled;
      item.Visible = command.Visible;

      if (item is ToolStripMenuItem menuItem)
      {
        menuItem.Checked = command.Checked;
        menuItem.ShortcutKeys = command.ShortcutKeys;
      }
      else if (item is ToolStripButton button)
      {
        button.Checked = command.Checked;
        button.DisplayStyle = command.Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.Image;
      }
      else if (item is ToolStripProgressBar progressBar)
      {
        progressBar.Value = ((IProgressBarCommand)command).Value;
      }
    }

    #endregion
  }
}
