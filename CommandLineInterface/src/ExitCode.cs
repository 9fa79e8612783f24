/*
 * Exit codes reported when a command-line run ends.
 */
namespace Cyotek.CopyTools.CommandLineInterface
{
  public enum ExitCode
  {
    Success,

    HelpDisplayed,

    InvalidArgument,

    Canceled,

    Failed,

    /// <summary>
    /// Set explicitly to 1000, apart from the implicit values 0 to 4 above.
    /// </summary>
    Exception = 1000
  }
}
