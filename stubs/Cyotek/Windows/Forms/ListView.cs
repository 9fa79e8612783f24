// Stand-in for the maker's Windows Forms controls: a small working replacement.
using System;
using System.Windows.Forms;

namespace Cyotek.Windows.Forms
{
  public class ListView : System.Windows.Forms.ListView
  {
    #region Events

    public event EventHandler ViewChanged;

    #endregion

    #region Properties

    public new View View
    {
      get { return base.View; }
      set
      {
        if (base.View != value)
        {
          base.View = value;
          this.ViewChanged?.Invoke(this, EventArgs.Empty);
        }
      }
    }

    #endregion
  }
}
