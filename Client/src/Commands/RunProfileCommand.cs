/*
 * Queues each selected profile for a manual run, looping over a copy of the selection.
 */
using System.Linq;
namespace Cyotek.CopyTools.Commands
{
  public class RunProfileCommand : CopyToolsCommand
  {
    public override bool Enabled => SelectedProfile != null;

    public override string Text => "&Run";

    protected override void ExecuteCore()
    {
      foreach (Profile profile in Application.SelectedProfiles.ToArray())
      {
        Application.ProfileScheduler.Enqueue(profile, QueueReason.Manual);
      }
    }
  }
}
