namespace Cyotek.CopyTools.Commands
{
  public class SuspendToggleCommand : CopyToolsCommand
  {
    // The menus are built before the scheduler exists.
    public override bool Checked => Application.ProfileScheduler?.Enabled == false;

    public override string Text => "&Suspend";

    protected override void ExecuteCore() => Application.ProfileScheduler.Enabled = Checked;
  }
}
