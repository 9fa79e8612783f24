// Stand-in for the maker's command-line options base: a small working replacement.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Cyotek
{
  /// <summary>
  /// Fills the derived class's properties from the tokens, by their CommandLineArgument attributes.
  /// A bool switch takes no value; any other switch takes the next token. Enums ignore case.
  /// </summary>
  public abstract class CommandLineOptions
  {
    #region Constructors

    protected CommandLineOptions(CommandLineTokenizer tokenizer)
    {
      PropertyInfo[] properties;
      int position;

      properties = this.GetType().GetProperties().Where(property => property.GetCustomAttribute<CommandLineArgumentAttribute>() != null).ToArray();
      position = 0;

      for (int i = 0; i < tokenizer.Tokens.Count; i++)
      {
        string token;
        string name;
        PropertyInfo property;

        token = tokenizer.Tokens[i];
        name = CommandLineTokenizer.GetSwitchName(token);

        if (name == null)
        {
          position++;
          property = properties.FirstOrDefault(p => p.GetCustomAttribute<CommandLineArgumentAttribute>().Index == position);
        }
        else
        {
          property = properties.FirstOrDefault(p => IsMatch(p.GetCustomAttribute<CommandLineArgumentAttribute>(), name));

          if (property != null && property.PropertyType != typeof(bool))
          {
            i++;
            token = i < tokenizer.Tokens.Count ? tokenizer.Tokens[i] : null;
          }
        }

        if (property != null)
        {
          property.SetValue(this, ConvertValue(property.PropertyType, name != null && property.PropertyType == typeof(bool) ? "true" : token));
        }
      }
    }

    #endregion

    #region Static Methods

    private static object ConvertValue(Type type, string value)
    {
      return type.IsEnum ? Enum.Parse(type, value, true) : TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
    }

    private static bool IsMatch(CommandLineArgumentAttribute attribute, string name)
    {
      return string.Equals(attribute.Name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(attribute.ShortName, name, StringComparison.OrdinalIgnoreCase);
    }

    #endregion
  }
}
