// Stand-in for the maker's observable collection types: a small working replacement.
namespace Cyotek.Collections
{
  public enum ChangeType
  {
    Added,

    Removed,

    Replaced,

    Cleared
  }
}
