/*
 * After confirmation, deletes the selected group. Its profiles are first set to no group, so none
 * of them still points at the removed group.
 */
using System.Windows.Forms;

namespace Cyotek.CopyTools.Commands
{
  public class DeleteProfileGroup : CopyToolsCommand
  {
    public override bool Enabled => Application.SelectedProfileGroup != null;

    public override string Text => "&Delete Group";

    protected override void ExecuteCore()
    {
      ProfileGroup group = Application.SelectedProfileGroup;

      if (MessageBox.Show("Delete the group " + group.Name + "? Its profiles are kept.", "CopyTools", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        foreach (Profile profile in Application.ProfileSet)
        {
          if (profile.Category == group)
          {
            profile.Category = null;
          }
        }

        // Removing the group raises Groups.CollectionChanged, so a bound CategoriesTabStrip
        // rebuilds its buttons.
        Application.ProfileSet.Groups.Remove(group);
      }
    }
  }
}
