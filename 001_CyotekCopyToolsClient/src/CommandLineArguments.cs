namespace Cyotek.CopyTools.Client
{
  /// <summary>
  /// The main window's switches, given as -name or --name.
  /// </summary>
  internal static class CommandLineArguments
  {
    public const string NoAutoStart = "noautostart";

    public const string StartSchedulerPaused = "paused";
  }
}
