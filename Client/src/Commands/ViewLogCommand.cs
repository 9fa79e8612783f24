/*
 * Asks the application to show its general log.
 */
namespace Cyotek.CopyTools.Commands
{
  public class ViewLogCommand : CopyToolsCommand
  {
    public override string Text => "View &Log";

    protected override void ExecuteCore() => Application.ViewLog();
  }
}
