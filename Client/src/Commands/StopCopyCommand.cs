/*
 * Hidden by default; when run, it asks the scheduler to cancel the current copy.
 */
namespace Cyotek.CopyTools.Commands
{
  public class StopCopyCommand : CopyToolsCommand
  {
    public StopCopyCommand()
    {
      Visible = false;
    }

    public override string Text => "Stop &Copy";

    protected override void ExecuteCore() => Application.ProfileScheduler.CancelCurrent();
  }
}
