// Stand-in for the maker's observable collection types: a small working replacement.
using System;
using System.Collections.ObjectModel;

namespace Cyotek.Collections
{
  public class ObservableList<T> : Collection<T>
  {
    #region Events

    public event EventHandler<ObservableCollectionChangedEventArgs<T>> CollectionChanged;

    #endregion

    #region Methods

    protected override void ClearItems()
    {
      base.ClearItems();
      this.OnCollectionChanged(new ObservableCollectionChangedEventArgs<T>(ChangeType.Cleared, default(T)));
    }

    protected override void InsertItem(int index, T item)
    {
      base.InsertItem(index, item);
      this.OnCollectionChanged(new ObservableCollectionChangedEventArgs<T>(ChangeType.Added, item));
    }

    protected virtual void OnCollectionChanged(ObservableCollectionChangedEventArgs<T> e)
    {
      this.CollectionChanged?.Invoke(this, e);
    }

    protected override void RemoveItem(int index)
    {
      T item;

      item = this[index];
      base.RemoveItem(index);
      this.OnCollectionChanged(new ObservableCollectionChangedEventArgs<T>(ChangeType.Removed, item));
    }

    protected override void SetItem(int index, T item)
    {
      base.SetItem(index, item);
      this.OnCollectionChanged(new ObservableCollectionChangedEventArgs<T>(ChangeType.Replaced, item));
    }

    #endregion
  }
}
