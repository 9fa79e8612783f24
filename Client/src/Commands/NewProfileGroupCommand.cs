/*
 * Prompts for a name, adds a group with that name and then makes the new group the selected one.
 */
using Microsoft.VisualBasic;

namespace Cyotek.CopyTools.Commands
{
  public class NewProfileGroupCommand : CopyToolsCommand
  {
    public override string Text => "&New Group...";

    protected override void ExecuteCore()
    {
      string name = Interaction.InputBox("Name:", "New Group", "").Trim();

      // A blank or all-space name, and the empty reply of a cancelled prompt, adds nothing.
      if (name.Length > 0)
      {
        ProfileGroup group = new ProfileGroup { Name = name };

        Application.ProfileSet.Groups.Add(group);
        Application.SelectedProfileGroup = group;
      }
    }
  }
}
