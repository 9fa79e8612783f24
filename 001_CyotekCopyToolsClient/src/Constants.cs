namespace Cyotek.CopyTools.Client
{
  internal static class Constants
  {
    /// <summary>
    /// The key of the progress bar command that Program adds.
    /// </summary>
    public const string STATUS_FILE_PROGRESS_KEY = "Status";
  }
}
