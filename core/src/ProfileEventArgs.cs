/*
 * Event data naming a profile; a combined set-wide notice passes null.
 */
using System;

namespace Cyotek.CopyTools
{
  public class ProfileEventArgs : EventArgs
  {
    public ProfileEventArgs(Profile profile)
    {
      this.Profile = profile;
    }

    public Profile Profile { get; }
  }
}
