// Stand-in for the maker's plug-in loader: a small working replacement that resolves assemblies
// from the folders added to it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Cyotek
{
  public static class PluginManager
  {
    #region Fields

    private static readonly List<string> _paths = new List<string>();

    private static bool _resolverInstalled;

    #endregion

    #region Properties

    public static IList<string> Paths => _paths;

    #endregion

    #region Static Methods

    /// <summary>
    /// A folder that does not exist is ignored.
    /// </summary>
    public static void AddAssemblyPath(string path)
    {
      if (Directory.Exists(path))
      {
        path = Path.GetFullPath(path);

        if (!_paths.Contains(path))
        {
          _paths.Add(path);
        }
      }
    }

    public static void InitializeAssemblyResolver()
    {
      if (!_resolverInstalled)
      {
        _resolverInstalled = true;
        AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
      }
    }

    private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
    {
      Assembly result;
      string fileName;

      result = null;
      fileName = new AssemblyName(args.Name).Name + ".dll";

      foreach (string path in _paths)
      {
        string candidate;

        candidate = Path.Combine(path, fileName);

        if (result == null && File.Exists(candidate))
        {
          result = Assembly.LoadFrom(candidate);
        }
      }

      return result;
    }

    #endregion
  }
}
