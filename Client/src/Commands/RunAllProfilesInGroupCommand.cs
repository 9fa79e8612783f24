/*
 * Queues profiles for a manual run: those of the selected group, or every profile when no group is
 * selected.
 */
namespace Cyotek.CopyTools.Commands
{
  public class RunAllProfilesInGroupCommand : CopyToolsCommand
  {
    public override string Text => "&Run All";

    protected override void ExecuteCore()
    {
      ProfileGroup group = Application.SelectedProfileGroup;

      foreach (Profile profile in Application.ProfileSet)
      {
        // A null group, which the tab strip's All button selects, lets every profile through.
        if (group == null || profile.Category == group)
        {
          Application.ProfileScheduler.Enqueue(profile, QueueReason.Manual);
        }
      }
    }
  }
}
