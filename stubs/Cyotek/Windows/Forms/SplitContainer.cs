// Stand-in for the maker's Windows Forms controls: a small working replacement.
namespace Cyotek.Windows.Forms
{
  public class SplitContainer : System.Windows.Forms.SplitContainer
  {
  }
}
