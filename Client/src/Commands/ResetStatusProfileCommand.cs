/*
 * Sets each selected profile's status back to None, looping over a copy of the selection.
 */
using System.Linq;
namespace Cyotek.CopyTools.Commands
{
  public class ResetStatusProfileCommand : CopyToolsCommand
  {
    public override bool Enabled => SelectedProfile != null;

    public override string Text => "Reset Sta&tus";

    protected override void ExecuteCore()
    {
      foreach (Profile profile in Application.SelectedProfiles.ToArray())
      {
        profile.Status = ProfileStatus.None;
      }
    }
  }
}
