// Stand-in for the maker's assembly helpers: a small working replacement.
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Cyotek
{
  public static class AssemblyHelpers
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetAssemblyTitle()
    {
      Assembly assembly;

      assembly = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();

      return assembly.GetCustomAttribute<AssemblyTitleAttribute>()?.Title;
    }
  }
}
