// Stand-in, small working replacement: the maker's app framework.
namespace Cyotek.ApplicationServices.Commands
{
  public class ExitCommand : Command
  {
    public override string Text => "E&xit";

    /// <summary>
    /// Closes the main window as an exit; when the window holds the close back, it is no longer an
    /// exit.
    /// </summary>
    protected override void ExecuteCore()
    {
      ServiceManager.Current.IsApplicationExiting = true;
      ServiceManager.Current.Application.Close();
      ServiceManager.Current.IsApplicationExiting = ServiceManager.Current.Application.IsDisposed;
    }
  }
}
