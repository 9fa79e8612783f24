namespace Cyotek.CopyTools.ApplicationServices
{
  public class ProfileAvailabilityStateChange : ProfileEventArgs
  {
    #region Constructors

    public ProfileAvailabilityStateChange(Profile profile, bool state)
      : base(profile)
    {
      this.State = state;
    }

    #endregion

    #region Properties

    /// <summary>
    /// True when the profile's folders became reachable, false when one became unreachable.
    /// </summary>
    public bool State { get; }

    #endregion
  }
}
