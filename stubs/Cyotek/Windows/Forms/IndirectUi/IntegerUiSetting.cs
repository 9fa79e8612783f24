// Stand-in for the maker's settings pages: a small working replacement.
namespace Cyotek.Windows.Forms.IndirectUi
{
  public class IntegerUiSetting : UiSetting<int>
  {
    #region Properties

    public int Maximum { get; set; } = int.MaxValue;

    public int Minimum { get; set; } = int.MinValue;

    #endregion
  }
}
