using System;

namespace Cyotek.CopyTools
{
  public class FileOperationProgressEventArgs : EventArgs
  {
    #region Constructors

    public FileOperationProgressEventArgs(string path)
    {
      this.Path = path;
    }

    #endregion

    #region Properties

    /// <summary>
    /// The folder being scanned.
    /// </summary>
    public string Path { get; }

    #endregion
  }
}
