// Stand-in for the maker's application framework: a small working replacement.
using System;
using System.Collections.ObjectModel;

namespace Cyotek.ApplicationServices.Windows.Forms
{
  public class OptionDialogInitializationEventArgs : EventArgs
  {
    #region Constructors

    public OptionDialogInitializationEventArgs(string name)
    {
      this.Name = name;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Extra pages: each a control type with its name and description.
    /// </summary>
    public OptionCategoryCollection Categories { get; } = new OptionCategoryCollection();

    public string Name { get; }

    #endregion
  }
}
