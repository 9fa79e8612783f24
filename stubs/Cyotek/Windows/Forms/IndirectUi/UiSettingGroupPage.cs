// Stand-in, small working replacement: the maker's settings pages.
using System.Collections.Generic;

namespace Cyotek.Windows.Forms.IndirectUi
{
  public class UiSettingGroupPage
  {
    public UiSettingGroupPage(string name, string title, string description)
    {
      this.Name = name;
      this.Title = title;
      this.Description = description;
    }

    public string Description { get; }

    public List<UiSettingGroup> Groups { get; } = new List<UiSettingGroup>();

    public string Name { get; }

    public string Title { get; }
  }
}
