using Microsoft.VisualBasic;

namespace Cyotek.CopyTools.Commands
{
  public class RenameProfileGroup : CopyToolsCommand
  {
    public override bool Enabled => Application.SelectedProfileGroup != null;

    public override string Text => "Rena&me Group...";

    protected override void ExecuteCore()
    {
      ProfileGroup group = Application.SelectedProfileGroup;
      string name = Interaction.InputBox("Name:", "Rename Group", group.Name).Trim();

      if (name.Length > 0)
      {
        group.Name = name;
        // Setting the group in its own place makes the collection report the change.
        Application.ProfileSet.Groups[Application.ProfileSet.Groups.IndexOf(group)] = group;
      }
    }
  }
}
