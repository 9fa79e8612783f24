// Stand-in, small working replacement: the maker's app framework.
using System;
using System.Reflection;

namespace Cyotek.ApplicationServices
{
  public interface ICommandManager
  {
    Command this[Type type] { get; }

    Command this[string key] { get; }

    void Add(Command command);

    void RegisterAssemblies();

    void RegisterAssembly(Assembly assembly);
  }
}
