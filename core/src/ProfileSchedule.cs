using System;

namespace Cyotek.CopyTools
{
  /// <summary>
  /// When a profile runs by itself besides its next run time.
  /// </summary>
  [Flags]
  public enum ProfileSchedule
  {
    None = 0,

    Startup = 1,

    Shutdown = 2,

    Manual = 4
  }
}
