// Stand-in for the maker's settings pages: a small working replacement.
using System.Collections.Generic;

namespace Cyotek.Windows.Forms.IndirectUi
{
  public class UiSettingGroupPage
  {
    #region Constructors

    public UiSettingGroupPage(string name, string title, string description)
    {
      this.Name = name;
      this.Title = title;
      this.Description = description;
    }

    #endregion

    #region Properties

    public string Description { get; }

    public List<UiSettingGroup> Groups { get; } = new List<UiSettingGroup>();

    public string Name { get; }

    public string Title { get; }

    #endregion
  }
}
