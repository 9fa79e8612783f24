// Stand-in, small working replacement: the maker's app framework.
using Cyotek.ApplicationServices.Commands;

namespace Cyotek.ApplicationServices.Windows.Forms
{
  public static class CommandBars
  {
    public static void CreateHelpMenu()
    {
      IMenu menu;
      ICommandManager commandManager;

      commandManager = ServiceManager.Current.CommandManager;
      menu = ServiceManager.Current.Application.MainMenu.AddMenu("&Help");
      menu.AddMenuItem(commandManager[typeof(HelpContentsCommand)]);
      menu.AddSeparator();
      menu.AddMenuItem(commandManager[typeof(HelpAboutCommand)]);
    }
  }
}
