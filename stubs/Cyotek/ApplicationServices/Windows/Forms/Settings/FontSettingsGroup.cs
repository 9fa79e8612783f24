// Stand-in, small working replacement: the maker's app framework.
using System.Drawing;
using Cyotek.Windows.Forms.IndirectUi;

namespace Cyotek.ApplicationServices.Windows.Forms.Settings
{
  public class FontSettingsGroup : UiSettingGroup
  {
    public FontSettingsGroup()
      : base("Font", "The font of the log viewer")
    {
      this.Settings.Add(new UiSetting<Font> { Name = nameof(ApplicationSettings.Font), Text = "Font", Value = ServiceManager.Current.Settings.Font });
    }
  }
}
