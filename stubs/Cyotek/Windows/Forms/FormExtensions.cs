// Stand-in, small working replacement: the maker's controls.
using System.Windows.Forms;

namespace Cyotek.Windows.Forms
{
  public static class FormExtensions
  {
    public static void SetForegroundWindow(this Form form)
    {
      form.Activate();
    }
  }
}
