// Plain stand-in for the maker's Windows 7 taskbar calls: there is no such taskbar here, so they
// do nothing.
using System;

namespace Cyotek.Win32
{
  public static class WindowsTaskbar
  {
    public static void SetOverlayIcon(IntPtr handle, IntPtr icon, string description)
    {
    }

    public static void SetProgressState(IntPtr handle, ProgressBarState state)
    {
    }

    public static void SetProgressValue(IntPtr handle, int value, int maximum)
    {
    }
  }
}
