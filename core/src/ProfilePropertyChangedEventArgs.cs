namespace Cyotek.CopyTools
{
  /// <summary>
  /// An empty PropertyName means any number of properties of any profile changed.
  /// </summary>
  public class ProfilePropertyChangedEventArgs : ProfileEventArgs
  {
    public ProfilePropertyChangedEventArgs(Profile profile, string propertyName)
      : base(profile)
    {
      this.PropertyName = propertyName;
    }

    public string PropertyName { get; }
  }
}
