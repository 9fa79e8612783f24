// Stand-in for the maker's registry settings store: a small working replacement that keeps each
// value as a string under the current user's key (Mono provides the registry on other systems).
using Microsoft.Win32;

namespace Cyotek
{
  public class RegistrySettingsKey : SettingsKey
  {
    private const string KeyName = @"Software\Cyotek\Settings";

    public override string GetValue(string name, string defaultValue)
    {
      using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName))
      {
        return key?.GetValue(name, defaultValue) as string ?? defaultValue;
      }
    }

    public override void SetValue(string name, string value)
    {
      using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
      {
        key.SetValue(name, value ?? string.Empty);
      }
    }
  }
}
