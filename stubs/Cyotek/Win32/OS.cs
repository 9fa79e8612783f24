// Plain stand-in for the maker's Windows version checks: this is not Windows, so both are false.
namespace Cyotek.Win32
{
  public static class OS
  {
    public static bool IsVistaOrGreater => false;

    public static bool IsWindows7OrGreater => false;
  }
}
