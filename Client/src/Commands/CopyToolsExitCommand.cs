/*
 * Exit command in this namespace; it adds nothing to the inherited ExitCommand.
 */
using Cyotek.ApplicationServices.Commands;

namespace Cyotek.CopyTools.Commands
{
  public class CopyToolsExitCommand : ExitCommand
  {
  }
}
