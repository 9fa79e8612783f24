// Stand-in, small working replacement: the maker's controls.
using System;
using System.Windows.Forms;

namespace Cyotek.Windows.Forms
{
  public class ListView : System.Windows.Forms.ListView
  {
    public event EventHandler ViewChanged;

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
  }
}
