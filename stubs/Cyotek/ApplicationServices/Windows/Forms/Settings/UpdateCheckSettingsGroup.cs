// Plain stand-in for the maker's update check settings: checking for updates is a network service
// that is not here, so the group only says so.
using Cyotek.Windows.Forms.IndirectUi;

namespace Cyotek.ApplicationServices.Windows.Forms.Settings
{
  public class UpdateCheckSettingsGroup : UiSettingGroup
  {
    public UpdateCheckSettingsGroup()
      : base("Updates", "This copy does not check for updates.")
    {
    }
  }
}
