// Stand-in, small working replacement: the maker's settings pages.
using System.Collections.Generic;

namespace Cyotek.Windows.Forms.IndirectUi
{
  public class UiSettingGroupPageCollection : List<UiSettingGroupPage>
  {
  }
}
