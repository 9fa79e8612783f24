// Stand-in for the maker's Windows Forms controls: a small working replacement.
using System;
using System.Windows.Forms;

namespace Cyotek.Windows.Forms
{
  public class Dialog : Form
  {
    #region Fields

    private bool _initialized;

    #endregion

    #region Methods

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

    #endregion
  }
}
