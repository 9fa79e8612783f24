// Stand-in, small working replacement: the maker's app framework.
using System;
using System.Collections.ObjectModel;

namespace Cyotek.ApplicationServices.Windows.Forms
{
  public class OptionCategoryCollection : Collection<Tuple<Type, string, string>>
  {
    public void Add(Type editorType, string name, string description)
    {
      this.Add(Tuple.Create(editorType, name, description));
    }
  }
}
