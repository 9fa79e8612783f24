/*
 * All the image fields share one blank 16 by 16 bitmap, and all the icon fields share one icon
 * loaded from the blank.ico resource of this type's namespace.
 */
using System.Drawing;

namespace Cyotek.CopyTools.Editors
{
  // Blank placeholder art.
  public static class Icons
  {
    /// <summary>
    /// Because every field here is the same object, disposing any one of them disposes all of them.
    /// </summary>
    public static readonly Image StatusBusy = new Bitmap(16, 16), StatusInactive = StatusBusy, StatusReady = StatusBusy, StatusWaiting = StatusBusy, ProfileStatusQueued = StatusBusy, ProfileStatusInProgress = StatusBusy, ProfileStatusCompleted = StatusBusy, ProfileStatusFailed = StatusBusy, ProfileStatusCancelled = StatusBusy, ProfileStatusWarning = StatusBusy;

    public static readonly Icon TrayIcon = new Icon(typeof(Icons), "blank.ico"), CopyingTrayIcon = TrayIcon, SuspendedTrayIcon = TrayIcon, ErrorsTrayIcon = TrayIcon, OverlayBusyIcon = TrayIcon, OverlaySuspendedIcon = TrayIcon, OverlayFailedIcon = TrayIcon;
  }
}
