// Stand-in for the maker's application framework: a small working replacement.
namespace Cyotek.ApplicationServices
{
  public interface IAction
  {
    bool Visible { get; set; }
  }
}
