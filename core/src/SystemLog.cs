/*
 * Appends lines stamped with local time (yyyy-MM-dd HH:mm:ss) to log files, one write at a time
 * under a shared lock. A plain message goes to CopyTools.log in the settings' log folder. A
 * profile message goes there prefixed with the profile's name, and also, without the prefix, to
 * the profile's own log file.
 */
using System;
using System.IO;
using Cyotek.CopyTools.ApplicationServices;

namespace Cyotek.CopyTools
{
  /// <summary>
  /// Writes dated lines to the log in the settings' LogPath, which the main window and the
  /// command-line runner share.
  /// </summary>
  public static class SystemLog
  {
    #region Constants

    public const string LogFileName = "CopyTools.log";

    private static readonly object _lock = new object();

    #endregion

    #region Properties

    public static string FileName => Path.Combine(LogPath, LogFileName);

    public static string LogPath => new CopyToolsAppSettings().LogPath;

    #endregion

    #region Static Methods

    public static void RaiseLogEvent(string message)
    {
      Write(FileName, message);
    }

    public static void RaiseLogEvent(Profile profile, string message)
    {
      Write(FileName, profile.Name + ": " + message);
      Write(profile.LogFileName, message);
    }

    private static void Write(string fileName, string message)
    {
      lock (_lock)
      {
        // Creates the folder first, because File.AppendAllText throws when the directory is
        // missing.
        Directory.CreateDirectory(Path.GetDirectoryName(fileName));
        File.AppendAllText(fileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + message + Environment.NewLine);
      }
    }

    #endregion
  }
}
