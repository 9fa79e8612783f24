/*
 * Passes the first selected profile to the application's duplicate action; enabled only when there
 * is a selection.
 */
namespace Cyotek.CopyTools.Commands
{
  public class DuplicateProfileCommand : CopyToolsCommand
  {
    public override bool Enabled => SelectedProfile != null;

    public override string Text => "D&uplicate...";

    protected override void ExecuteCore() => Application.DuplicateProfile(SelectedProfile);
  }
}
