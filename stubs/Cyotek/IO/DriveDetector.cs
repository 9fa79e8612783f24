// Stand-in for the maker's drive detector: a small working replacement that polls the drive list
// (drives and mount points) every two seconds instead of listening for Windows device messages.
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace Cyotek.IO
{
  public class DriveDetector : IDisposable
  {
    #region Fields

    private readonly Timer _timer;

    private string[] _drives;

    #endregion

    #region Constructors

    public DriveDetector()
    {
      _drives = GetDrives();
      _timer = new Timer(this.Poll, null, 2000, 2000);
    }

    #endregion

    #region Events

    /// <summary>
    /// Raised on a pool thread for each drive that appeared.
    /// </summary>
    public event EventHandler<DriveDetectorEventArgs> DeviceAdded;

    #endregion

    #region Methods

    public void Dispose()
    {
      _timer.Dispose();
    }

    private static string[] GetDrives()
    {
      return DriveInfo.GetDrives().Select(drive => drive.Name).ToArray();
    }

    private void Poll(object state)
    {
      string[] drives;

      drives = GetDrives();

      foreach (string drive in drives.Except(_drives))
      {
        this.DeviceAdded?.Invoke(this, new DriveDetectorEventArgs(drive));
      }

      _drives = drives;
    }

    #endregion
  }
}
