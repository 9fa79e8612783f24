namespace Cyotek.CopyTools.ApplicationServices
{
  public class ProfileAvailabilityStateChange : ProfileEventArgs
  {
    public ProfileAvailabilityStateChange(Profile profile, bool state)
      : base(profile)
    {
      this.State = state;
    }

    /// <summary>
    /// True when the profile's folders became reachable, false when one became unreachable.
    /// </summary>
    public bool State { get; }
  }
}
