namespace Cyotek.CopyTools.ApplicationServices
{
  public class ProfileStatusEventArgs : ProfileEventArgs
  {
    public ProfileStatusEventArgs(Profile profile, int percent, StatusUpdateMode updateMode, FileOperation operation)
      : base(profile)
    {
      this.Percent = percent;
      this.UpdateMode = updateMode;
      this.Operation = operation;
    }

    /// <summary>
    /// The operation being performed while copying, otherwise null.
    /// </summary>
    public FileOperation Operation { get; }

    /// <summary>
    /// Always within 0 to 100.
    /// </summary>
    public int Percent { get; }

    public StatusUpdateMode UpdateMode { get; }
  }
}
