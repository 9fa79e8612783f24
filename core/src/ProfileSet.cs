/*
 * Holds the profiles and their groups in two observable lists, relays their changes as events and,
 * with AutoSave, writes the whole set back to its file as XML after each change. Each profile
 * added to the list is subscribed to, so its property changes reach ProfileChanged. A lock
 * counter, raised by LockUpdates and during Load, holds back those notices and the saves until it
 * returns to zero. Load and Save go through a ProfileSetDocument handled by one shared
 * XmlSerializer, and Load rejoins each profile to the set's group of the same name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Cyotek.Collections;

namespace Cyotek.CopyTools
{
  public class ProfileSet : IEnumerable<Profile>
  {
    #region Constants

    /// <summary>
    /// Files without a version attribute, or of version 1.0.0.0, are of the old format.
    /// </summary>
    public static readonly Version CurrentVersion = new Version(2, 0, 0, 0);

    /// <summary>
    /// An XmlSerializer is costly to create, so all sets share this one; it is also the lock around
    /// writing the file.
    /// </summary>
    private static readonly XmlSerializer _serializer = new XmlSerializer(typeof(ProfileSetDocument));

    #endregion

    #region Fields

    private readonly ObservableList<ProfileGroup> _groups = new ObservableList<ProfileGroup>();

    private readonly ObservableList<Profile> _profiles = new ObservableList<Profile>();

    /// <summary>
    /// Counts open update locks plus a Load in progress; above zero, profile notices and automatic
    /// saves are held back, but group events still fire.
    /// </summary>
    private int _lockCount;

    #endregion

    #region Constructors

    public ProfileSet()
    {
      // A new, unsaved set counts as the current format.
      this.FileVersion = CurrentVersion;
      _profiles.CollectionChanged += this.Profiles_CollectionChanged;
      _groups.CollectionChanged += this.Groups_CollectionChanged;
    }

    #endregion

    #region Events

    public event EventHandler<ProfileGroupEventArgs> GroupRemoved;

    public event EventHandler GroupsCleared;

    public event EventHandler<ProfilePropertyChangedEventArgs> ProfileChanged;

    #endregion

    #region Properties

    /// <summary>
    /// profiles.xml in a CopyTools folder under the user's roaming application data.
    /// </summary>
    public static string DefaultFileName => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CopyTools", "profiles.xml");

    /// <summary>
    /// When set, the set is saved to FileName after every change.
    /// </summary>
    public bool AutoSave { get; set; }

    public string FileName { get; set; }

    public Version FileVersion { get; private set; }

    public ObservableList<ProfileGroup> Groups => _groups;

    public ObservableList<Profile> Profiles => _profiles;

    #endregion

    #region Methods

    public static bool IsProject(string fileName)
    {
      bool result;

      try
      {
        using (XmlReader reader = XmlReader.Create(fileName))
        {
          // Only the root element is read; the file counts as a profile set when that element is
          // named ProfileSet.
          result = reader.MoveToContent() == XmlNodeType.Element && reader.Name == "ProfileSet";
        }
      }
      catch (Exception ex) when (ex is IOException || ex is XmlException || ex is UnauthorizedAccessException)
      {
        // Missing, unreadable or malformed files give false instead of an exception; other
        // exception types still propagate.
        result = false;
      }

      return result;
    }

    public bool CanAutomaticallyRun(Profile profile)
    {
      // Manual overrides every other schedule flag: Startup|Manual is 5, and 5 & 4 = 4, so it
      // cannot run automatically.
      return (profile.Schedule & ProfileSchedule.Manual) == 0;
    }

    public IEnumerator<Profile> GetEnumerator()
    {
      return _profiles.GetEnumerator();
    }

    public IEnumerable<Profile> GetShutdownProfiles()
    {
      return _profiles.Where(profile => this.CanAutomaticallyRun(profile) && (profile.Schedule & ProfileSchedule.Shutdown) != 0);
    }

    /// <summary>
    /// Holds back change notices and saving until the returned object is disposed, which then
    /// raises one ProfileChanged with an empty property name.
    /// </summary>
    public IDeferredObservable LockUpdates()
    {
      // Locks nest: each call raises the count, and only disposing the last one brings it back to
      // zero.
      _lockCount++;

      return new UpdateLock(this);
    }

    public void Load(string fileName)
    {
      ProfileSetDocument document;

      // The file is read in full before anything is cleared, so a file that fails to deserialize
      // leaves the set unchanged.
      using (Stream stream = File.OpenRead(fileName))
      {
        document = (ProfileSetDocument)_serializer.Deserialize(stream);
      }

      // The raised count keeps the clear and the adds from saving a half-filled set to the old
      // FileName; no change notice or save follows Load.
      _lockCount++;
      _profiles.Clear();
      _groups.Clear();

      foreach (ProfileGroup group in document.Groups)
      {
        _groups.Add(group);
      }

      foreach (Profile profile in document.Profiles)
      {
        // Each profile's group is read as a copy; it is joined to the set's group of that name.
        if (profile.Category != null)
        {
          // GetGroup adds a group of that name when the file's group list lacks one.
          profile.Category = this.GetGroup(profile.Category.Name);
        }

        _profiles.Add(profile);
      }

      _lockCount--;
      this.FileName = fileName;
      // The version read from the file is kept until the next save sets it to the current one.
      this.FileVersion = new Version(document.Version);
    }

    public void Save()
    {
      this.Save(this.FileName);
    }

    public void Save(string fileName)
    {
      ProfileSetDocument document;

      // The document holds copies of the two lists, taken before anything is written.
      document = new ProfileSetDocument
                 {
                   Version = CurrentVersion.ToString(),
                   Groups = _groups.ToList(),
                   Profiles = _profiles.ToList()
                 };

      // GetFullPath comes first so a bare name such as profiles.xml resolves to the current folder
      // rather than to an empty directory name.
      Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));

      // The scheduler's worker changes profiles too, so two saves may meet.
      lock (_serializer)
      {
        // File.Create truncates any existing file before writing.
        using (Stream stream = File.Create(fileName))
        {
          _serializer.Serialize(stream, document);
        }
      }

      this.FileName = fileName;
      this.FileVersion = CurrentVersion;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return this.GetEnumerator();
    }

    protected virtual void OnGroupRemoved(ProfileGroupEventArgs e)
    {
      this.GroupRemoved?.Invoke(this, e);
    }

    protected virtual void OnGroupsCleared(EventArgs e)
    {
      this.GroupsCleared?.Invoke(this, e);
    }

    protected virtual void OnProfileChanged(ProfilePropertyChangedEventArgs e)
    {
      // While locked the notice is dropped, not queued; UpdateLock raises one combined notice once
      // the count reaches zero.
      if (_lockCount == 0)
      {
        this.ProfileChanged?.Invoke(this, e);
        this.SaveIfAuto();
      }
    }

    private ProfileGroup GetGroup(string name)
    {
      ProfileGroup result;

      // Names are matched exactly, case included, and the first match wins.
      result = _groups.FirstOrDefault(group => group.Name == name);

      if (result == null)
      {
        result = new ProfileGroup { Name = name };
        _groups.Add(result);
      }

      return result;
    }

    private void Groups_CollectionChanged(object sender, ObservableCollectionChangedEventArgs<ProfileGroup> e)
    {
      if (e.ChangeType == ChangeType.Removed)
      {
        this.OnGroupRemoved(new ProfileGroupEventArgs(e.Item));
      }
      else if (e.ChangeType == ChangeType.Cleared)
      {
        this.OnGroupsCleared(EventArgs.Empty);
      }

      // Every group change, adds included, can trigger an automatic save.
      this.SaveIfAuto();
    }

    private void Profile_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      this.OnProfileChanged(new ProfilePropertyChangedEventArgs((Profile)sender, e.PropertyName));
    }

    private void Profiles_CollectionChanged(object sender, ObservableCollectionChangedEventArgs<Profile> e)
    {
      // Profiles entering the list are subscribed so their property changes reach ProfileChanged;
      // a removed profile is unsubscribed.
      if (e.ChangeType == ChangeType.Added || e.ChangeType == ChangeType.Replaced)
      {
        e.Item.PropertyChanged += this.Profile_PropertyChanged;
      }
      else if (e.Item != null)
      {
        e.Item.PropertyChanged -= this.Profile_PropertyChanged;
      }

      this.SaveIfAuto();
    }

    private void SaveIfAuto()
    {
      if (this.AutoSave && _lockCount == 0 && !string.IsNullOrEmpty(this.FileName))
      {
        this.Save();
      }
    }

    #endregion

    #region Nested Types

    private sealed class UpdateLock : IDeferredObservable
    {
      private ProfileSet _owner;

      public UpdateLock(ProfileSet owner)
      {
        _owner = owner;
      }

      public void Dispose()
      {
        if (_owner != null)
        {
          // Example with two nested locks: disposing the inner one takes the count to 1 and its
          // notice is dropped. Disposing the outer one takes it to 0, raises one notice with no
          // profile and an empty name, then saves if AutoSave is on.
          _owner._lockCount--;
          _owner.OnProfileChanged(new ProfilePropertyChangedEventArgs(null, string.Empty));
          // Clearing the owner makes a second Dispose do nothing, so the count is never
          // decremented twice.
          _owner = null;
        }
      }
    }

    #endregion
  }
}
