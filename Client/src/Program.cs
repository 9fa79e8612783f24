namespace Cyotek.CopyTools.Client
{
  #region Using Directives

  using System;
  using Cyotek.ApplicationServices;
  using Cyotek.ApplicationServices.Commands;
  using Cyotek.ApplicationServices.Windows.Forms;
  using Cyotek.ApplicationServices.Windows.Forms.Commands;
  using Cyotek.CopyTools.ApplicationServices;
  using Cyotek.CopyTools.Commands;
  using Cyotek.Windows.Forms;

  #endregion

  internal static class Program
  {
    #region Static Methods

    /// <summary>
    /// Runs as the startup callback, after the main form exists, because the list view commands
    /// need its JobsListView.
    /// </summary>
    private static void ConfigureApplication()
    {
      // Plugins is a relative path, so it is resolved against the working directory.
      PluginManager.AddAssemblyPath(@"Plugins");

      ServiceManager services = ServiceManager.Current;
      ICommandManager commandManager = services.CommandManager;

      ListView lv = ((MainForm)services.Application.MainForm).JobsListView;

      // Commands that need constructor arguments are added as instances here, before assembly
      // registration, because registering by type alone cannot supply the list view.
      commandManager.Add(new ProgressBarCommand(Constants.STATUS_FILE_PROGRESS_KEY) { Visible = false });
      commandManager.Add(new ListViewEditCommand(lv));
      commandManager.Add(new ListViewViewTilesCommand(lv));
      commandManager.Add(new ListViewViewLargeIconsCommand(lv));
      commandManager.Add(new ListViewViewSmallIconsCommand(lv));
      commandManager.Add(new ListViewViewListCommand(lv));
      commandManager.Add(new ListViewViewDetailsCommand(lv));

      // Register all command classes in the supplied Type's assembly
      commandManager.RegisterAssembly(typeof(ExitCommand).Assembly);
      commandManager.RegisterAssembly(typeof(EditCommand).Assembly);
      commandManager.RegisterAssembly(typeof(CopyToolsCommand).Assembly);

      // Registers the assemblies queued above together with any plug-in assemblies; this must come
      // before BuildMenus, because the menus look up these commands by type.
      commandManager.RegisterAssemblies();

      MenuFactory.BuildMenus();
      // Runs after the menus exist, so the window's user interface can bind to the built menus.
      MainWindowCommands.RegisterUserInterface();
    }

    [STAThread]
    private static void Main()
    {
      const StartupMode startupMode = StartupMode.Normal;

      /* Initialize settings provider */
      Cyotek.SettingsKey.DefaultSettings = new RegistrySettingsKey();

      // Settings use the registry key set on the line above, so that assignment must come first.
      // The logging session clears the log at start and cuts it to size at the end, as the
      // command-line runner's does.
      Persistence.Session.Initialize();
      ServicesApplication.Initialize(typeof(MainForm), startupMode, new CopyToolsAppSettings(), ConfigureApplication);
      Persistence.Session.Save();
    }
    #endregion
  }
}
