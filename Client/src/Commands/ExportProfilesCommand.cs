/*
 * Writes a new profile set to an XML file the user chooses. The set holds clones of the selected
 * profiles, or of every profile when nothing is selected, together with the groups those profiles
 * use.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyotek.CopyTools.Commands
{
  public class ExportProfilesCommand : CopyToolsCommand
  {
    public override string Text => "&Export...";

    protected override void ExecuteCore()
    {
      IEnumerable<Profile> profiles = SelectedProfile != null ? Application.SelectedProfiles : Application.ProfileSet;
      ProfileSet set = new ProfileSet();

      foreach (Profile profile in profiles)
      {
        // Each group is added once, however many exported profiles share it; profiles with no
        // group add nothing.
        if (profile.Category != null && !set.Groups.Contains(profile.Category))
        {
          set.Groups.Add(profile.Category);
        }

        set.Profiles.Add(profile.Clone());
      }

      using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Profile sets (*.xml)|*.xml" })
      {
        if (dialog.ShowDialog() == DialogResult.OK)
        {
          set.Save(dialog.FileName);
        }
      }
    }
  }
}
