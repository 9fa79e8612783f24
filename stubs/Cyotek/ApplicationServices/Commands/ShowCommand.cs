// Stand-in, small working replacement: the maker's app framework.
namespace Cyotek.ApplicationServices.Commands
{
  public class ShowCommand : Command
  {
    public override string Text => "&Show";

    protected override void ExecuteCore()
    {
      ServiceManager.Current.Application.RestoreFromTray();
    }
  }
}
