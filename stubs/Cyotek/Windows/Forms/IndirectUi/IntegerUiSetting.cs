// Stand-in, small working replacement: the maker's settings pages.
namespace Cyotek.Windows.Forms.IndirectUi
{
  public class IntegerUiSetting : UiSetting<int>
  {
    public int Maximum { get; set; } = int.MaxValue;

    public int Minimum { get; set; }
  }
}
