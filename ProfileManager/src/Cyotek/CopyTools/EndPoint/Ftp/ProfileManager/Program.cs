/*
 * Starts a Windows Forms application that shows the FTP profile manager dialog. Main first
 * attaches exception handling, uses registry-backed settings by default and registers a plugin
 * assembly path, then runs the dialog built by the factory. The factory keeps profiles in a
 * Profiles subfolder of the user settings folder and titles the window from the assembly title.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Cyotek.ExceptionHandler;
using Cyotek.Net.Ftp.Profiles.Ui;

namespace Cyotek.CopyTools.EndPoint.Ftp.ProfileManager
{
  internal static class ApplicationStartup
  {
    private const string PluginPath = "PLUGIN_PATH_PLACEHOLDER";

    [STAThread]
    private static void Main()
    {
      ExceptionManager.Attach();

      SettingsKey.DefaultSettings = new RegistrySettingsKey();

      PluginManager.InitializeAssemblyResolver();
      PluginManager.AddAssemblyPath(PluginPath);

      // These two calls must come before any window is created, or they have no effect.
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      Application.Run(ProfileDialogFactory.CreateProfileManagerDialog());
    }
  }

  internal static class ProfileDialogFactory
  {
    public static Form CreateProfileManagerDialog()
    {
      var profilesFolder = Path.Combine(ApplicationEnvironment.UserSettingsFolder, "Profiles");

      var form = new ProfileManagerDialog(profilesFolder)
      {
        Text = AssemblyHelpers.GetAssemblyTitle(),
        ShowIcon = true,
        ShowInTaskbar = true,
        MinimizeBox = true,
        MaximizeBox = true,
        StartPosition = FormStartPosition.CenterScreen,
        IncludeAboutMenuItem = true
      };

      return form;
    }
  }
}
