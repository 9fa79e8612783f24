/*
 * Opens the application's editor for the first selected profile; the command ignores the boolean
 * result.
 */
namespace Cyotek.CopyTools.Commands
{
  public class EditProfileCommand : CopyToolsCommand
  {
    public override bool Enabled => SelectedProfile != null;

    public override string Text => "&Properties...";

    protected override void ExecuteCore() => Application.EditProfile(SelectedProfile);
  }
}
