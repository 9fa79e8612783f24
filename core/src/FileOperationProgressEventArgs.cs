using System;

namespace Cyotek.CopyTools
{
  /// <summary>
  /// Raised as each folder is scanned.
  /// </summary>
  public class FileOperationProgressEventArgs : EventArgs
  {
  }
}
