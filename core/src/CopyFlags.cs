using System;

namespace Cyotek.CopyTools
{
  [Flags]
  public enum CopyFlags
  {
    None = 0,

    MultiThreadedDirectory = 1,

    /// <summary>
    /// Files and folders in a destination that are not in the source are deleted.
    /// </summary>
    Mirror = 2
  }
}
