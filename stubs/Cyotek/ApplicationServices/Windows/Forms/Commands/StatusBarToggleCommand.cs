// Stand-in, small working replacement: the maker's app framework.
namespace Cyotek.ApplicationServices.Windows.Forms.Commands
{
  public class StatusBarToggleCommand : Command
  {
    public override bool Checked => ServiceManager.Current.Application.StatusStrip.Visible;

    public override string Text => "&Status Bar";

    protected override void ExecuteCore()
    {
      ServiceManager.Current.Application.StatusStrip.Visible = !this.Checked;
    }
  }
}
