/*
 * Builds the options dialog's settings pages and the main window's toolbar and status bar.
 * SettingsPageFactory reads the current CopyToolsAppSettings from ServiceManager.Current and wraps
 * each value in a typed UiSetting whose Name is the matching settings property name. It then
 * arranges those settings into groups and pages. The startup option is the exception: its value
 * comes from StartupManager, and saving it runs ApplyStartupSetting instead of storing a plain
 * value. MainWindowCommands looks up commands in the command manager by type or key, lays them out
 * on a new toolbar, and adds labels to the status bar.
 */
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Cyotek.ApplicationServices;
using Cyotek.ApplicationServices.Windows.Forms.Commands;
using Cyotek.ApplicationServices.Windows.Forms.Settings;
using Cyotek.CopyTools.ApplicationServices;
using Cyotek.CopyTools.Commands;
using Cyotek.CopyTools.Editors;
using Cyotek.CopyTools.Client.Properties;
using Cyotek.Windows.Forms;
using Cyotek.Windows.Forms.IndirectUi;
using Application = System.Windows.Forms.Application;

namespace Cyotek.CopyTools.Client
{
  internal static class SettingsPageFactory
  {
    #region Static Methods

    /// <summary>
    /// Runs as the save action of the startup-registration setting. The cast means it only accepts
    /// a BooleanUiSetting; any other setting type throws InvalidCastException.
    /// </summary>
    public static void ApplyStartupSetting(UiSetting setting)
    {
      bool register;

      register = ((BooleanUiSetting)setting).Value;

      // The registry is written only when the requested state differs from the current one. For
      // example, if the app is registered and the box was unticked, register is false, the
      // comparison is true, and registration is removed. Saving an unchanged box writes nothing.
      if (StartupManager.IsRegisteredForStartup() != register)
      {
        try
        {
          StartupManager.UpdateStartupApplicationState(register);
        }
        catch (Win32Exception ex)
        {
          // A Win32Exception is reported as a warning and not rethrown, so the rest of the save
          // goes on; any other exception type propagates. GetBaseException shows the innermost
          // exception's message.
          MessageWindow.Show(Resources.TEXT_REGISTRY_WRITE_FAILED, ex.GetBaseException().Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
    }

    /// <summary>
    /// The pages are shown in the order added: general, progress, viewer, then tools.
    /// </summary>
    internal static UiSettingGroupPageCollection BuildSettingPages()
    {
      UiSettingGroupPageCollection pages;

      // Each call builds new setting objects that capture the settings' values at that moment, so
      // a later call reflects any changes saved in between.
      pages = new UiSettingGroupPageCollection
      {
        CreateGeneralSettingsPage(),
        CreateProgressSettingsPage(),
        CreateViewerSettingsPage(),
        CreateToolSettingsPage()
      };

      return pages;
    }

    private static UiSettingGroupPage CreateToolSettingsPage()
    {
      UiSettingGroupPage page;
      UiSettingGroup group;
      CopyToolsAppSettings settings;

      // Throws if the registered settings object is not a CopyToolsAppSettings; every page builder
      // in this class makes the same cast.
      settings = (CopyToolsAppSettings)ServiceManager.Current.Settings;

      page = new UiSettingGroupPage(Resources.GROUP_TOOLS, Resources.GROUP_TOOLS, Resources.PAGE_DESCRIPTION_TOOLS);

      group = new UiSettingGroup(Resources.SETTING_TITLE_COMPARE, Resources.GROUP_TOOLS);
      // Using nameof ties the setting's Name to the property, so renaming the property carries
      // through here without a string literal falling out of step.
      group.Settings.Add(new FileNameUiSetting {Name = nameof(CopyToolsAppSettings.CompareToolCommandLine), Text = Resources.SETTING_NAME_COMPARE_COMMANDLINE, Value = settings.CompareToolCommandLine});
      page.Groups.Add(group);

      return page;
    }

    private static UiSettingGroupPage CreateProgressSettingsPage()
    {
      UiSettingGroupPage page;
      UiSettingGroup group;
      CopyToolsAppSettings settings;

      settings = (CopyToolsAppSettings)ServiceManager.Current.Settings;

      page = new UiSettingGroupPage(Resources.GROUP_PROGRESS, Resources.GROUP_PROGRESS, Resources.PAGE_DESCRIPTION_PROGRESS);

      // Holds the copy-progress display flags, the task priority and the sleep prevention option.
      // TaskPriority is offered as a ThreadPriority enum choice.
      group = new UiSettingGroup(Resources.GROUP_PROGRESS, Resources.GROUP_PROGRESS);
      group.Settings.Add(new BooleanUiSetting {Name = nameof(CopyToolsAppSettings.ShowCopyProgress), Text = Resources.SETTING_TITLE_PROGRESS, Value = settings.ShowCopyProgress});
      group.Settings.Add(new BooleanUiSetting {Name = nameof(CopyToolsAppSettings.ShowCopyFileNames), Text = Resources.SETTING_TITLE_FILENAMES, Value = settings.ShowCopyFileNames});
      group.Settings.Add(new BooleanUiSetting {Name = nameof(CopyToolsAppSettings.ShowCopyProgressInWindowTitle), Text = Resources.SETTING_TITLE_WINDOW_TEXT, Value = settings.ShowCopyProgressInWindowTitle});
      group.Settings.Add(new EnumUiSetting<ThreadPriority> {Name = nameof(CopyToolsAppSettings.TaskPriority), Text = Resources.SETTING_TITLE_TASK_PRIORITY, Value = settings.TaskPriority, BreakBefore = true});
      group.Settings.Add(new BooleanUiSetting {Name = nameof(CopyToolsAppSettings.PreventSystemSleep), Text = Resources.SETTING_TITLE_PREVENT_SLEEP, Value = settings.PreventSystemSleep});
      page.Groups.Add(group);

      // A second group on the same page, holding the colours for copy and delete.
      group = new UiSettingGroup(Resources.GROUP_COLORS, Resources.GROUP_COLORS);
      group.Settings.Add(new ColorUiSetting {Name = nameof(CopyToolsAppSettings.CopyColor), Text = Resources.SETTING_TITLE_COPY_COLOR, Value = settings.CopyColor});
      group.Settings.Add(new ColorUiSetting {Name = nameof(CopyToolsAppSettings.DeleteColor), Text = Resources.SETTING_TITLE_DELETE_COLOR, Value = settings.DeleteColor});
      page.Groups.Add(group);

      return page;
    }
    private static UiSettingGroupPage CreateGeneralSettingsPage()
    {
      UiSettingGroupPage page;
      UiSettingGroup group;
      UiSettingGroup mainWindowGroup;
      CopyToolsAppSettings settings;

      settings = (CopyToolsAppSettings)ServiceManager.Current.Settings;

      page = new UiSettingGroupPage(Resources.GROUP_GENERAL, Resources.GROUP_GENERAL, Resources.PAGE_DESCRIPTION_GENERAL);

      group = new UiSettingGroup(Resources.GROUP_LOGGING, Resources.GROUP_LOGGING);
      // Only an upper bound of 10240 is set here. Unlike the delay settings below, no explicit
      // Minimum is given.
      group.Settings.Add(new IntegerUiSetting {Name = nameof(CopyToolsAppSettings.MaxLogSize), Text = Resources.SETTING_NAME_MAXLOGSIZE, Value = settings.MaxLogSize, Maximum = 10240});
      group.Settings.Add(new BooleanUiSetting {Name = nameof(CopyToolsAppSettings.ClearLogAtStartup), Text = Resources.SETTING_NAME_CLEAR_LOG_ON_STARTUP, Value = settings.ClearLogAtStartup});
      group.Settings.Add(new FolderNameUiSetting {Name = nameof(CopyToolsAppSettings.LogPath), Text = Resources.SETTING_NAME_LOGPATH, Value = settings.LogPath});
      page.Groups.Add(group);

      mainWindowGroup = new UiSettingGroup(Resources.GROUP_MAINWINDOW_TITLE, Resources.GROUP_MAINWINDOW_DESCRIPTION);
      mainWindowGroup.Settings.Add(new BooleanUiSetting {Name = nameof(CopyToolsAppSettings.ShowSplashScreen), Text = TranslationProvider.Translate(Resources.SETTING_TITLE_SHOW_SPLASH, 's'), Value = settings.ShowSplashScreen});
      // The value is read live from StartupManager, not from the stored settings. The checkbox
      // therefore shows the real registration state, and saving it goes through
      // ApplyStartupSetting.
      mainWindowGroup.Settings.Add(new BooleanUiSetting {Name = nameof(CopyToolsAppSettings.RegisterForStartup), Text = Resources.SETTING_TITLE_REGISTERSTARTUP, Value = StartupManager.IsRegisteredForStartup(), SaveSettingAction = ApplyStartupSetting});
      mainWindowGroup.Settings.Add(new BooleanUiSetting {Name = nameof(CopyToolsAppSettings.StartMinimized), Text = Resources.SETTING_TITLE_STARTMINIMIZED, Value = settings.StartMinimized});
      mainWindowGroup.Settings.Add(new BooleanUiSetting {Name = nameof(CopyToolsAppSettings.ExitIfApplicationWindowClosed), Text = Resources.SETTING_TITLE_EXITCLOSED, Value = settings.ExitIfApplicationWindowClosed});
      mainWindowGroup.Settings.Add(new BooleanUiSetting {Name = nameof(CopyToolsAppSettings.RunShutdownProfilesOnExit), Text = Resources.SETTING_TITLE_RUNSHUTDOWN, Value = settings.RunShutdownProfilesOnExit});
      // Both StartupDelay and WakeUpDelay are limited to the range 0 to 3600 inclusive.
      mainWindowGroup.Settings.Add(new IntegerUiSetting {Name = nameof(CopyToolsAppSettings.StartupDelay), Text = Resources.SETTING_TITLE_STARTUPDELAY, Value = settings.StartupDelay, Minimum = 0, Maximum = 3600, BreakBefore = true});
      mainWindowGroup.Settings.Add(new IntegerUiSetting {Name = nameof(CopyToolsAppSettings.WakeUpDelay), Text = Resources.SETTING_TITLE_WAKEUPDELAY, Value = settings.WakeUpDelay, Minimum = 0, Maximum = 3600});
      page.Groups.Add(mainWindowGroup);

      // Update-check options come as a ready-made group rather than settings built here.
      page.Groups.Add(new UpdateCheckSettingsGroup());

      return page;
    }

    private static UiSettingGroupPage CreateViewerSettingsPage()
    {
      UiSettingGroupPage page;
      UiSettingGroup group;
      CopyToolsAppSettings settings;

      settings = (CopyToolsAppSettings)ServiceManager.Current.Settings;

      page = new UiSettingGroupPage(Resources.GROUP_VIEWER, Resources.GROUP_VIEWER, Resources.PAGE_DESCRIPTION_VIEWER);

      group = new UiSettingGroup(Resources.GROUP_DISPLAY, Resources.GROUP_DISPLAY);
      group.Settings.Add(new BooleanUiSetting {Name = nameof(CopyToolsAppSettings.UseShellIcons), Text = Resources.SETTING_TITLE_SHELL_ICONS, Value = settings.UseShellIcons});
      page.Groups.Add(group);

      // Font options likewise come as a ready-made group appended after the display group.
      page.Groups.Add(new FontSettingsGroup());

      return page;
    }
    #endregion
  }

  internal static class MainWindowCommands
  {
    #region Static Methods

    /// <summary>
    /// The toolbar is created before the status bar is filled. Both are reached through
    /// ServiceManager.Current.Application.
    /// </summary>
    public static void RegisterUserInterface()
    {
      ICommandManager commandManager;

      commandManager = ServiceManager.Current.CommandManager;

      CreateToolbar(ServiceManager.Current.Application.Toolbars, commandManager);
      CreateStatusBar(ServiceManager.Current.Application.StatusBar);
    }

    private static void CreateStatusBar(IToolbar statusBar)
    {
      // InsertLabel at indexes 0 and 1 puts the ready text and an empty label ahead of any labels
      // already present. AddLabel then appends the copying and stopped labels, with their icons,
      // after them.
      statusBar.InsertLabel(0, Resources.TEXT_READY, string.Empty);
      statusBar.InsertLabel(1, string.Empty, string.Empty);
      statusBar.AddLabel(Resources.STATUS_COPYING, string.Empty, Icons.StatusWaiting);
      statusBar.AddLabel(Resources.STATUS_STOPPED, string.Empty, Icons.StatusInactive);
    }

    /// <summary>
    /// Buttons appear in the order they are added, split into profile, view, run, log and
    /// copy-control sections by separators. Each command is fetched from the command manager by its
    /// type.
    /// </summary>
    private static void CreateToolbar(IToolbarCollection toolbars, ICommandManager commandManager)
    {
      IToolbar toolbar;

      toolbar = toolbars.Add(Resources.CONFIGURATION_TOOLBAR);
      toolbar.AddButton(commandManager[typeof(NewProfileCommand)]);
      toolbar.AddSeparator();
      toolbar.AddButton(commandManager[typeof(DeleteProfileCommand)]);
      toolbar.AddButton(commandManager[typeof(EditProfileCommand)]);
      toolbar.AddSeparator();
      toolbar.AddButton(commandManager[typeof(ListViewViewLargeIconsCommand)]);
      toolbar.AddButton(commandManager[typeof(ListViewViewSmallIconsCommand)]);
      toolbar.AddButton(commandManager[typeof(ListViewViewListCommand)]);
      toolbar.AddButton(commandManager[typeof(ListViewViewDetailsCommand)]);
      toolbar.AddButton(commandManager[typeof(ListViewViewTilesCommand)]);
      toolbar.AddSeparator();
      toolbar.AddButton(commandManager[typeof(RunProfileCommand)]);
      toolbar.AddButton(commandManager[typeof(PreviewProfileCommand)]);
      toolbar.AddSeparator();
      toolbar.AddButton(commandManager[typeof(ViewLogCommand)]);
      toolbar.AddSeparator();
      // The progress bar command is fetched by a string key rather than by type. The cast throws
      // if the command registered under that key is not an IProgressBarCommand.
      toolbar.AddProgressBar((IProgressBarCommand)commandManager[Constants.STATUS_FILE_PROGRESS_KEY], 100);
      toolbar.AddButton(commandManager[typeof(StopCopyCommand)]);
      toolbar.AddButton(commandManager[typeof(StopAllCopiesCommand)]);
    }
    #endregion
  }
}
