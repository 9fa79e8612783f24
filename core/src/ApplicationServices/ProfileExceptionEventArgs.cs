/*
 * Carries the exception that ended a profile's run along with that profile, plus a flag that
 * handlers can set.
 */
using System;

namespace Cyotek.CopyTools.ApplicationServices
{
  public class ProfileExceptionEventArgs : ProfileEventArgs
  {
    public ProfileExceptionEventArgs(Profile profile, Exception exception)
      : base(profile)
    {
      this.Exception = exception;
    }

    public Exception Exception { get; }

    public bool ExceptionHandled { get; set; }
  }
}
