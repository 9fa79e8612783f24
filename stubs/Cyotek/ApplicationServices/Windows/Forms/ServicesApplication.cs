// Stand-in for the maker's application framework: a small working replacement.
using System;
using System.Linq;
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms
{
  public static class ServicesApplication
  {
    #region Static Methods

    /// <summary>
    /// Starts the program and runs its message loop until the main form closes.
    /// </summary>
    public static void Initialize(Type formType, StartupMode startupMode, ApplicationSettings settings, Action configure)
    {
      System.Windows.Forms.Application.EnableVisualStyles();
      System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
      System.Windows.Forms.Application.Run(Start(formType, startupMode, settings, configure));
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
