// Stand-in, small working replacement: the maker's app framework.
using System;
using System.Linq;
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms
{
  public static class ServicesApplication
  {
    #region Static Methods

    public static void Initialize(Type formType, StartupMode startupMode, ApplicationSettings settings, Action configure)
    {
      Form splash;
      ApplicationForm form;

      System.Windows.Forms.Application.EnableVisualStyles();
      System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
      splash = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.CenterScreen, Width = 300, Height = 80 };
      splash.Controls.Add(new Label { Text = System.Windows.Forms.Application.ProductName + " is starting...", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });

      if (settings.ShowSplashScreen)
      {
        splash.Show();
        splash.Refresh();
      }

      form = Start(formType, startupMode, settings, configure);
      splash.Dispose();
      System.Windows.Forms.Application.Run(form);
    }

    /// <summary>
    /// Sets up the services, creates the main form, runs configure, then the form's
    /// OnFormInitialized, and returns the form.
    /// </summary>
    public static ApplicationForm Start(Type formType, StartupMode startupMode, ApplicationSettings settings, Action configure)
    {
      ApplicationForm result;

      ServiceManager.Current = new ServiceManager
                               {
                                 Settings = settings,
                                 CommandLine = new CommandLineTokenizer(Environment.GetCommandLineArgs().Skip(1))
                               };

      result = (ApplicationForm)Activator.CreateInstance(formType);
      ServiceManager.Current.Application = result;
      configure();
      result.InitializeForm();

      return result;
    }

    #endregion
  }
}
