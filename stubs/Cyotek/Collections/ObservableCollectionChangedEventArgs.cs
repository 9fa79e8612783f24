// Stand-in for the maker's observable collection types: a small working replacement.
using System;

namespace Cyotek.Collections
{
  public class ObservableCollectionChangedEventArgs<T> : EventArgs
  {
    public ObservableCollectionChangedEventArgs(ChangeType changeType, T item)
    {
      this.ChangeType = changeType;
      this.Item = item;
    }

    public ChangeType ChangeType { get; }

    public T Item { get; }
  }
}
