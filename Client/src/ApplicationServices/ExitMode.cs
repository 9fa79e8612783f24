/*
 * Five exit choices: exit, log off, shut down, restart or stay open.
 */
namespace Cyotek.CopyTools.ApplicationServices
{
  public enum ExitMode
  {
    Exit,

    LogOff,

    Shutdown,

    Restart,

    StayOpen
  }
}
