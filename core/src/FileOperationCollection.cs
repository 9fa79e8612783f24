/*
 * An ordered list of file operations, performed in list order.
 */
using System.Collections.Generic;

namespace Cyotek.CopyTools
{
  public class FileOperationCollection : List<FileOperation>
  {
  }
}
