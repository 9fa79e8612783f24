// Stand-in, small working replacement: the maker's settings pages.
using System;

namespace Cyotek.Windows.Forms.IndirectUi
{
  public abstract class UiSetting
  {
    public bool BreakBefore { get; set; }

    public string Name { get; set; }

    public Action<UiSetting> SaveSettingAction { get; set; }

    public string Text { get; set; }

    public abstract object UntypedValue { get; set; }
  }
}
