// Stand-in, small working replacement: the maker's settings pages.
namespace Cyotek.Windows.Forms.IndirectUi
{
  public class ColorUiSetting : UiSetting<System.Drawing.Color>
  {
  }
}
