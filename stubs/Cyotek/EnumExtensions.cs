// Stand-in for the maker's enum helpers: a small working replacement.
using System;
using System.ComponentModel;
using System.Reflection;

namespace Cyotek
{
  public static class EnumExtensions
  {
    /// <summary>
    /// Returns the text of the value's Description attribute, or its name when it has none.
    /// </summary>
    public static string GetEnumDescription(this Enum value)
    {
      FieldInfo field;
      DescriptionAttribute attribute;

      field = value.GetType().GetField(value.ToString());
      attribute = field?.GetCustomAttribute<DescriptionAttribute>();

      return attribute != null ? attribute.Description : value.ToString();
    }
  }
}
