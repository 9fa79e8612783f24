/*
 * Ctrl+N command that asks the application to create a profile; the returned profile goes unused.
 */
using System.Windows.Forms;

namespace Cyotek.CopyTools.Commands
{
  public class NewProfileCommand : CopyToolsCommand
  {
    public override Keys ShortcutKeys => Keys.Control | Keys.N;

    public override string Text => "&New Profile...";

    protected override void ExecuteCore() => Application.CreateProfile();
  }
}
