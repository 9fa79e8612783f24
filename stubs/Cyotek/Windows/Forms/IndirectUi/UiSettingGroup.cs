// Stand-in, small working replacement: the maker's settings pages.
using System.Collections.Generic;

namespace Cyotek.Windows.Forms.IndirectUi
{
  public class UiSettingGroup
  {
    public UiSettingGroup(string title, string description)
    {
      this.Title = title;
      this.Description = description;
    }

    public string Description { get; }

    public List<UiSetting> Settings { get; } = new List<UiSetting>();

    public string Title { get; }
  }
}
