using System;

namespace Cyotek.CopyTools.ApplicationServices
{
  public class ProfileExceptionEventArgs : ProfileEventArgs
  {
    #region Constructors

    public ProfileExceptionEventArgs(Profile profile, Exception exception)
      : base(profile)
    {
      this.Exception = exception;
    }

    #endregion

    #region Properties

    public Exception Exception { get; }

    public bool ExceptionHandled { get; set; }

    #endregion
  }
}
