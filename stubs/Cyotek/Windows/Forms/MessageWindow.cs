// Stand-in for the maker's Windows Forms controls: a small working replacement.
using System.Windows.Forms;

namespace Cyotek.Windows.Forms
{
  public static class MessageWindow
  {
    #region Static Methods

    public static DialogResult Show(string instruction, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      return MessageBox.Show(instruction + "\n\n" + text, caption, buttons, icon);
    }

    #endregion
  }
}
