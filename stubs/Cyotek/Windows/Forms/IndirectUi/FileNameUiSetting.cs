// Stand-in for the maker's settings pages: a small working replacement.
namespace Cyotek.Windows.Forms.IndirectUi
{
  public class FileNameUiSetting : UiSetting<string>
  {
  }
}
