/*
 * Holds the copy program's user settings as properties that read and write
 * SettingsKey.DefaultSettings under their own names, returning each getter's default when nothing
 * is stored, and checks free disk space before copying. WaitForDiskSpace raises DiskCheckStarted,
 * then DiskSpaceWaitStarted only if the drive is short, then DiskCheckComplete once enough space
 * is free; a drive error raises DiskError instead. Cancellation ends the wait by throwing, with no
 * closing event.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using Cyotek.ApplicationServices;

namespace Cyotek.CopyTools.ApplicationServices
{
  /// <summary>
  /// Every setting is kept in SettingsKey.DefaultSettings as soon as it is set, so each instance
  /// sees the current values.
  /// </summary>
  public class CopyToolsAppSettings : ApplicationSettings, ICopyToolsAppSettings
  {
    #region Events

    public event EventHandler DiskCheckComplete;

    public event EventHandler DiskCheckStarted;

    public event EventHandler DiskError;

    public event EventHandler DiskSpaceWaitStarted;

    #endregion

    #region Properties

    public bool ClearLogAtStartup { get => this.GetValue(false); set => this.SetValue(value); }

    public string CompareToolCommandLine { get => this.GetValue(string.Empty); set => this.SetValue(value); }

    public Color CopyColor { get => this.GetValue(Color.Green); set => this.SetValue(value); }

    public Color DeleteColor { get => this.GetValue(Color.Red); set => this.SetValue(value); }

    public bool ExitIfApplicationWindowClosed { get => this.GetValue(false); set => this.SetValue(value); }

    public string GlobalFilters { get => this.GetValue(string.Empty); set => this.SetValue(value); }

    /// <summary>
    /// Defaults to a Logs folder under CopyTools in the roaming application data folder; nothing in
    /// this class creates that folder.
    /// </summary>
    public string LogPath { get => this.GetValue(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CopyTools", "Logs")); set => this.SetValue(value); }

    /// <summary>
    /// The size in KB that the log is cut to when a session ends; 0 leaves it whole.
    /// </summary>
    public int MaxLogSize { get => this.GetValue(1024); set => this.SetValue(value); }

    public bool PreventSystemSleep { get => this.GetValue(false); set => this.SetValue(value); }

    public bool RegisterForStartup { get => this.GetValue(false); set => this.SetValue(value); }

    public bool RunShutdownProfilesOnExit { get => this.GetValue(false); set => this.SetValue(value); }

    public bool ShowCopyFileNames { get => this.GetValue(true); set => this.SetValue(value); }

    public bool ShowCopyProgress { get => this.GetValue(true); set => this.SetValue(value); }

    public bool ShowCopyProgressInWindowTitle { get => this.GetValue(true); set => this.SetValue(value); }

    public bool StartMinimized { get => this.GetValue(false); set => this.SetValue(value); }

    /// <summary>
    /// Seconds after start before the scheduler runs.
    /// </summary>
    public int StartupDelay { get => this.GetValue(0); set => this.SetValue(value); }

    /// <summary>
    /// Stored through the enum's type converter as invariant text, so reading it back gives the
    /// same member.
    /// </summary>
    public ThreadPriority TaskPriority { get => this.GetValue(ThreadPriority.BelowNormal); set => this.SetValue(value); }

    public bool UseMultipleThreadsForScanning { get => this.GetValue(true); set => this.SetValue(value); }

    public bool UseShellIcons { get => this.GetValue(false); set => this.SetValue(value); }

    public int ViewMode { get => this.GetValue(1); set => this.SetValue(value); }

    /// <summary>
    /// Seconds the scheduler waits after the system resumes before it runs due profiles.
    /// </summary>
    public int WakeUpDelay { get => this.GetValue(0); set => this.SetValue(value); }

    #endregion

    #region Methods

    /// <summary>
    /// An unreadable drive raises DiskError and the copy goes ahead.
    /// </summary>
    public void WaitForDiskSpace(string path, long bytes, CancellationToken cancellationToken)
    {
      DriveInfo drive;

      // Raised before any drive access, so DiskCheckStarted always comes first, even when the path
      // turns out to be invalid.
      this.DiskCheckStarted?.Invoke(this, EventArgs.Empty);

      try
      {
        // GetFullPath resolves a relative path against the working directory before the root is
        // taken, so for example C:\Data\Backup gives C:\. DriveInfo rejects a network share root
        // with ArgumentException, which leads to DiskError.
        drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path)));

        // A request of zero or fewer bytes never waits.
        if (drive.AvailableFreeSpace < bytes)
        {
          this.DiskSpaceWaitStarted?.Invoke(this, EventArgs.Empty);

          while (drive.AvailableFreeSpace < bytes)
          {
            // Polls once a second, but the wait handle wakes at once on cancellation, and the next
            // line then throws OperationCanceledException, which the filter below does not catch.
            cancellationToken.WaitHandle.WaitOne(1000);
            cancellationToken.ThrowIfCancellationRequested();
            // Rebuilds the drive from its root name before the next free-space check.
            drive = new DriveInfo(drive.Name);
          }
        }

        // Reached only after the space check passes, so it never follows DiskError.
        this.DiskCheckComplete?.Invoke(this, EventArgs.Empty);
      }
      catch (Exception ex) when (ex is IOException || ex is ArgumentException || ex is UnauthorizedAccessException)
      {
        this.DiskError?.Invoke(this, EventArgs.Empty);
      }
    }

    #endregion
  }
}
