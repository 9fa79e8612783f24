// Stand-in, small working replacement: the maker's controls.
using System;
using System.Windows.Forms;

namespace Cyotek.Windows.Forms
{
  public class Dialog : Form
  {
    private bool _initialized;

    /// <summary>
    /// Raised once, after the dialog is first shown.
    /// </summary>
    protected virtual void OnFormInitialized(EventArgs e)
    {
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);

      if (!_initialized)
      {
        _initialized = true;
        this.OnFormInitialized(e);
      }
    }
  }
}
