// Stand-in, small working replacement: the maker's app framework.
using System;
using System.Collections.Generic;
using Cyotek.ApplicationServices.Windows.Forms;

namespace Cyotek.ApplicationServices
{
  public class ServiceManager
  {
    #region Fields

    private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

    #endregion

    #region Properties

    public static ServiceManager Current { get; internal set; } = new ServiceManager();

    public ApplicationForm Application { get; internal set; }

    public ICommandManager CommandManager { get; } = new CommandManager();

    public IValueReader CommandLine { get; internal set; }

    /// <summary>
    /// Set while an exit command closes the program.
    /// </summary>
    public bool IsApplicationExiting { get; set; }

    public ApplicationSettings Settings { get; internal set; }

    #endregion

    #region Methods

    public void AddService<T>(T service)
    {
      _services[typeof(T)] = service;
    }

    public T GetService<T>()
    {
      object result;

      _services.TryGetValue(typeof(T), out result);

      return (T)result;
    }

    public void RemoveService<T>()
    {
      _services.Remove(typeof(T));
    }

    #endregion
  }
}
