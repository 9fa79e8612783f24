// Stand-in for the maker's string builder cache: a small working replacement that caches nothing.
using System.Text;

namespace Cyotek
{
  public static class StringBuilderCache
  {
    public static StringBuilder Acquire(int capacity)
    {
      return new StringBuilder(capacity);
    }

    public static string ToStringAndRelease(StringBuilder builder)
    {
      return builder.ToString();
    }
  }
}
