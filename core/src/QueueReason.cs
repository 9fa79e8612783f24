/*
 * Lists the reasons a profile can be queued; Manual is value zero, the default.
 */
namespace Cyotek.CopyTools
{
  public enum QueueReason
  {
    Manual,

    Schedule,

    Startup,

    Shutdown,

    DeviceAdded
  }
}
