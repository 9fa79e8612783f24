// Stand-in for the maker's settings store: a small working replacement. This base keeps the values
// in memory for the life of the process; RegistrySettingsKey keeps them in the registry.
using System.Collections.Generic;

namespace Cyotek
{
  public class SettingsKey
  {
    #region Fields

    private static SettingsKey _defaultSettings = new SettingsKey();

    private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

    #endregion

    #region Properties

    public static SettingsKey DefaultSettings
    {
      get { return _defaultSettings; }
      set { _defaultSettings = value; }
    }

    #endregion

    #region Methods

    public virtual string GetValue(string name, string defaultValue)
    {
      string result;

      if (!_values.TryGetValue(name, out result))
      {
        result = defaultValue;
      }

      return result;
    }

    public virtual void SetValue(string name, string value)
    {
      _values[name] = value;
    }

    #endregion
  }
}
