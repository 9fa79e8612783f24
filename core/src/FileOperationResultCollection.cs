/*
 * The failed operations of one run, in the order they failed.
 */
using System.Collections.Generic;

namespace Cyotek.CopyTools
{
  public class FileOperationResultCollection : List<FileOperationResult>
  {
  }
}
