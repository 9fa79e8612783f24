// Stand-in for the maker's application framework: a small working replacement.
namespace Cyotek.ApplicationServices
{
  public interface IToolbarButtonCollection
  {
    /// <summary>
    /// The item of that name.
    /// </summary>
    IUserInterfaceElement this[string name] { get; }
  }
}
