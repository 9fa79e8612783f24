// Stand-in for the maker's settings pages: a small working replacement.
namespace Cyotek.Windows.Forms.IndirectUi
{
  public class UiSetting<T> : UiSetting
  {
    #region Properties

    public override object UntypedValue
    {
      get { return this.Value; }
      set { this.Value = (T)value; }
    }

    public T Value { get; set; }

    #endregion
  }
}
