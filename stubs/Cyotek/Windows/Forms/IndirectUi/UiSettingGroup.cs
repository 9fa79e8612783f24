// Stand-in for the maker's settings pages: a small working replacement.
using System.Collections.Generic;

namespace Cyotek.Windows.Forms.IndirectUi
{
  public class UiSettingGroup
  {
    #region Constructors

    public UiSettingGroup(string title, string description)
    {
      this.Title = title;
      this.Description = description;
    }

    #endregion

    #region Properties

    public string Description { get; }

    public List<UiSetting> Settings { get; } = new List<UiSetting>();

    public string Title { get; }

    #endregion
  }
}
