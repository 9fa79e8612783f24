/*
 * Shows a small dialog with a drop-down of the profiles flagged Manual and queues the chosen one
 * for a manual run.
 */
using System.Linq;
using System.Windows.Forms;

namespace Cyotek.CopyTools.Commands
{
  public class RunManualProfileCommand : CopyToolsCommand
  {
    // The menus are built before the profile set is loaded.
    public override bool Enabled => Application.ProfileSet?.Any(IsManual) == true;

    public override string Text => "Run &Manual Profile...";

    protected override void ExecuteCore()
    {
      ComboBox profiles = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

      profiles.Items.AddRange(Application.ProfileSet.Where(IsManual).ToArray());
      // Index 0 exists only when some profile is Manual, which is exactly the condition Enabled
      // tests.
      profiles.SelectedIndex = 0;

      if (ValueDialog.Ask("Run Manual Profile", profiles))
      {
        Application.ProfileScheduler.Enqueue((Profile)profiles.SelectedItem, QueueReason.Manual);
      }
    }

    /// <summary>
    /// HasFlag is used, so a profile that also carries other schedule flags still counts as manual.
    /// </summary>
    private static bool IsManual(Profile profile) => profile.Schedule.HasFlag(ProfileSchedule.Manual);
  }
}
