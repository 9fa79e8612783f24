/*
 * Event data carrying the group that an event concerns, such as a removed group.
 */
using System;

namespace Cyotek.CopyTools
{
  public class ProfileGroupEventArgs : EventArgs
  {
    public ProfileGroupEventArgs(ProfileGroup profileGroup)
    {
      this.ProfileGroup = profileGroup;
    }

    public ProfileGroup ProfileGroup { get; }
  }
}
