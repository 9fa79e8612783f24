// Stand-in for the maker's settings pages: a small working replacement.
namespace Cyotek.Windows.Forms.IndirectUi
{
  public class ColorUiSetting : UiSetting<System.Drawing.Color>
  {
  }
}
