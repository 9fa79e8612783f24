// Stand-in, small working replacement: the maker's settings pages.
namespace Cyotek.Windows.Forms.IndirectUi
{
  public class UiSetting<T> : UiSetting
  {
    public override object UntypedValue
    {
      get { return this.Value; }
      set { this.Value = (T)value; }
    }

    public T Value { get; set; }
  }
}
