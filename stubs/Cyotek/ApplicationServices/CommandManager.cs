// Stand-in, small working replacement: the maker's app framework.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Cyotek.ApplicationServices
{
  public class CommandManager : ICommandManager
  {
    #region Fields

    private readonly List<Assembly> _assemblies = new List<Assembly>();

    private readonly List<Command> _commands = new List<Command>();

    #endregion

    #region Properties

    public Command this[Type type] => _commands.FirstOrDefault(command => command.GetType() == type);

    public Command this[string key] => _commands.FirstOrDefault(command => command.Key == key);

    #endregion

    #region Methods

    public void Add(Command command)
    {
      _commands.Add(command);
    }

    /// <summary>
    /// Adds one instance of every concrete command type with a parameterless constructor in the
    /// registered assemblies and the plug-in folders that is not there yet.
    /// </summary>
    public void RegisterAssemblies()
    {
      PluginManager.InitializeAssemblyResolver();

      foreach (string path in PluginManager.Paths)
      {
        _assemblies.AddRange(Directory.GetFiles(path, "*.dll").Select(Assembly.LoadFrom));
      }

      foreach (Type type in _assemblies.Distinct().SelectMany(assembly => assembly.GetTypes()))
      {
        if (typeof(Command).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null && this[type] == null)
        {
          this.Add((Command)Activator.CreateInstance(type));
        }
      }
    }

    public void RegisterAssembly(Assembly assembly)
    {
      _assemblies.Add(assembly);
    }

    #endregion
  }
}
