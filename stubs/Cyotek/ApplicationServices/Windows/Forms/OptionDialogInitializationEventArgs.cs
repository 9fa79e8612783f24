// Stand-in, small working replacement: the maker's app framework.
using System;
using System.Collections.ObjectModel;

namespace Cyotek.ApplicationServices.Windows.Forms
{
  public class OptionDialogInitializationEventArgs : EventArgs
  {
    public OptionDialogInitializationEventArgs(string name)
    {
      this.Name = name;
    }

    public OptionCategoryCollection Categories { get; } = new OptionCategoryCollection();

    public string Name { get; }
  }
}
