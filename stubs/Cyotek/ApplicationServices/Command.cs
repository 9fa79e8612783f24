// Stand-in, small working replacement: the maker's app framework.
// A command is an action that menus, tool bars and buttons show and run.
using System.Drawing;
using System.Windows.Forms;

namespace Cyotek.ApplicationServices
{
  public abstract class Command : IAction
  {
    #region Properties

    public virtual bool Checked => false;

    public virtual bool Enabled => true;

    public virtual Image Image => null;

    public virtual string Key => this.GetType().Name;

    public virtual Keys ShortcutKeys => Keys.None;

    public abstract string Text { get; }

    public bool Visible { get; set; } = true;

    #endregion

    #region Methods

    /// <summary>
    /// Does nothing while the command is disabled.
    /// </summary>
    public void Execute(CommandSource source)
    {
      if (this.Enabled)
      {
        this.ExecuteCore();
      }
    }

    protected abstract void ExecuteCore();

    #endregion
  }
}
