/*
 * Pairs a file operation with the exception that made it fail, as kept in a run's error list.
 */
using System;

namespace Cyotek.CopyTools
{
  public class FileOperationResult
  {
    public FileOperationResult(FileOperation operation, Exception exception)
    {
      this.Operation = operation;
      this.Exception = exception;
    }

    public Exception Exception { get; }

    public FileOperation Operation { get; }
  }
}
