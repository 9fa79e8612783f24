// Stand-in, small working replacement: the maker's app framework.
namespace Cyotek.ApplicationServices
{
  public enum StartupMode
  {
    Normal
  }
}
