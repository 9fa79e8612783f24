/*
 * Small modal dialog that shows one control supplied by the caller above OK and Cancel, and
 * reports whether OK was chosen. The caller reads the value from its own control.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Cyotek.CopyTools.Commands
{
  internal class ValueDialog : Form
  {
    private ValueDialog(string text, Control control)
    {
      Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(86, 40) };
      Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(167, 40) };

      // The control fills the row above the buttons: from x 8 to 242 inside the 250-pixel-wide
      // client area.
      control.SetBounds(8, 10, 234, 21);
      Text = text;
      ClientSize = new Size(250, 72);
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      StartPosition = FormStartPosition.CenterParent;
      // Enter triggers OK and Escape triggers Cancel.
      AcceptButton = ok;
      CancelButton = cancel;
      Controls.AddRange(new[] { control, ok, cancel });
    }

    public static bool Ask(string text, Control control)
    {
      // Ask returns true only for OK; closing the window any other way counts as cancelled.
      using (ValueDialog dialog = new ValueDialog(text, control))
      {
        return dialog.ShowDialog() == DialogResult.OK;
      }
    }
  }
}
