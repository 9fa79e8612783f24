/*
 * After a yes/no confirmation, removes every selected profile from the profile set; it is enabled
 * only while a profile is selected.
 */
using System.Linq;
using System.Windows.Forms;

namespace Cyotek.CopyTools.Commands
{
  public class DeleteProfileCommand : CopyToolsCommand
  {
    public override bool Enabled => SelectedProfile != null;

    public override string Text => "&Delete";

    protected override void ExecuteCore()
    {
      if (MessageBox.Show("Delete the selected profiles?", "CopyTools", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        // The selection is copied first because removing a profile makes ProfileListView rebuild,
        // and that rebuild replaces SelectedProfiles during the loop.
        foreach (Profile profile in Application.SelectedProfiles.ToArray())
        {
          Application.ProfileSet.Profiles.Remove(profile);
        }
      }
    }
  }
}
