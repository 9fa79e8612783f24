// Stand-in for the maker's settings pages: a small working replacement.
using System.Collections.Generic;

namespace Cyotek.Windows.Forms.IndirectUi
{
  public class UiSettingGroupPageCollection : List<UiSettingGroupPage>
  {
  }
}
