// Stand-in for the maker's application settings base: a small working replacement. Each value is
// read from and written straight to SettingsKey.DefaultSettings under the property's name.
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Cyotek.ApplicationServices
{
  public abstract class ApplicationSettings
  {
    #region Properties

    /// <summary>
    /// External tools, one a line: title|command|arguments.
    /// </summary>
    public string ExternalTools { get => this.GetValue(string.Empty); set => this.SetValue(value); }

    public Font Font { get => this.GetValue(new Font(FontFamily.GenericMonospace, 9)); set => this.SetValue(value); }

    public bool ShowSplashScreen { get => this.GetValue(false); set => this.SetValue(value); }

    #endregion

    #region Methods

    protected T GetValue<T>(T defaultValue, [CallerMemberName] string name = null)
    {
      string value;

      value = SettingsKey.DefaultSettings.GetValue(name, null);

      return value == null ? defaultValue : (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
    }

    protected void SetValue<T>(T value, [CallerMemberName] string name = null)
    {
      SettingsKey.DefaultSettings.SetValue(name, TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value));
    }

    #endregion
  }
}
