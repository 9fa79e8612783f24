/*
 * Hidden by default; when run, it asks the scheduler to cancel every copy.
 */
namespace Cyotek.CopyTools.Commands
{
  public class StopAllCopiesCommand : CopyToolsCommand
  {
    public StopAllCopiesCommand()
    {
      Visible = false;
    }

    public override string Text => "Stop &All Copies";

    protected override void ExecuteCore() => Application.ProfileScheduler.CancelAll();
  }
}
