// Plain stand-in for the maker's Windows constants.
using System;

namespace Cyotek.Win32
{
  public static class NativeConstants
  {
    public const int WM_QUERYENDSESSION = 0x11;

    [Flags]
    public enum ENDSESSION
    {
      CRITICAL = 0x40000000,

      LOGOFF = unchecked((int)0x80000000)
    }
  }
}
