// Stand-in, small working replacement: the maker's controls.
using System.Windows.Forms;

namespace Cyotek.Windows.Forms
{
  public static class MessageWindow
  {
    public static DialogResult Show(string instruction, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      return MessageBox.Show(instruction + "\n\n" + text, caption, buttons, icon);
    }
  }
}
