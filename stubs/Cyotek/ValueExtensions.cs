// Stand-in for the maker's value helpers: a small working replacement.
namespace Cyotek
{
  public static class ValueExtensions
  {
    /// <summary>
    /// True when the value lies within the bounds, both included.
    /// </summary>
    public static bool Between(this int value, int minimum, int maximum)
    {
      return value >= minimum && value <= maximum;
    }

    public static string Truncate(this string value, int length)
    {
      return value.Length > length ? value.Substring(0, length) : value;
    }
  }
}
