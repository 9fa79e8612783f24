/*
 * Three run states: starting, running and suspended.
 */
namespace Cyotek.CopyTools.Client
{
  public enum ProfileRunState
  {
    Starting,

    Running,

    Suspended
  }
}
