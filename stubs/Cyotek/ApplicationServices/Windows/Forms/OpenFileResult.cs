// Stand-in for the maker's application framework: a small working replacement.
namespace Cyotek.ApplicationServices.Windows.Forms
{
  public enum OpenFileResult
  {
    Success,

    Failed
  }
}
