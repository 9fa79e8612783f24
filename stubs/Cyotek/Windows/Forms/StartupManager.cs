// Stand-in for the maker's startup registration: a small working replacement over the user's Run
// key in the registry (Mono keeps it in ~/.mono/registry).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Cyotek.Windows.Forms
{
  public static class StartupManager
  {
    #region Constants

    private const string RunKeyName = @"Software\Microsoft\Windows\CurrentVersion\Run";

    #endregion

    #region Static Methods

    public static bool IsRegisteredForStartup()
    {
      using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKeyName))
      {
        return key?.GetValue(Application.ProductName) != null;
      }
    }

    /// <summary>
    /// A failed write raises a Win32Exception.
    /// </summary>
    public static void UpdateStartupApplicationState(bool register)
    {
      try
      {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKeyName))
        {
          if (register)
          {
            key.SetValue(Application.ProductName, "\"" + Application.ExecutablePath + "\"");
          }
          else
          {
            key.DeleteValue(Application.ProductName, false);
          }
        }
      }
      catch (Exception ex) when (!(ex is Win32Exception))
      {
        throw new Win32Exception(ex.Message);
      }
    }

    #endregion
  }
}
