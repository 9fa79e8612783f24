// Stand-in, small working replacement: the maker's app framework.
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms.Commands
{
  /// <summary>
  /// Switches the menus and tool bars between the system and the professional look.
  /// </summary>
  public class ThemeCommand : Command
  {
    public override bool Checked => ToolStripManager.RenderMode == ToolStripManagerRenderMode.Professional;

    public override string Text => "&Professional Theme";

    protected override void ExecuteCore()
    {
      ToolStripManager.RenderMode = this.Checked ? ToolStripManagerRenderMode.System : ToolStripManagerRenderMode.Professional;
    }
  }
}
