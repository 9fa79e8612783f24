/*
 * Shared string constant; CustomCommands reuses it as Progress.
 */
namespace Cyotek.CopyTools.Client
{
  internal static class Constants
  {
    public const string STATUS_FILE_PROGRESS_KEY = "Status";
  }
}
