// Stand-in, small working replacement: the maker's controls.
namespace Cyotek.Windows.Forms
{
  public class SplitContainer : System.Windows.Forms.SplitContainer
  {
  }
}
