// Stand-in, small working replacement: the maker's app framework.
namespace Cyotek.ApplicationServices.Windows.Forms
{
  public enum OpenFileResult
  {
    Success,

    Failed
  }
}
