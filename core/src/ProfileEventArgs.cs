using System;

namespace Cyotek.CopyTools
{
  public class ProfileEventArgs : EventArgs
  {
    #region Constructors

    public ProfileEventArgs(Profile profile)
    {
      this.Profile = profile;
    }

    #endregion

    #region Properties

    public Profile Profile { get; }

    #endregion
  }
}
