// Stand-in, small working replacement: the maker's settings pages.
using System;

namespace Cyotek.Windows.Forms.IndirectUi
{
  public abstract class UiSetting
  {
    public bool BreakBefore { get; set; }

    /// <summary>
    /// The name of the settings property the value is saved to.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// When set, saves the value in place of writing it to the settings property.
    /// </summary>
    public Action<UiSetting> SaveSettingAction { get; set; }

    public string Text { get; set; }

    public abstract object UntypedValue { get; set; }
  }
}
