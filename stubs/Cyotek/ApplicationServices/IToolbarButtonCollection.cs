// Stand-in, small working replacement: the maker's app framework.
namespace Cyotek.ApplicationServices
{
  public interface IToolbarButtonCollection
  {
    IUserInterfaceElement this[string name] { get; }
  }
}
