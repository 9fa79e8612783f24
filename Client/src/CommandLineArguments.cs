/*
 * Defines two string constants that name options the client checks for.
 */
namespace Cyotek.CopyTools.Client
{
  internal static class CommandLineArguments
  {
    public const string NoAutoStart = "noautostart";

    public const string StartSchedulerPaused = "paused";
  }
}
