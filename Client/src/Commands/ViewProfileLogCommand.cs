/*
 * Shows the log file of the first selected profile; enabled only when there is a selection.
 */
namespace Cyotek.CopyTools.Commands
{
  public class ViewProfileLogCommand : CopyToolsCommand
  {
    public override bool Enabled => SelectedProfile != null;

    public override string Text => "View Profile &Log";

    protected override void ExecuteCore() => Application.ViewLog(SelectedProfile.LogFileName);
  }
}
