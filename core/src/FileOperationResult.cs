using System;

namespace Cyotek.CopyTools
{
  /// <summary>
  /// An operation that failed, with the reason.
  /// </summary>
  public class FileOperationResult
  {
    #region Constructors

    public FileOperationResult(FileOperation operation, Exception exception)
    {
      this.Operation = operation;
      this.Exception = exception;
    }

    #endregion

    #region Properties

    public Exception Exception { get; }

    public FileOperation Operation { get; }

    #endregion
  }
}
