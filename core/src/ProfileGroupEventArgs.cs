using System;

namespace Cyotek.CopyTools
{
  public class ProfileGroupEventArgs : EventArgs
  {
    #region Constructors

    public ProfileGroupEventArgs(ProfileGroup profileGroup)
    {
      this.ProfileGroup = profileGroup;
    }

    #endregion

    #region Properties

    public ProfileGroup ProfileGroup { get; }

    #endregion
  }
}
