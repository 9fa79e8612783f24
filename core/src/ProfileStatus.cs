/*
 * Lists the statuses a profile can have; None is value zero, the default.
 */
namespace Cyotek.CopyTools
{
  public enum ProfileStatus
  {
    None,

    Queued,

    InProgress,

    Completed,

    CompletedWithErrors,

    Failed,

    Cancelled
  }
}
