// Plain stand-in for the maker's Windows interop: these calls need Windows (power, shutdown and
// end-session APIs), so here they do nothing.
using System;

namespace Cyotek.Win32
{
  public static class Win32Interop
  {
    public static void LogOffComputer()
    {
    }

    public static void RegisterBlockShutdown(IntPtr handle, string reason)
    {
    }

    public static void RestartComputer()
    {
    }

    public static void SetSleepBlocked(bool blocked)
    {
    }

    public static void ShutdownComputer()
    {
    }

    public static void UnregisterBlockShutdown(IntPtr handle)
    {
    }
  }
}
