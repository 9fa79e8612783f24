// Stand-in for the maker's application framework: a small working replacement.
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
