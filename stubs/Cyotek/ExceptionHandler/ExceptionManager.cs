// Stand-in for the maker's exception reporter: a small working replacement that shows unhandled
// and reported exceptions in a message box.
using System;
using System.Threading;
using System.Windows.Forms;

namespace Cyotek.ExceptionHandler
{
  public static class ExceptionManager
  {
    private const string UnhandledMessage = "An unexpected error occurred.";

    public static void Attach()
    {
      Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
      Application.ThreadException += Application_ThreadException;
      AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
    }

    public static void ProcessUserException(Exception exception, string title, string message)
    {
      MessageBox.Show(message + Environment.NewLine + Environment.NewLine + exception.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
    {
      ProcessUserException(e.Exception, AssemblyHelpers.GetAssemblyTitle(), UnhandledMessage);
    }

    private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      ProcessUserException((Exception)e.ExceptionObject, AssemblyHelpers.GetAssemblyTitle(), UnhandledMessage);
    }
  }
}
