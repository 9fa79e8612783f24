// Stand-in for the maker's command-line attribute: a small working replacement.
using System;

namespace Cyotek
{
  /// <summary>
  /// Binds a property to a positional argument (Index, 1 being the first) or to a --Name or
  /// -ShortName switch.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class CommandLineArgumentAttribute : Attribute
  {
    public int Index { get; set; }

    public string Name { get; set; }

    public string ShortName { get; set; }
  }
}
