/*
 * Why an operation was chosen; each Description attribute holds a short label.
 */
using System.ComponentModel;

namespace Cyotek.CopyTools
{
  public enum OperationReason
  {
    [Description("Missing")]
    DestinationMissing,

    [Description("Newer")]
    SourceNewer,

    [Description("Size")]
    SizeDifferent,

    [Description("Orphaned")]
    SourceMissing
  }
}
