/*
 * Holds one copy job's settings and run state, and reports every property change through
 * PropertyChanged, which ProfileSet listens to for its notices and saving. Every setter goes
 * through SetValue, which stores the value and raises the event only when the value differs under
 * the type's default equality, so assigning the same value is silent. Clone copies all fields,
 * drops the subscribers and gives the copy its own location objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Cyotek.CopyTools
{
  public class Profile : INotifyPropertyChanged
  {
    #region Fields

    private ProfileGroup _category;

    private CopyFlags _copyFlags;

    private ProfileLocation _destination = new ProfileLocation();

    /// <summary>
    /// Each new profile gets a fresh id, which loading from XML overwrites through the public
    /// setter.
    /// </summary>
    private Guid _id = Guid.NewGuid();

    private bool _includeSubFolders;

    private int _interval;

    private DateTime? _lastRun;

    private string _name;

    private DateTime? _nextRun;

    private ProfileSchedule _schedule;

    private ProfileLocation _source = new ProfileLocation();

    private ProfileStatus _status;

    #endregion

    #region Events

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region Properties

    public ProfileGroup Category
    {
      get { return _category; }
      set { this.SetValue(ref _category, value); }
    }

    /// <summary>
    /// Derived from Status and not written to the file.
    /// </summary>
    [XmlIgnore]
    public bool CompletedWithErrors => _status == ProfileStatus.CompletedWithErrors;

    public CopyFlags CopyFlags
    {
      get { return _copyFlags; }
      set { this.SetValue(ref _copyFlags, value); }
    }

    public ProfileLocation Destination
    {
      get { return _destination; }
      set { this.SetValue(ref _destination, value); }
    }

    public Guid Id
    {
      get { return _id; }
      set { this.SetValue(ref _id, value); }
    }

    public bool IncludeSubFolders
    {
      get { return _includeSubFolders; }
      set { this.SetValue(ref _includeSubFolders, value); }
    }

    /// <summary>
    /// Minutes between timed runs; 0 runs once at the next run time.
    /// </summary>
    public int Interval
    {
      get { return _interval; }
      set { this.SetValue(ref _interval, value); }
    }

    public DateTime? LastRun
    {
      get { return _lastRun; }
      set { this.SetValue(ref _lastRun, value); }
    }

    /// <summary>
    /// The file in the log folder that holds this profile's own log.
    /// </summary>
    [XmlIgnore]
    public string LogFileName => Path.Combine(SystemLog.LogPath, _id.ToString("N") + ".log");

    public string Name
    {
      get { return _name; }
      set { this.SetValue(ref _name, value); }
    }

    public DateTime? NextRun
    {
      get { return _nextRun; }
      set { this.SetValue(ref _nextRun, value); }
    }

    public ProfileSchedule Schedule
    {
      get { return _schedule; }
      set { this.SetValue(ref _schedule, value); }
    }

    public ProfileLocation Source
    {
      get { return _source; }
      set { this.SetValue(ref _source, value); }
    }

    public ProfileStatus Status
    {
      get { return _status; }
      set { this.SetValue(ref _status, value); }
    }

    #endregion

    #region Methods

    /// <summary>
    /// A deep copy, sharing only the group.
    /// </summary>
    public Profile Clone()
    {
      Profile result;

      // MemberwiseClone copies every field, so the clone keeps the same Id and shares the group.
      // The event field is cleared so the original's listeners are not called by the copy, and the
      // locations are copied so edits to one profile's folder lists do not show in the other.
      result = (Profile)this.MemberwiseClone();
      result.PropertyChanged = null;
      result._source = CloneLocation(_source);
      result._destination = CloneLocation(_destination);

      return result;
    }

    public override string ToString()
    {
      return _name;
    }

    protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
    {
      this.PropertyChanged?.Invoke(this, e);
    }

    private static ProfileLocation CloneLocation(ProfileLocation location)
    {
      return new ProfileLocation
             {
               Definition = new LocationDefinition { Options = location.Definition.Options },
               Locations = new List<string>(location.Locations)
             };
    }

    /// <summary>
    /// For reference types such as ProfileLocation, equality is by reference: editing a location's
    /// list raises nothing, while assigning a new object does. CallerMemberName fills in the name
    /// of the calling property.
    /// </summary>
    private void SetValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
    {
      if (!EqualityComparer<T>.Default.Equals(field, value))
      {
        field = value;
        this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
      }
    }

    #endregion
  }
}
