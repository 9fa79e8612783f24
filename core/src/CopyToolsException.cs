using System;

namespace Cyotek.CopyTools
{
  /// <summary>
  /// An error of the copy engine itself, reported in the log rather than in a dialog.
  /// </summary>
  [Serializable]
  public class CopyToolsException : Exception
  {
    public CopyToolsException(string message)
      : base(message)
    {
    }
  }
}
