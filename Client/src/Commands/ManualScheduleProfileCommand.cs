/*
 * Toggles the Manual schedule flag on each selected profile and leaves the other flags as they
 * are. The check mark follows the first selected profile.
 */
using System.Linq;
namespace Cyotek.CopyTools.Commands
{
  public class ManualScheduleProfileCommand : CopyToolsCommand
  {
    public override bool Checked => SelectedProfile?.Schedule.HasFlag(ProfileSchedule.Manual) == true;

    public override bool Enabled => SelectedProfile != null;

    public override string Text => "&Manual Only";

    protected override void ExecuteCore()
    {
      // All profiles get the opposite of the first profile's state, so a mixed selection ends up
      // uniform.
      bool manual = !Checked;

      foreach (Profile profile in Application.SelectedProfiles.ToArray())
      {
        profile.Schedule = manual ? profile.Schedule | ProfileSchedule.Manual : profile.Schedule & ~ProfileSchedule.Manual;
      }
    }
  }
}
