// Stand-in for the maker's application environment: a small working replacement.
using System;
using System.IO;
using System.Reflection;

namespace Cyotek
{
  public static class ApplicationEnvironment
  {
    /// <summary>
    /// &lt;application data&gt;/Cyotek/&lt;entry assembly's product&gt;, created when missing.
    /// </summary>
    public static string UserSettingsFolder
    {
      get
      {
        Assembly assembly;
        string path;

        assembly = Assembly.GetEntryAssembly() ?? typeof(ApplicationEnvironment).Assembly;
        path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Cyotek", assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? assembly.GetName().Name);
        Directory.CreateDirectory(path);

        return path;
      }
    }
  }
}
