// Stand-in, small working replacement: the maker's app framework.
using System.Drawing;
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms
{
  public class CommandToolbar : IToolbar, IToolbarButtonCollection
  {
    #region Fields

    private readonly ToolStrip _toolStrip;

    private int _labelCount;

    #endregion

    #region Constructors

    public CommandToolbar(ToolStrip toolStrip)
    {
      _toolStrip = toolStrip;
    }

    #endregion

    #region Properties

    public IToolbarButtonCollection Buttons => this;

    public IUserInterfaceElement this[string name] => (IUserInterfaceElement)_toolStrip.Items[name];

    #endregion

    #region Methods

    public void AddButton(Command command)
    {
      this.Add(new ToolStripButton(), command);
    }

    public void AddLabel(string text, string toolTipText, Image image)
    {
      _toolStrip.Items.Add(this.CreateLabel(text, toolTipText, image));
    }

    public void AddProgressBar(IProgressBarCommand command, int width)
    {
      this.Add(new ToolStripProgressBar { Width = width }, (Command)command);
    }

    public void AddSeparator()
    {
      _toolStrip.Items.Add(new ToolStripSeparator());
    }

    public void InsertLabel(int index, string text, string toolTipText)
    {
      _toolStrip.Items.Insert(index, this.CreateLabel(text, toolTipText, null));
    }

    private void Add(ToolStripItem item, Command command)
    {
      CommandBinding.Bind(item, command);
      _toolStrip.Items.Add(item);
    }

    private ToolStripItem CreateLabel(string text, string toolTipText, Image image)
    {
      _labelCount++;

      return new ToolbarLabel { Name = "toolStripStatusLabel" + _labelCount, Text = text, ToolTipText = toolTipText, Image = image };
    }

    #endregion
  }
}
