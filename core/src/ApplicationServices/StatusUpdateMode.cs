/*
 * Phases that a profile run reports in its status events.
 */
namespace Cyotek.CopyTools.ApplicationServices
{
  public enum StatusUpdateMode
  {
    Idle,

    Counting,

    Processing,

    Copying,

    Completed
  }
}
