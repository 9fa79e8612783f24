// Stand-in for the maker's Windows Forms controls: a small working replacement.
using System.Windows.Forms;

namespace Cyotek.Windows.Forms
{
  public static class FormExtensions
  {
    #region Static Methods

    public static void SetForegroundWindow(this Form form)
    {
      form.Activate();
    }

    #endregion
  }
}
