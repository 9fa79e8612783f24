using System;
using System.IO;
using Cyotek.CopyTools.ApplicationServices;

namespace Cyotek.CopyTools.Persistence
{
  /// <summary>
  /// The program's logging session: Initialize clears the log when ClearLogAtStartup is set, and
  /// Save cuts it to its newest MaxLogSize KB.
  /// </summary>
  public static class Session
  {
    #region Static Methods

    public static void Initialize()
    {
      if (new CopyToolsAppSettings().ClearLogAtStartup && File.Exists(SystemLog.FileName))
      {
        File.Delete(SystemLog.FileName);
      }
    }

    public static void Save()
    {
      int maximum;
      string fileName;

      maximum = new CopyToolsAppSettings().MaxLogSize * 1024;
      fileName = SystemLog.FileName;

      if (maximum > 0 && File.Exists(fileName) && new FileInfo(fileName).Length > maximum)
      {
        byte[] data;
        int start;

        data = File.ReadAllBytes(fileName);
        start = Array.IndexOf(data, (byte)'\n', data.Length - maximum) + 1;

        using (Stream stream = File.Create(fileName))
        {
          stream.Write(data, start, data.Length - start);
        }
      }
    }

    #endregion
  }
}
