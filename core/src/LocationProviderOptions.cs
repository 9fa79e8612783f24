using System;

namespace Cyotek.CopyTools
{
  [Flags]
  public enum LocationProviderOptions
  {
    None = 0,

    /// <summary>
    /// The profile is queued when a drive that one of its destinations is on is added.
    /// </summary>
    DriveDetection = 1
  }
}
