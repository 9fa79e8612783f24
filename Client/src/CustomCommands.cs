/*
 * Exposes the Constants value under the name Progress.
 */
namespace Cyotek.CopyTools.Client
{
  internal static class CustomCommands
  {
    public const string Progress = Constants.STATUS_FILE_PROGRESS_KEY;
  }
}
