using System;
using System.Threading;

namespace Cyotek.CopyTools.ApplicationServices
{
  public interface ICopyToolsAppSettings
  {
    event EventHandler DiskCheckComplete;

    event EventHandler DiskCheckStarted;

    event EventHandler DiskError;

    event EventHandler DiskSpaceWaitStarted;

    /// <summary>
    /// Wildcard patterns, separated by semicolons, of the file and folder names that no profile
    /// copies.
    /// </summary>
    string GlobalFilters { get; set; }

    /// <summary>
    /// Checks that the drive of the folder has room for the bytes, and when it has not waits until
    /// it has or the token is cancelled. Raises the disk events as it goes.
    /// </summary>
    void WaitForDiskSpace(string path, long bytes, CancellationToken cancellationToken);
  }
}
