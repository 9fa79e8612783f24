namespace Cyotek.CopyTools
{
  /// <summary>
  /// An empty PropertyName means any number of properties of any profile changed.
  /// </summary>
  public class ProfilePropertyChangedEventArgs : ProfileEventArgs
  {
    #region Constructors

    public ProfilePropertyChangedEventArgs(Profile profile, string propertyName)
      : base(profile)
    {
      this.PropertyName = propertyName;
    }

    #endregion

    #region Properties

    public string PropertyName { get; }

    #endregion
  }
}
