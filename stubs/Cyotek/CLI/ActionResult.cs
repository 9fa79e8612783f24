// Stand-in for the maker's console action results: a small working replacement.
namespace Cyotek.CLI
{
  public enum ActionResult
  {
    Finished
  }
}
