using System;
using System.Threading;

namespace Cyotek.CopyTools.ApplicationServices
{
  /// <summary>
  /// The settings that the action builder and the copy engine read.
  /// </summary>
  public interface ICopyToolsAppSettings
  {
    #region Events

    event EventHandler DiskCheckComplete;

    event EventHandler DiskCheckStarted;

    event EventHandler DiskError;

    event EventHandler DiskSpaceWaitStarted;

    #endregion

    #region Properties

    /// <summary>
    /// Wildcard patterns, separated by semicolons, of the file and folder names that no profile
    /// copies.
    /// </summary>
    string GlobalFilters { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Checks that the drive of the folder has room for the bytes, and when it has not waits until
    /// it has or the token is cancelled. Raises the disk events as it goes.
    /// </summary>
    void WaitForDiskSpace(string path, long bytes, CancellationToken cancellationToken);

    #endregion
  }
}
