// Stand-in for the maker's drive detector: a small working replacement.
using System;

namespace Cyotek.IO
{
  public class DriveDetectorEventArgs : EventArgs
  {
    #region Constructors

    public DriveDetectorEventArgs(string drive)
    {
      this.Drive = drive;
    }

    #endregion

    #region Properties

    public string Drive { get; }

    #endregion
  }
}
