// Stand-in for the maker's drive detector: a small working replacement.
using System;

namespace Cyotek.IO
{
  public class DriveDetectorEventArgs : EventArgs
  {
    public DriveDetectorEventArgs(string drive)
    {
      this.Drive = drive;
    }

    public string Drive { get; }
  }
}
