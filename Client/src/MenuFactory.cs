/*
 * Builds the client's main menu bar and its three context menus from commands already held by the
 * service manager's command manager. Each item is found by looking up a command type in that
 * manager, so every type named here must be registered before BuildMenus runs, as the startup
 * configuration does just before calling it. BuildMenus adds the File, Edit, View and Tools menus,
 * has CommandBars create the help menu, then builds the context menus. The same command type is
 * looked up for items in several menus. CreateJobsMenu fills both the File menu's group submenu
 * and the group context menu with the same four group commands.
 */
namespace Cyotek.CopyTools.Client
{
  #region Using Directives

  using System.Windows.Forms;
  using Cyotek.ApplicationServices;
  using Cyotek.ApplicationServices.Commands;
  using Cyotek.ApplicationServices.Windows.Forms;
  using Cyotek.ApplicationServices.Windows.Forms.Commands;
  using Cyotek.CopyTools.ApplicationServices;
  using Cyotek.CopyTools.Client.Properties;
  using Cyotek.CopyTools.Commands;

  using Keys=System.Windows.Forms.Keys;

  #endregion

  internal static class MenuFactory
  {
    #region Static Methods

    /// <summary>
    /// Adds the profile, tray and group context menus to the application's context menu collection,
    /// each under a title taken from the resources.
    /// </summary>
    public static void BuildContextMenus()
    {
      ICommandManager commandManager;
      IMenuCollection contextMenus;

      // Both objects come from the current service manager, which has to be set up before this
      // method is called.
      commandManager = ServiceManager.Current.CommandManager;
      contextMenus = ServiceManager.Current.Application.ContextMenus;

      MenuFactory.CreateContextMenu(contextMenus, commandManager);
      MenuFactory.CreateTrayMenu(contextMenus, commandManager);
      MenuFactory.CreateJobContextMenu(contextMenus, commandManager);
    }

    /// <summary>
    /// Entry point for all menus. It ends by calling BuildContextMenus, so callers of this method
    /// need no separate call to build the context menus.
    /// </summary>
    public static void BuildMenus()
    {
      ICommandManager commandManager;
      IMenu mainMenu;

      commandManager = ServiceManager.Current.CommandManager;
      mainMenu = ServiceManager.Current.Application.MainMenu;

      MenuFactory.CreateFileMenu(mainMenu, commandManager);
      MenuFactory.CreateEditMenu(mainMenu, commandManager);
      MenuFactory.CreateViewMenu(mainMenu, commandManager);
      MenuFactory.CreateToolsMenu(mainMenu, commandManager);
      CommandBars.CreateHelpMenu();

      MenuFactory.BuildContextMenus();
    }

    /// <summary>
    /// Several of these command types are also looked up by the File, Edit, View and Tools menus. A
    /// type that is missing from the registration therefore affects every menu that uses it, not
    /// just this one.
    /// </summary>
    private static void CreateContextMenu(IMenuCollection contextMenus, ICommandManager commandManager)
    {
      IMenu requestContextMenu;

      requestContextMenu = contextMenus.Add(Resources.CommandBars_CreateContextMenu_JobTitle);

      requestContextMenu.AddMenuItem(commandManager[typeof(NewProfileCommand)]);
      requestContextMenu.AddSeparator();
      requestContextMenu.AddMenuItem(commandManager[typeof(RunProfileCommand)]);
      requestContextMenu.AddMenuItem(commandManager[typeof(DeleteProfileCommand)]);
      requestContextMenu.AddMenuItem(commandManager[typeof(ListViewEditCommand)]);
      requestContextMenu.AddSeparator();
      requestContextMenu.AddMenuItem(commandManager[typeof(DuplicateProfileCommand)]);
      requestContextMenu.AddSeparator();
      requestContextMenu.AddMenuItem(commandManager[typeof(PreviewProfileCommand)]);
      requestContextMenu.AddSeparator();
      requestContextMenu.AddMenuItem(commandManager[typeof(ViewProfileLogCommand)]);
      requestContextMenu.AddSeparator();
      requestContextMenu.AddMenuItem(commandManager[typeof(ManualScheduleProfileCommand)]);
      requestContextMenu.AddMenuItem(commandManager[typeof(ResetStatusProfileCommand)]);
      requestContextMenu.AddSeparator();
      requestContextMenu.AddMenuItem(commandManager[typeof(ViewSourceFilesCommand)]);
      requestContextMenu.AddMenuItem(commandManager[typeof(ViewDestinationFiles)]);
      requestContextMenu.AddSeparator();
      requestContextMenu.AddMenuItem(commandManager[typeof(SetNextRunTimeCommand)]);
      requestContextMenu.AddSeparator();
      requestContextMenu.AddMenuItem(commandManager[typeof(EditProfileCommand)]);
    }

    private static void CreateEditMenu(IMenu mainMenu, ICommandManager commandManager)
    {
      IMenu editMenu;

      editMenu = mainMenu.AddMenu(Resources.CommandBars_CreateEditMenu_Edit);

      editMenu.AddMenuItem(commandManager[typeof(DuplicateProfileCommand)]);
      editMenu.AddSeparator();
      editMenu.AddMenuItem(commandManager[typeof(ResetStatusProfileCommand)]);
      editMenu.AddSeparator();
      editMenu.AddMenuItem(commandManager[typeof(SetNextRunTimeCommand)]);
      editMenu.AddSeparator();
      editMenu.AddMenuItem(commandManager[typeof(EditSelectAllCommand)]);
    }

    private static void CreateFileMenu(IMenu mainMenu, ICommandManager commandManager)
    {
      IMenu fileMenu;
      IMenu viewMenu;

      fileMenu = mainMenu.AddMenu(Resources.CommandBars_CreateFileMenu_File);

      fileMenu.AddMenuItem(commandManager[typeof(NewProfileCommand)]);
      fileMenu.AddSeparator();
      fileMenu.AddMenuItem(commandManager[typeof(RunProfileCommand)]);
      fileMenu.AddMenuItem(commandManager[typeof(DeleteProfileCommand)]);
      fileMenu.AddMenuItem(commandManager[typeof(ListViewEditCommand)]);
      fileMenu.AddSeparator();
      fileMenu.AddMenuItem(commandManager[typeof(EditProfileCommand)]);
      fileMenu.AddSeparator();
      // The submenu is kept in a local variable so that CreateJobsMenu can fill it after the rest
      // of the File menu has been built.
      viewMenu = fileMenu.AddMenu(Resources.CommandBars_CreateFileMenu_View, Resources.CommandBars_CreateFileMenu_View_Description);
      fileMenu.AddSeparator();
      fileMenu.AddMenuItem(commandManager[typeof(StopCopyCommand)]);
      fileMenu.AddMenuItem(commandManager[typeof(StopAllCopiesCommand)]);
      fileMenu.AddMenuItem(commandManager[typeof(SuspendToggleCommand)]);
      fileMenu.AddSeparator();
      fileMenu.AddMenuItem(commandManager[typeof(CopyToolsExitCommand)]);

      // Gives the File menu's group submenu exactly the same items as the group context menu.
      MenuFactory.CreateJobsMenu(viewMenu, commandManager);
    }

    private static void CreateJobContextMenu(IMenuCollection contextMenus, ICommandManager commandManager)
    {
      // The group context menu has no items of its own. All of its content comes from
      // CreateJobsMenu.
      MenuFactory.CreateJobsMenu(contextMenus.Add(Resources.CommandBars_CreateJobContextMenu_GroupTitle), commandManager);
    }

    /// <summary>
    /// Appends the group commands to whatever menu it is given. It is used for both the File
    /// submenu and the group context menu, so an edit here changes both.
    /// </summary>
    private static void CreateJobsMenu(IMenu jobsMenu, ICommandManager commandManager)
    {
      jobsMenu.AddMenuItem(commandManager[typeof(RunAllProfilesInGroupCommand)]);
      jobsMenu.AddSeparator();
      jobsMenu.AddMenuItem(commandManager[typeof(NewProfileGroupCommand)]);
      jobsMenu.AddMenuItem(commandManager[typeof(RenameProfileGroup)]);
      jobsMenu.AddMenuItem(commandManager[typeof(DeleteProfileGroup)]);
    }

    private static void CreateToolsMenu(IMenu mainMenu, ICommandManager commandManager)
    {
      IMenu toolsMenu;

      toolsMenu = mainMenu.AddMenu(Resources.CommandBars_CreateToolsMenu_Tools);

      toolsMenu.AddMenuItem(commandManager[typeof(ExportProfilesCommand)]);
      toolsMenu.AddSeparator();
      toolsMenu.AddMenuItem(commandManager[typeof(PreviewProfileCommand)]);
      toolsMenu.AddSeparator();
      toolsMenu.AddMenuItem(commandManager[typeof(AddinManagerCommand)]);
      // This entry has no command from the manager and no shortcut. It relies on the supplied
      // ExternalToolCommandToolStripMenuItem instead of a command looked up by type.
      toolsMenu.AddMenuItem(null, Keys.None, new ExternalToolCommandToolStripMenuItem());
      toolsMenu.AddMenuItem(commandManager[typeof(ExternalToolsConfigurationCommand)]);
      toolsMenu.AddSeparator();
      toolsMenu.AddMenuItem(commandManager[typeof(ToolsOptionsCommand)]);
    }

    private static void CreateTrayMenu(IMenuCollection contextMenus, ICommandManager commandManager)
    {
      IMenu trayMenu;

      trayMenu = contextMenus.Add(Resources.CommandBars_CreateTrayMenu_NotifyIcon);

      // This is the only tray item added with the four-argument overload. It passes no shortcut,
      // no custom menu item and a final value of true.
      trayMenu.AddMenuItem(commandManager[typeof(ShowCommand)], Keys.None, null, true);
      trayMenu.AddMenuItem(commandManager[typeof(ViewLogCommand)]);
      trayMenu.AddSeparator();
      trayMenu.AddMenuItem(commandManager[typeof(RunManualProfileCommand)]);
      trayMenu.AddSeparator();
      trayMenu.AddMenuItem(commandManager[typeof(NewProfileCommand)]);
      trayMenu.AddSeparator();
      trayMenu.AddMenuItem(commandManager[typeof(HelpContentsCommand)]);
      trayMenu.AddMenuItem(commandManager[typeof(HelpAboutCommand)]);
      trayMenu.AddSeparator();
      trayMenu.AddMenuItem(commandManager[typeof(SuspendToggleCommand)]);
      trayMenu.AddSeparator();
      // The tray menu exits through ExitCommand, while the File menu uses CopyToolsExitCommand.
      trayMenu.AddMenuItem(commandManager[typeof(ExitCommand)]);
    }

    private static void CreateViewMenu(IMenu mainMenu, ICommandManager commandManager)
    {
      IMenu viewMenu;

      viewMenu = mainMenu.AddMenu(Resources.CommandBars_CreateViewMenu_View);

      viewMenu.AddMenu(Resources.CommandBars_CreateViewMenu_Bars);
      // The status bar entry is added as a toggle item rather than a plain menu item.
      viewMenu.AddToggleMenu(commandManager[typeof(StatusBarToggleCommand)]);
      viewMenu.AddSeparator();
      // The theme entry pairs the ThemeCommand from the manager with a
      // ThemeCommandToolStripMenuItem created here.
      viewMenu.AddMenuItem(commandManager[typeof(ThemeCommand)], Keys.None, new ThemeCommandToolStripMenuItem());
      viewMenu.AddSeparator();
      // These five list view layout commands are added one by one at startup, each built with the
      // main form's jobs list view, instead of being found through assembly registration.
      viewMenu.AddMenuItem(commandManager[typeof(ListViewViewLargeIconsCommand)]);
      viewMenu.AddMenuItem(commandManager[typeof(ListViewViewSmallIconsCommand)]);
      viewMenu.AddMenuItem(commandManager[typeof(ListViewViewListCommand)]);
      viewMenu.AddMenuItem(commandManager[typeof(ListViewViewDetailsCommand)]);
      viewMenu.AddMenuItem(commandManager[typeof(ListViewViewTilesCommand)]);
      viewMenu.AddSeparator();
      viewMenu.AddMenuItem(commandManager[typeof(ViewLogCommand)]);
      viewMenu.AddSeparator();
      viewMenu.AddMenuItem(commandManager[typeof(ViewSourceFilesCommand)]);
      viewMenu.AddMenuItem(commandManager[typeof(ViewDestinationFiles)]);
    }

    #endregion
  }
}
