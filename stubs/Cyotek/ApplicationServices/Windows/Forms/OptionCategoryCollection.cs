// Stand-in for the maker's application framework: a small working replacement.
using System;
using System.Collections.ObjectModel;

namespace Cyotek.ApplicationServices.Windows.Forms
{
  public class OptionCategoryCollection : Collection<Tuple<Type, string, string>>
  {
    #region Methods

    public void Add(Type editorType, string name, string description)
    {
      this.Add(Tuple.Create(editorType, name, description));
    }

    #endregion
  }
}
