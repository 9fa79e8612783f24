/*
 * Keeps one worker thread that alternates between draining a queue of profiles and, when the queue
 * is empty, polling every profile about once a second for folder availability and due run times.
 * Callers add work through Enqueue and the startup and shutdown helpers, each of which wakes the
 * worker through a shared AutoResetEvent. The queue list is also the lock for itself and for
 * creating the per-run token source used by CancelCurrent and CancelAll. Each run builds its
 * operations with ActionBuilder and performs them with ActionProcessor, forwarding their progress
 * as StatusChanged. It then stores the outcome and the next run time on the profile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Cyotek.Win32;
using Microsoft.Win32;

namespace Cyotek.CopyTools.ApplicationServices
{
  /// <summary>
  /// Runs queued profiles one at a time on a worker thread. While enabled it also queues the
  /// profiles whose next run time has passed. Events are raised on the worker thread.
  /// </summary>
  public class ProfileScheduler : IDisposable
  {
    #region Fields

    /// <summary>
    /// Last seen availability per profile id; a change event needs a previous entry, so the first
    /// check of each profile is silent.
    /// </summary>
    private readonly Dictionary<Guid, bool> _availability = new Dictionary<Guid, bool>();

    /// <summary>
    /// Pending runs, first in first out; also the lock object guarding itself and the creation of
    /// _current.
    /// </summary>
    private readonly List<Profile> _queue = new List<Profile>();

    private readonly CopyToolsAppSettings _settings;

    /// <summary>
    /// Wakes the worker from its one-second idle wait as soon as work is queued, Enabled changes or
    /// Stop is called.
    /// </summary>
    private readonly AutoResetEvent _signal = new AutoResetEvent(false);

    /// <summary>
    /// Token source of the run in progress, replaced for each profile taken from the queue; null
    /// until the first run.
    /// </summary>
    private CancellationTokenSource _current;

    private bool _enabled = true;

    private bool _isBusy;

    /// <summary>
    /// Time of the last resume from sleep; until set it is DateTime.MinValue, so no wake-up delay
    /// applies.
    /// </summary>
    private DateTime _resumed;

    private volatile bool _stopping;

    private Thread _thread;

    #endregion

    #region Constructors

    public ProfileScheduler(CopyToolsAppSettings settings)
    {
      _settings = settings;
      // SystemEvents is static and keeps this handler, and so this instance, until Dispose removes
      // it.
      SystemEvents.PowerModeChanged += this.SystemEvents_PowerModeChanged;
    }

    #endregion

    #region Events

    public event EventHandler BusyChanged;

    public event EventHandler EnabledChanged;

    public event EventHandler<ProfileExceptionEventArgs> Exception;

    public event EventHandler<ProfileAvailabilityStateChange> ProfileAvailabilityStateChanged;

    public event EventHandler QueueChanged;

    public event EventHandler<ProfileEventArgs> Run;

    public event EventHandler<ProfileStatusEventArgs> StatusChanged;

    #endregion

    #region Properties

    /// <summary>
    /// When false, no profile is queued by its schedule; queued profiles still run.
    /// </summary>
    public bool Enabled
    {
      get { return _enabled; }
      set
      {
        if (_enabled != value)
        {
          _enabled = value;
          _signal.Set();
          this.EnabledChanged?.Invoke(this, EventArgs.Empty);
        }
      }
    }

    public bool IsBusy => _isBusy;

    public bool IsRunning => _thread != null;

    public ProfileSet ProfileSet { get; set; }

    public int QueueLength
    {
      get
      {
        lock (_queue)
        {
          return _queue.Count;
        }
      }
    }

    #endregion

    #region Methods

    public void CancelAll()
    {
      // Queued profiles are marked cancelled before the queue is cleared, and the run in progress
      // is cancelled afterwards through its token.
      lock (_queue)
      {
        foreach (Profile profile in _queue)
        {
          profile.Status = ProfileStatus.Cancelled;
        }

        _queue.Clear();
      }

      this.QueueChanged?.Invoke(this, EventArgs.Empty);
      this.CancelCurrent();
    }

    public void CancelCurrent()
    {
      _current?.Cancel();
    }

    public void Dispose()
    {
      SystemEvents.PowerModeChanged -= this.SystemEvents_PowerModeChanged;
      this.Stop();
    }

    /// <summary>
    /// A profile already queued is not queued twice.
    /// </summary>
    public void Enqueue(Profile profile, QueueReason reason)
    {
      bool added;

      lock (_queue)
      {
        // Profile does not override Equals, so this tests for the same instance, not a profile
        // with equal settings.
        added = !_queue.Contains(profile);

        if (added)
        {
          _queue.Add(profile);
          profile.Status = ProfileStatus.Queued;
        }
      }

      // The log entry, the events and the wake-up happen outside the lock, so handlers never run
      // while it is held.
      if (added)
      {
        SystemLog.RaiseLogEvent(profile, "Queued: " + reason);
        this.QueueChanged?.Invoke(this, EventArgs.Empty);
        _signal.Set();
      }
    }

    public void RunShutDownProfiles()
    {
      foreach (Profile profile in this.ProfileSet.GetShutdownProfiles())
      {
        this.Enqueue(profile, QueueReason.Shutdown);
      }
    }

    public void RunStartupProfiles()
    {
      // Manual profiles are skipped even when they are flagged for startup.
      foreach (Profile profile in this.ProfileSet.Where(profile => this.ProfileSet.CanAutomaticallyRun(profile) && (profile.Schedule & ProfileSchedule.Startup) != 0))
      {
        this.Enqueue(profile, QueueReason.Startup);
      }
    }

    public void Start()
    {
      if (_thread == null)
      {
        _stopping = false;
        // As a background thread it does not keep the process alive; its priority comes from the
        // settings.
        _thread = new Thread(this.Work) { IsBackground = true, Priority = _settings.TaskPriority, Name = nameof(ProfileScheduler) };
        _thread.Start();
      }
    }

    /// <summary>
    /// Cancels the current run and lets the worker end. It does not wait, as the worker may be
    /// waiting for the caller's thread; nothing is raised after this.
    /// </summary>
    public void Stop()
    {
      if (_thread != null)
      {
        _stopping = true;
        this.CancelCurrent();
        _signal.Set();
        // IsRunning turns false at once, while the old worker ends at its next check of _stopping.
        _thread = null;
      }
    }

    private static bool IsAvailable(Profile profile)
    {
      // Sources must exist themselves, but for a destination only its parent must: C:\Backup\Docs\
      // is trimmed to C:\Backup\Docs and C:\Backup is checked. With no parent the location itself
      // is checked, and empty lists count as available.
      return profile.Source.Locations.All(Directory.Exists) && profile.Destination.Locations.All(location => Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(location).TrimEnd(Path.DirectorySeparatorChar)) ?? location));
    }

    private void CheckProfiles()
    {
      // Works on a snapshot, so changes made to the set on other threads cannot break the loop;
      // with no set there is nothing to check.
      foreach (Profile profile in this.ProfileSet?.ToArray() ?? new Profile[0])
      {
        bool available;
        bool previous;

        available = IsAvailable(profile);

        if (_availability.TryGetValue(profile.Id, out previous) && previous != available)
        {
          this.ProfileAvailabilityStateChanged?.Invoke(this, new ProfileAvailabilityStateChange(profile, available));
        }

        _availability[profile.Id] = available;

        // Queued only when scheduling is on, WakeUpDelay seconds have passed since a resume,
        // NextRun has passed and the profile is not manual; a null NextRun compares false, so it
        // is never queued.
        if (_enabled && DateTime.Now >= _resumed.AddSeconds(_settings.WakeUpDelay) && profile.NextRun <= DateTime.Now && this.ProfileSet.CanAutomaticallyRun(profile))
        {
          this.Enqueue(profile, QueueReason.Schedule);
        }
      }
    }

    private void RunProfile(Profile profile)
    {
      ActionBuilder builder;
      ActionProcessor processor;
      ProfileRunResult result;

      builder = new ActionBuilder { Profile = profile, GlobalSettings = _settings };
      processor = new ActionProcessor { Profile = profile, GlobalSettings = _settings };
      // Build progress is always reported as Counting at 0 percent, whatever the builder sends.
      builder.BuildProgress += (sender, e) => this.StatusChanged?.Invoke(this, new ProfileStatusEventArgs(profile, 0, StatusUpdateMode.Counting, null));
      processor.StatusChanged += (sender, e) => this.StatusChanged?.Invoke(this, e);

      // Sleep is blocked only for the run when the setting asks for it, and released afterwards
      // whatever the outcome.
      Win32Interop.SetSleepBlocked(_settings.PreventSystemSleep);
      profile.Status = ProfileStatus.InProgress;

      try
      {
        result = processor.Run(builder.Build(_current.Token), _current.Token);
        profile.Status = result.CompletedWithErrors ? ProfileStatus.CompletedWithErrors : ProfileStatus.Completed;
      }
      catch (OperationCanceledException)
      {
        profile.Status = ProfileStatus.Cancelled;

        // Nothing is raised after Stop, so only cancelling a single run reports completion.
        if (!_stopping)
        {
          this.StatusChanged?.Invoke(this, new ProfileStatusEventArgs(profile, 100, StatusUpdateMode.Completed, null));
        }
      }
      catch (Exception ex)
      {
        profile.Status = ProfileStatus.Failed;
        SystemLog.RaiseLogEvent(profile, "Run failed: " + ex.GetBaseException().Message);
        this.Exception?.Invoke(this, new ProfileExceptionEventArgs(profile, ex));
      }

      Win32Interop.SetSleepBlocked(false);
      profile.LastRun = DateTime.Now;

      // A timed profile moves on by whole intervals past now; one without an interval ran once.
      while (profile.NextRun <= DateTime.Now)
      {
        // Example: NextRun 09:00, Interval 30, now 10:10 gives 09:30, 10:00 and then 10:30. With
        // Interval 0 or below NextRun becomes null, which ends the loop, and a NextRun still in
        // the future is left as it is.
        profile.NextRun = profile.Interval > 0 ? profile.NextRun.Value.AddMinutes(profile.Interval) : (DateTime?)null;
      }

      if (!_stopping)
      {
        this.Run?.Invoke(this, new ProfileEventArgs(profile));
      }
    }

    private void SetBusy(bool value)
    {
      // Once stopping, the busy state is frozen and no further BusyChanged is raised.
      if (_isBusy != value && !_stopping)
      {
        _isBusy = value;
        this.BusyChanged?.Invoke(this, EventArgs.Empty);
      }
    }

    private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
    {
      if (e.Mode == PowerModes.Resume)
      {
        _resumed = DateTime.Now;
      }
    }

    private void Work()
    {
      while (!_stopping)
      {
        Profile profile;

        profile = null;

        lock (_queue)
        {
          if (_queue.Count != 0)
          {
            profile = _queue[0];
            _queue.RemoveAt(0);
            // Created under the same lock as the dequeue, so CancelAll finds either the profile
            // still queued or this run's new token source.
            _current = new CancellationTokenSource();
          }
        }

        if (profile != null)
        {
          this.QueueChanged?.Invoke(this, EventArgs.Empty);
          this.SetBusy(true);
          this.RunProfile(profile);
          // Busy stays true while more profiles wait, so listeners see a single busy span across
          // back-to-back runs.
          this.SetBusy(this.QueueLength != 0);
        }
        else
        {
          // Schedules and availability are checked only when the queue is empty; the worker then
          // sleeps up to a second or until signalled.
          this.CheckProfiles();
          _signal.WaitOne(1000);
        }
      }
    }

    #endregion
  }
}
