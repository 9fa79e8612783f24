/*
 * Asks the application to preview the first selected profile; enabled only when there is a
 * selection.
 */
namespace Cyotek.CopyTools.Commands
{
  public class PreviewProfileCommand : CopyToolsCommand
  {
    public override bool Enabled => SelectedProfile != null;

    public override string Text => "Pre&view";

    protected override void ExecuteCore() => Application.PreviewProfile(SelectedProfile);
  }
}
