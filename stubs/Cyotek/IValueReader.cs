// Stand-in for the maker's value reader: a small working replacement.
namespace Cyotek
{
  public interface IValueReader
  {
    /// <summary>
    /// True when the switch of that name is present.
    /// </summary>
    bool GetBoolean(string name);
  }
}
