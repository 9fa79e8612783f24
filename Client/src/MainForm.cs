/*
 * Main window of a profile-based copy application. It owns the loaded profile set, a background
 * profile scheduler and a drive detector, and keeps the list view, category tabs, status bar, tray
 * icon and taskbar button in step with them. Startup runs through OnFormInitialized: images,
 * commands, the scheduler, the profile file, then command-line options; the scheduler starts
 * disabled and is enabled after a delay. Scheduler handlers re-invoke themselves on the UI thread
 * before touching controls. Closing the window, exiting or ending the Windows session can be held
 * back so that shutdown profiles run first, and _shutDownRunning keeps that run from starting
 * twice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cyotek.ApplicationServices;
using Cyotek.ApplicationServices.Windows.Forms;
using Cyotek.Collections;
using Cyotek.CopyTools.ApplicationServices;
using Cyotek.CopyTools.Client.Properties;
using Cyotek.CopyTools.Commands;
using Cyotek.CopyTools.Editors;
using Cyotek.CopyTools.Editors.Design;
using Cyotek.ExceptionHandler;
using Cyotek.IO;
using Cyotek.Win32;
using Cyotek.Windows.Forms;
using Cyotek.Windows.Forms.IndirectUi;
using Icons = Cyotek.CopyTools.Editors.Icons;

namespace Cyotek.CopyTools.Client
{
  public sealed partial class MainForm : ApplicationForm, ICopyToolsApplication
  {
    #region Constants

    /// <summary>
    /// Keys into the form's Events handler list. Each event stores its delegates under its own
    /// object instance, so the key's identity matters, not its value.
    /// </summary>
    private static readonly object _isBusyChanged = new object();

    private static readonly object _isSuspendedChanged = new object();

    private static readonly object _profileRun = new object();

    private static readonly object _queueChanged = new object();

    private static readonly object _selectedProfileChanged = new object();

    private static readonly object _selectedProfileGroupChanged = new object();

    #endregion

    #region Fields

    private CategoriesTabStrip _categoriesTabStrip;

    private CommandToolStripContainer _commandToolStripContainer;

    private IContainer components;

    /// <summary>
    /// Raises DeviceAdded when a drive appears. It is created near the end of OnFormInitialized,
    /// and it is disposed and set to null once closing is not cancelled.
    /// </summary>
    private DriveDetector _driveDetector;

    private ImageList _largeImageList;

    private ProfileListView _listViewProfiles;

    /// <summary>
    /// One viewer window reused by ViewLog, which recreates it only when it is null or disposed.
    /// </summary>
    private LogViewerForm _logViewer;

    /// <summary>
    /// One-shot timer, created only when StartMinimized is set. It stops and disposes itself on its
    /// first tick.
    /// </summary>
    private System.Windows.Forms.Timer _minimizeTimer;

    /// <summary>
    /// Last percent written into the shutdown-block reason by ProfileScheduler_StatusChanged. It is
    /// reset to 0 by any update outside Copying mode, so the reason is re-registered only when the
    /// copying percent changes.
    /// </summary>
    private int _percent;

    /// <summary>
    /// Assign this through ICopyToolsApplication.ProfileScheduler so the event handlers are
    /// attached and detached with it.
    /// </summary>
    private ProfileScheduler _profileScheduler;

    /// <summary>
    /// Replace this only through the Profiles property, which rebinds events, services, the
    /// scheduler and the views.
    /// </summary>
    private ProfileSet _profiles;

    /// <summary>
    /// Starting until the delayed enable arrives, then Running or Suspended. It drives the
    /// run-state status button and the one-time run of startup profiles in OnIsSuspendedChanged.
    /// </summary>
    private ProfileRunState _schedulerStatus;

    private ProfileGroup _selectedProfileGroup;

    private SelectedProfileCollection _selectedProfiles;

    /// <summary>
    /// Non-null while the shutdown-profiles dialog exists. ShowShutDownDialog creates at most one.
    /// </summary>
    private RunShutdownProfilesDialog _shutDownDialog;

    /// <summary>
    /// Set once a run of shutdown profiles begins. After that, closing and session-end handling do
    /// not start another run, and the scheduler going idle ends the sequence by closing the dialog
    /// or the form.
    /// </summary>
    private bool _shutDownRunning;

    private ImageList _smallImageList;

    private Cyotek.Windows.Forms.SplitContainer _splitContainer;

    private ImageList _stateImageList;

    private NotifyIcon _systemTrayIcon;

    #endregion

    #region Constructors

    public MainForm()
    {
      this.InitializeComponent();
      // Must follow InitializeComponent, which is where the container is created.
      this.ToolStripContainer = this._commandToolStripContainer;
    }

    #endregion

    #region Events

    /// <summary>
    /// Occurs when the busy state of the application changes.
    /// </summary>
    public event EventHandler IsBusyChanged
    {
      // Raised by OnIsBusyChanged, after the title icon and command visibility have been
      // refreshed.
      add { this.Events.AddHandler(_isBusyChanged, value); }
      remove { this.Events.RemoveHandler(_isBusyChanged, value); }
    }

    /// <summary>
    /// Occurs when the suspend state of the application changes.
    /// </summary>
    public event EventHandler IsSuspendedChanged
    {
      // Raised by OnIsSuspendedChanged, which runs whenever the scheduler's Enabled value changes.
      add { this.Events.AddHandler(_isSuspendedChanged, value); }
      remove { this.Events.RemoveHandler(_isSuspendedChanged, value); }
    }

    /// <summary>
    /// Occurs when a profile starts running.
    /// </summary>
    public event EventHandler<ProfileEventArgs> ProfileRun
    {
      // Raised on the UI thread from ProfileScheduler_Run, after any failure balloon has been
      // shown.
      add { this.Events.AddHandler(_profileRun, value); }
      remove { this.Events.RemoveHandler(_profileRun, value); }
    }

    /// <summary>
    /// Occurs when the queue changes.
    /// </summary>
    public event EventHandler QueueChanged
    {
      // Raised by OnQueueChanged, after the stop commands' visibility has been updated.
      add { this.Events.AddHandler(_queueChanged, value); }
      remove { this.Events.RemoveHandler(_queueChanged, value); }
    }

    /// <summary>
    /// Occurs when the selected profile group changes.
    /// </summary>
    public event EventHandler SelectedProfileGroupChanged
    {
      add { this.Events.AddHandler(_selectedProfileGroupChanged, value); }
      remove { this.Events.RemoveHandler(_selectedProfileGroupChanged, value); }
    }

    /// <summary>
    /// Occurs when the selected profiles changes.
    /// </summary>
    public event EventHandler SelectedProfilesChanged
    {
      add { this.Events.AddHandler(_selectedProfileChanged, value); }
      remove { this.Events.RemoveHandler(_selectedProfileChanged, value); }
    }

    #endregion

    #region Interface

    /// <summary>
    /// The new profile starts in the selected group with subfolders included. It joins the set only
    /// when the editor returns OK; on any other result nothing is kept and null is returned.
    /// </summary>
    Profile ICopyToolsApplication.CreateProfile()
    {
      Profile result;

      // Brings the window back from the tray first, so the modal editor opens over a visible
      // owner.
      this.RestoreFromTray();

      result = new Profile
               {
                 Category = this._selectedProfileGroup,
                 IncludeSubFolders = true
               };

      using (ProfileEditorDialog dialog = new ProfileEditorDialog(result))
      {
        dialog.Text = Resources.CreateProfileDialogTitle;

        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          this._profiles.Profiles.Add(result);
        }
        else
        {
          result = null;
        }
      }

      return result;
    }

    /// <summary>
    /// The copy gets a fresh Id, no last-run time, the current group rather than the source's
    /// group, and a prefixed name: a source named "Backup" becomes CarbonCopyPrefix followed by
    /// "Backup". As in CreateProfile, it is added only on OK.
    /// </summary>
    Profile ICopyToolsApplication.DuplicateProfile(Profile profile)
    {
      Profile result;

      if (profile == null)
      {
        throw new ArgumentNullException(nameof(profile), Resources.ArgumentException_ContinueOperation);
      }

      this.RestoreFromTray();

      result = profile.Clone();
      result.Category = this._selectedProfileGroup;
      // A new identity, so the duplicate and its source are distinct profiles in the set.
      result.Id = Guid.NewGuid();
      result.LastRun = null;
      result.Name = Resources.CarbonCopyPrefix + result.Name;

      using (ProfileEditorDialog dialog = new ProfileEditorDialog(result))
      {
        dialog.Text = Resources.CreateProfileDialogTitle;

        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          this._profiles.Profiles.Add(result);
        }
        else
        {
          result = null;
        }
      }

      return result;
    }

    /// <summary>
    /// The profile itself, not a copy, is handed to the editor. Returns true only when the dialog
    /// closes with OK.
    /// </summary>
    bool ICopyToolsApplication.EditProfile(Profile profile)
    {
      bool result;

      if (profile == null)
      {
        throw new ArgumentNullException(nameof(profile), Resources.ArgumentException_ContinueOperation);
      }

      this.RestoreFromTray();

      using (ProfileEditorDialog dialog = new ProfileEditorDialog(profile))
      {
        dialog.Text = Resources.ModifyProfileDialogTitle;

        result = dialog.ShowDialog(this) == DialogResult.OK;
      }

      return result;
    }

    void ICopyToolsApplication.PreviewProfile(Profile profile)
    {
      // Can be called from a worker thread. In that case it calls itself again on the UI thread
      // through Invoke.
      if (this.InvokeRequired)
      {
        this.Invoke(new Action<Profile>(((ICopyToolsApplication)this).PreviewProfile), profile);
      }
      else
      {
        PreviewProfileForm dialog = new PreviewProfileForm(profile);

        dialog.Show(this); // do this as modeless, we'll dispose when closed
      }
    }

    /// <summary>
    /// Opens today's log, whose file name comes from a resource, inside Settings.LogPath.
    /// </summary>
    void ICopyToolsApplication.ViewLog()
    {
      ((ICopyToolsApplication)this).ViewLog(Path.Combine(this.Settings.LogPath, Resources.LogFileNameOfTheDay));
    }

    /// <summary>
    /// Keeps a single viewer. It creates the viewer when missing, reloads it when it was hidden or
    /// a different file is requested, and then either shows it or brings it to the front.
    /// </summary>
    void ICopyToolsApplication.ViewLog(string fileName)
    {
      if (this._logViewer == null || this._logViewer.IsDisposed || !this._logViewer.Visible)
      {
        bool idle;

        // The status bar only shows "creating" text while no copy is running, so copy progress
        // text is not overwritten.
        idle = !this._profileScheduler.IsBusy;

        if (idle)
        {
          this.Application.StatusText = Resources.CreatingLogViewerStatus;
        }

        if (this._logViewer == null || this._logViewer.IsDisposed)
        {
          this._logViewer = new LogViewerForm();
        }

        if (idle)
        {
          this.Application.StatusText = string.Empty;
        }
      }

      // A hidden viewer is reloaded even for the same file name, so reopening it shows current
      // content.
      if (!this._logViewer.Visible || !string.Equals(fileName, this._logViewer.FileName))
      {
        this._logViewer.FileName = fileName;
        this._logViewer.ReloadLog();
      }

      if (!this._logViewer.Visible)
      {
        this._logViewer.Show(this.Application.MainForm);
      }
      else
      {
        this._logViewer.SetForegroundWindow();
      }
    }

    bool ICopyToolsApplication.IsBusy => this.IsBusy;

    ProfileScheduler ICopyToolsApplication.ProfileScheduler
    {
      get { return this._profileScheduler; }
      // All seven handlers are detached from the old scheduler before being attached to the new
      // one, so a replaced scheduler no longer updates this form.
      set
      {
        if (this._profileScheduler != null)
        {
          this._profileScheduler.BusyChanged -= this.ProfileScheduler_IsBusyChanged;
          this._profileScheduler.Exception -= this._profileScheduler_Exception;
          this._profileScheduler.EnabledChanged -= this.ProfileScheduler_EnabledChanged;
          this._profileScheduler.QueueChanged -= this.ProfileScheduler_QueueChanged;
          this._profileScheduler.Run -= this.ProfileScheduler_Run;
          this._profileScheduler.StatusChanged -= this.ProfileScheduler_StatusChanged;
          this._profileScheduler.ProfileAvailabilityStateChanged -= this._profileScheduler_ProfileAvailabilityStateChanged;
        }

        this._profileScheduler = value;

        if (value != null)
        {
          this._profileScheduler.BusyChanged += this.ProfileScheduler_IsBusyChanged;
          this._profileScheduler.Exception += this._profileScheduler_Exception;
          this._profileScheduler.EnabledChanged += this.ProfileScheduler_EnabledChanged;
          this._profileScheduler.QueueChanged += this.ProfileScheduler_QueueChanged;
          this._profileScheduler.Run += this.ProfileScheduler_Run;
          this._profileScheduler.StatusChanged += this.ProfileScheduler_StatusChanged;
          this._profileScheduler.ProfileAvailabilityStateChanged += this._profileScheduler_ProfileAvailabilityStateChanged;
        }
      }
    }

    /// <summary>
    /// Only writes to the log and touches no controls, so it does not marshal to the UI thread.
    /// </summary>
    private void _profileScheduler_ProfileAvailabilityStateChanged(object sender, ProfileAvailabilityStateChange e)
    {
      SystemLog.RaiseLogEvent(string.Format(Resources.ProfileAvailabilityStateChangedMessageFormat, e.Profile.Name, e.State ? Resources.ProfileAvailabilityStateChangedMessageFormat_Available : Resources.ProfileAvailabilityStateChangedMessageFormat_NotAvailable));
    }

    ProfileSet ICopyToolsApplication.ProfileSet
    {
      get { return this._profiles; }
      // Routed through Profiles so that the new set is fully rebound.
      set { this.Profiles = value; }
    }

    ProfileGroup ICopyToolsApplication.SelectedProfileGroup
    {
      get { return this._selectedProfileGroup; }
      // Raises the change event even when the same group is assigned, and that event clears the
      // selection.
      set
      {
        this._selectedProfileGroup = value;

        this.OnSelectedProfileGroupChanged(EventArgs.Empty);
      }
    }

    SelectedProfileCollection ICopyToolsApplication.SelectedProfiles
    {
      get { return this._selectedProfiles; }
      // Moves the CollectionChanged subscription to the new collection, so selection changes
      // surface as SelectedProfilesChanged.
      set
      {
        if (this._selectedProfiles != null)
        {
          this._selectedProfiles.CollectionChanged -= this._selectedProfiles_CollectionChanged;
        }

        this._selectedProfiles = value;

        if (this._selectedProfiles != null)
        {
          this._selectedProfiles.CollectionChanged += this._selectedProfiles_CollectionChanged;
        }
      }
    }

    #endregion

    #region Properties

    public Cyotek.Windows.Forms.ListView JobsListView => this._listViewProfiles;

    /// <summary>
    /// False when no scheduler is assigned.
    /// </summary>
    private bool IsBusy => this._profileScheduler != null && this._profileScheduler.IsBusy;

    private ProfileSet Profiles
    {
      get { return this._profiles; }
      // The order matters. The selection and group are cleared and the old set is unbound (which
      // stops a running scheduler) before the new set is wired to events, the scheduler, the
      // document, the service registry and both views. This needs _selectedProfiles and
      // _profileScheduler to exist already, so LoadScheduler and LoadView's selection setup must
      // run before any set is assigned.
      set
      {
        this._selectedProfiles.Clear();
        this._selectedProfileGroup = null;

        this.UnbindProfileSet();

        this._profiles = value;
        this._profiles.GroupsCleared += this._profiles_GroupsCleared;
        this._profiles.GroupRemoved += this._profiles_GroupRemoved;
        this._profiles.Profiles.CollectionChanged += this._profiles_CollectionChanged;
        this._profiles.ProfileChanged += this._profiles_ProfileChanged;
        this._profiles.AutoSave = true;
        this._profileScheduler.ProfileSet = this._profiles;
        this.Document = this._profiles;
        ServiceManager.Current.AddService(this._profiles);
        this._listViewProfiles.Bind(this._profiles);
        this._categoriesTabStrip.Bind(this._profiles);
        // A null argument skips the selection update and only refreshes the profile-count label.
        this._profiles_CollectionChanged(null, null);
      }
    }

    /// <summary>
    /// Assumes the base settings object is a CopyToolsAppSettings; any other type fails the cast.
    /// </summary>
    private new CopyToolsAppSettings Settings => (CopyToolsAppSettings)base.Settings;

    #endregion

    #region Methods

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this._driveDetector != null)
        {
          this._driveDetector.Dispose();
        }

        if (this._profileScheduler != null)
        {
          this._profileScheduler.Dispose();
        }

        if (this.components != null)
        {
          this.components.Dispose();
        }

        // The log viewer is a separate modeless form that is not in components, so it is closed
        // and disposed here.
        if (this._logViewer != null)
        {
          this._logViewer.Close();
          this._logViewer.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    protected override bool NewFileCore()
    {
      // Assigned through Profiles before FileName is set, so the new empty set is bound before it
      // gets its default path.
      this.Profiles = new ProfileSet();
      this._profiles.FileName = ProfileSet.DefaultFileName;
      this._profiles.AutoSave = true;
      return true;
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // The window only goes to the tray when the user closes it, no shutdown run is active, the
      // setting does not ask for exit, and the application is not already exiting. Every other
      // case is treated as a real exit.
      if (e.CloseReason == CloseReason.UserClosing && !this._shutDownRunning && !this.Settings.ExitIfApplicationWindowClosed && !ServiceManager.Current.IsApplicationExiting)
      {
        e.Cancel = true;
        this.CollapseToTray();
      }
      else
      {
        // confirm exit
        if (this.IsBusy && MessageWindow.Show(Resources.ApplicationExitConfirmationMessage, Resources.ApplicationExitConfirmationTitle, this.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        {
          e.Cancel = true;
        }
        else
        {
          // Settings are saved once the exit is confirmed, or straight away when nothing is busy.
          this.SaveApplicationSettings();
        }

        if (!e.Cancel)
        {
          // On a first exit with shutdown profiles present, the close is cancelled and the dialog
          // is shown. When the scheduler later goes idle, ProfileScheduler_IsBusyChanged closes
          // the dialog if one exists, or otherwise this form. On that next pass _shutDownRunning
          // is set, so this branch is skipped.
          if (!this._shutDownRunning && this.Settings.RunShutdownProfilesOnExit && this._profiles.GetShutdownProfiles().Any())
          {
            e.Cancel = true; // cancel closing, run it like Windows shutdown
            this._shutDownRunning = true;
            this.ShowShutDownDialog(ExitMode.Exit);
          }
        }

        if (!e.Cancel)
        {
          // Disposing the detector before hiding means no further drive events queue profiles
          // during exit.
          if (this._driveDetector != null)
          {
            this._driveDetector.Dispose();
            this._driveDetector = null;
          }

          if (this._profileScheduler != null)
          {
            if (this._profileScheduler.IsRunning)
            {
              this._profileScheduler.Stop();
            }
          }

          this.Hide();
        }
      }

      base.OnFormClosing(e);
    }

    protected override void OnFormInitialized(EventArgs eventArgs)
    {
      // The scheduler is loaded before the view because assigning Profiles hands the set to the
      // scheduler. Command-line options come last because they read and set scheduler state.
      this.LoadImages();
      this.LoadCommands();
      this.LoadScheduler();
      this.LoadView();
      this.LoadCustomArguments();

      if (this.Settings.StartMinimized)
      {
        this._minimizeTimer = new System.Windows.Forms.Timer();
        this._minimizeTimer.Tick += (sender, e) =>
                                    {
                                      this._minimizeTimer.Stop();
                                      this._minimizeTimer.Dispose();
                                      this.CollapseToTray();
                                    };
        // A 1 ms tick defers collapsing to the tray until the message loop runs, which happens
        // after this method and the base initialization have finished.
        this._minimizeTimer.Interval = 1;
        this._minimizeTimer.Start();
      }

      this.UpdateTitleBarStatus();
      this.LoadDriveDetector();

      base.OnFormInitialized(eventArgs);
    }

    protected override void OnOptionDialogInitializing(OptionDialogInitializationEventArgs e)
    {
      // Only for the named options dialog: it registers the setting pages as a service and adds
      // the global filters page.
      if (e.Name == Resources.OptionDialogName)
      {
        ServiceManager.Current.AddService<UiSettingGroupPageCollection>(SettingsPageFactory.BuildSettingPages());

        e.Categories.Add(typeof(GlobalFiltersSettingsEditor), Resources.FiltersOptionPageName, Resources.FiltersOptionPageDescription);
      }

      base.OnOptionDialogInitializing(e);
    }

    protected override void OnRestoredFromTray(EventArgs e)
    {
      base.OnRestoredFromTray(e);

      // Refreshes the tray icon and the taskbar overlay once the window is visible again.
      this.UpdateTitleBarStatus();
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);

      // give focus to profile list
      if (this._listViewProfiles.CanFocus)
      {
        this._listViewProfiles.Focus();
      }
    }

    protected override OpenFileResult OpenFileCore(string fileName)
    {
      OpenFileResult result;

      // Files that are not profile projects are rejected with InvalidDataException.
      if (!ProfileSet.IsProject(fileName))
      {
        throw new InvalidDataException(Resources.InvalidStructuredDataException);
      }
      else
      {
        ProfileSet profiles;

        profiles = new ProfileSet();

        // The set is swapped in only after Load and the upgrade succeed, so if loading throws, the
        // current set stays bound.
        profiles.Load(fileName);
        this.PreProcessProfileSet(profiles);
        this.Profiles = profiles;
        result = OpenFileResult.Success;
      }

      return result;
    }

    protected override bool SaveFileCore(string fileName)
    {
      this._profiles.Save(fileName);

      return true;
    }

    /// <summary>
    /// Handles session end. A non-critical query is vetoed when the scheduler is running, shutdown
    /// profiles exist and no shutdown run has started. The veto returns 0 and skips base handling.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
      bool cancel;

      cancel = false;

      if (m.Msg == NativeConstants.WM_QUERYENDSESSION)
      {
        NativeConstants.ENDSESSION endSession;

        // LParam carries ENDSESSION flags. Reading it as Int64 and casting unchecked gives the low
        // 32 bits on both 32-bit and 64-bit processes without an overflow exception.
        endSession = (NativeConstants.ENDSESSION)unchecked((int)m.LParam.ToInt64());

        if (!endSession.HasFlag(NativeConstants.ENDSESSION.CRITICAL) && !this._shutDownRunning && this._profileScheduler != null && this._profileScheduler.IsRunning && this._profiles != null && this._profiles.GetShutdownProfiles().Any())
        {
          cancel = true;

          // cancel the windows shutdown
          m.Result = new IntPtr(0);

          this._shutDownRunning = true;

          if (this.IsMinimizedToTray)
          {
            this.RestoreFromTray();
          }

          // On Vista or later, a block reason is registered and the shutdown profiles run
          // directly. Older systems get the dialog, in log-off or shutdown mode depending on the
          // flags.
          if (OS.IsVistaOrGreater)
          {
            Win32Interop.RegisterBlockShutdown(this.Handle, Resources.ShutdownBlockedTitle);
            this._profileScheduler.RunShutDownProfiles();
          }
          else
          {
            this.ShowShutDownDialog(endSession.HasFlag(NativeConstants.ENDSESSION.LOGOFF) ? ExitMode.LogOff : ExitMode.Shutdown);
          }
        }
      }

      // Base handling is skipped after a veto so it cannot replace the zero result.
      if (!cancel)
      {
        base.WndProc(ref m);
      }
    }

    private void _driveDetector_DeviceAdded(object sender, DriveDetectorEventArgs e)
    {
      SystemLog.RaiseLogEvent(Resources.DriveAddedMessage + e.Drive);

      // Only while the scheduler is enabled. It queues each profile that may run automatically,
      // whose source supports drive detection, and which has a destination location starting with
      // the new drive. For example, if e.Drive is "E:\" then a destination "e:\backup" matches,
      // because the comparison ignores case.
      if (this._profileScheduler.Enabled)
      {
        foreach (Profile profile in this._profiles)
        {
          if (this._profiles.CanAutomaticallyRun(profile) && (profile.Source.Definition.Options & LocationProviderOptions.DriveDetection) != 0 && profile.Destination != null && profile.Destination.Locations.Any(location => location.StartsWith(e.Drive, StringComparison.InvariantCultureIgnoreCase)))
          {
            this._profileScheduler.Enqueue(profile, QueueReason.DeviceAdded);
          }
        }
      }
    }

    private void _listViewProfiles_ActivateItem(object sender, EventArgs e)
    {
      // Activating a list item (double-click or Enter) runs the edit command as if its button had
      // been pressed.
      this.CommandManager[typeof(EditProfileCommand)].Execute(CommandSource.Button);
    }

    private void _listViewProfiles_ViewChanged(object sender, EventArgs e)
    {
      // Stores the view as an int. LoadCommands reads it back at the next start.
      Settings.ViewMode = (int)this._listViewProfiles.View;
    }

    private void _systemTrayIcon_BalloonTipClicked(object sender, EventArgs e)
    {
      // Clicking the failure balloon opens the log viewer.
      this.CommandManager[typeof(ViewLogCommand)].Execute(CommandSource.Button);
    }

    private void OnIsBusyChanged(EventArgs e)
    {
      this.UpdateTitleBarStatus();
      this.UpdateCommands();

      EventHandler handler = (EventHandler)this.Events[_isBusyChanged];

      if (handler != null)
      {
        handler(this, e);
      }
    }

    private void OnIsSuspendedChanged(EventArgs e)
    {
      // Startup profiles run only on the first Enabled change after a delayed start, because
      // _schedulerStatus leaves Starting immediately afterwards. For example, NoAutoStart sets
      // Suspended, so they are never run this way.
      if (this._schedulerStatus == ProfileRunState.Starting && this._profileScheduler.IsRunning)
      {
        this._profileScheduler.RunStartupProfiles();
      }

      this._schedulerStatus = this._profileScheduler.Enabled ? ProfileRunState.Running : ProfileRunState.Suspended;

      this.UpdateStatusBar();
      this.UpdateTitleBarStatus();
      this.UpdateStatusText(null);

      EventHandler handler = (EventHandler)this.Events[_isSuspendedChanged];

      if (handler != null)
      {
        handler(this, e);
      }
    }

    private void OnProfileRun(ProfileEventArgs e)
    {
      EventHandler<ProfileEventArgs> handler = (EventHandler<ProfileEventArgs>)this.Events[_profileRun];

      if (handler != null)
      {
        handler(this, e);
      }
    }

    private void OnQueueChanged(EventArgs e)
    {
      this.UpdateCommands();

      EventHandler handler = (EventHandler)this.Events[_queueChanged];

      if (handler != null)
      {
        handler(this, e);
      }
    }

    private void OnSelectedProfileGroupChanged(EventArgs e)
    {
      // The selection is cleared before listeners are called, so they see an empty selection for
      // the new group.
      this._selectedProfiles.Clear();

      EventHandler handler = (EventHandler)this.Events[_selectedProfileGroupChanged];

      if (handler != null)
      {
        handler(this, e);
      }
    }

    private void OnSelectedProfilesChanged(EventArgs e)
    {
      EventHandler handler = (EventHandler)this.Events[_selectedProfileChanged];

      if (handler != null)
      {
        handler(this, e);
      }
    }

    private void PreProcessProfileSet(ProfileSet profiles)
    {
      bool preprocess;

      preprocess = profiles.FileVersion == new Version(1, 0, 0, 0);

      // When multithreaded scanning is enabled, each profile missing MultiThreadedDirectory gains
      // it, and the file is then saved, even if no flag changed.
      if (preprocess && this.Settings.UseMultipleThreadsForScanning)
      {
        // Updates stay locked until the returned object is disposed. The finally block releases
        // the lock even if the loop throws.
        IDeferredObservable deferred = profiles.LockUpdates();

        try
        {
          foreach (Profile item in profiles)
          {
            if ((item.CopyFlags & CopyFlags.MultiThreadedDirectory) == 0)
            {
              item.CopyFlags = item.CopyFlags | CopyFlags.MultiThreadedDirectory;
            }
          }
        }
        finally
        {
          deferred?.Dispose();
        }

        profiles.Save();
      }
    }

    private void _profiles_CollectionChanged(object sender, ObservableCollectionChangedEventArgs<Profile> e)
    {
      // Keeps the selection consistent with the set: a removed profile is deselected and a cleared
      // set clears the selection.
      if (e != null)
      {
        switch (e.ChangeType)
        {
          case ChangeType.Removed:
            if (this._selectedProfiles.Contains(e.Item))
            {
              this._selectedProfiles.Remove(e.Item);
            }
            break;
          case ChangeType.Cleared:
            this._selectedProfiles.Clear();
            break;
        }
      }

      // One profile gets no plural suffix; zero or several profiles get the suffix.
      this.StatusStrip.Items[Resources.ProfileCountStatusLabelName].Text = string.Format(Resources.ProfileCountStatusFormat, this._profiles.Profiles.Count, this._profiles.Profiles.Count == 1 ? string.Empty : Resources.ProfileCountPluralSuffix);
    }

    private void _profiles_GroupRemoved(object sender, ProfileGroupEventArgs e)
    {
      // Removing the selected group deselects it. The setter then also clears the profile
      // selection.
      if (e.ProfileGroup == ((ICopyToolsApplication)this).SelectedProfileGroup)
      {
        ((ICopyToolsApplication)this).SelectedProfileGroup = null;
      }
    }

    private void _profiles_GroupsCleared(object sender, EventArgs e)
    {
      ((ICopyToolsApplication)this).SelectedProfileGroup = null;
    }

    private void ProfileScheduler_IsBusyChanged(object sender, EventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new Action<object, EventArgs>(this.ProfileScheduler_IsBusyChanged), sender, e);
      }
      else
      {
        this.UpdateStatusBar();
        this.OnIsBusyChanged(EventArgs.Empty);

        // Going idle while a shutdown run is active ends that run by closing the dialog, or the
        // form when there is no dialog.
        if (!this.IsBusy && this._shutDownRunning)
        {
          if (this._shutDownDialog != null)
          {
            this._shutDownDialog.Close();
          }
          else
          {
            this.Close();
          }
        }
      }
    }

    private void ProfileScheduler_EnabledChanged(object sender, EventArgs e)
    {
      this.OnIsSuspendedChanged(EventArgs.Empty);
    }

    private void ProfileScheduler_QueueChanged(object sender, EventArgs e)
    {
      this.OnQueueChanged(EventArgs.Empty);
    }

    private void _profiles_ProfileChanged(object sender, ProfilePropertyChangedEventArgs e)
    {
      // Only Status changes, or whole-object changes reported with an empty property name, refresh
      // the tray and overlay icons.
      if (string.Equals(e.PropertyName, nameof(Profile.Status), StringComparison.Ordinal) || string.IsNullOrEmpty(e.PropertyName))
      {
        this.UpdateTitleBarStatus();
      }
    }

    private void ProfileScheduler_Run(object sender, ProfileEventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new Action<object, ProfileEventArgs>(this.ProfileScheduler_Run), sender, e);
        return;
      }

      this.UpdateTitleBarStatus();

      // A balloon is shown only for runs that ended with errors or failed. Clicking it opens the
      // log.
      if (e.Profile.Status == ProfileStatus.CompletedWithErrors || e.Profile.Status == ProfileStatus.Failed)
      {
        this._systemTrayIcon.ShowBalloonTip(300000, Resources.ProfileFailedBalloonTitle, string.Format(Resources.ProfileFailedBalloonMessageFormat, e.Profile.Name), ToolTipIcon.Error);
      }

      this.OnProfileRun(e);
    }

    private void _profileScheduler_Exception(object sender, ProfileExceptionEventArgs e)
    {
      // Marked as handled first, on the calling thread, before any marshalling to the UI thread.
      e.ExceptionHandled = true;

      if (this.InvokeRequired)
      {
        this.Invoke(new Action<object, ProfileExceptionEventArgs>(this._profileScheduler_Exception), sender, e);
        return;
      }

      // CopyToolsException instances are not shown to the user here; any other exception opens the
      // error dialog naming the profile.
      if (!(e.Exception is CopyToolsException))
      {
        ExceptionManager.ProcessUserException(e.Exception, Resources.SchedulerExceptionDialogTitle, string.Format(Resources.SchedulerExceptionDialogMessageFormat, e.Profile.Name));
      }
    }

    private void ProfileScheduler_StatusChanged(object sender, ProfileStatusEventArgs e)
    {
      // Ignored while the application exits. Updates are only applied while the scheduler is busy.
      if (!ServiceManager.Current.IsApplicationExiting)
      {
        if (this.InvokeRequired)
        {
          this.Invoke(new Action<object, ProfileStatusEventArgs>(this.ProfileScheduler_StatusChanged), sender, e);
        }
        else if (this._profileScheduler.IsBusy)
        {
          string statusText;
          string titleBarText;

          // The taskbar shows indeterminate progress while counting or when the percent is outside
          // 0 to 100; otherwise it shows the percent out of 100.
          if (!e.Percent.Between(0, 100) || e.UpdateMode == StatusUpdateMode.Counting)
          {
            WindowsTaskbar.SetProgressState(this.Handle, ProgressBarState.Indeterminate);
          }
          else
          {
            WindowsTaskbar.SetProgressState(this.Handle, ProgressBarState.Normal);
            WindowsTaskbar.SetProgressValue(this.Handle, e.Percent, 100);
          }

          if (this.Settings.ShowCopyProgress)
          {
            ((IProgressBarCommand)this.CommandManager[CustomCommands.Progress]).Value = e.Percent;
          }

          if (this._shutDownDialog != null)
          {
            this._shutDownDialog.Percent = e.Percent;
          }

          titleBarText = string.Empty;

          // Any update outside Copying resets _percent, so the next copying update registers its
          // title text again.
          if (e.UpdateMode != StatusUpdateMode.Copying)
          {
            _percent = 0;
          }

          switch (e.UpdateMode)
          {
            case StatusUpdateMode.Counting:
              statusText = Resources.StatusTextFormat_Counting;
              titleBarText = Resources.TitleBarTextFormat_Counting;
              break;
            case StatusUpdateMode.Processing:
              statusText = Resources.StatusTextFormat_Processing;
              titleBarText = Resources.TitleBarTextFormat_Processing;
              break;
            case StatusUpdateMode.Copying:

              // With file names shown, the friendly operation text becomes the format string, so
              // its braces are doubled to survive string.Format. For example, "{a}.txt" becomes
              // "{{a}}.txt" and formats back to "{a}.txt".
              statusText = !this.Settings.ShowCopyProgress || !this.Settings.ShowCopyFileNames ? Resources.StatusTextFormat_Processing : e.Operation.ToFriendlyString().Replace(Resources.TitleBarTextFormat_FriendlyStatus_Copied, Resources.TitleBarTextFormat_FriendlyStatusChars_Copied).Replace(Resources.TitleBarTextFormat_FriendlyStatus_Moved, Resources.TitleBarTextFormat_FriendlyStatusChars_Moved).Replace("{", "{{").Replace("}", "}}");
              titleBarText = Resources.TitleBarTextFormat_Copying;

              break;
            default:
              WindowsTaskbar.SetProgressState(this.Handle, ProgressBarState.NoProgress);
              statusText = string.Empty;
              break;
          }

          // The tray tooltip and window title are updated on every status change, whether or not
          // the status text changed.
          this.UpdateStatusText(e);

          statusText = string.Format(statusText, e.Profile.Name);

          // The title text is formatted with the profile name and percent, and registered as the
          // shutdown-block reason only when the percent differs from the last one.
          if (!string.IsNullOrEmpty(titleBarText) && e.Percent != _percent)
          {
            _percent = e.Percent;
            titleBarText = string.Format(titleBarText, e.Profile.Name, e.Percent);
            Win32Interop.RegisterBlockShutdown(this.Handle, titleBarText);
          }

          // Assigned only when the text changed, which avoids redundant updates to the status bar
          // and the dialog.
          if (this.StatusText != statusText)
          {
            this.StatusText = statusText;

            this.UseWaitCursor = false;

            if (this._shutDownDialog != null)
            {
              this._shutDownDialog.StatusText = statusText;
            }
          }
        }
      }
    }

    private void _selectedProfiles_CollectionChanged(object sender, ObservableCollectionChangedEventArgs<Profile> e)
    {
      this.OnSelectedProfilesChanged(e);
    }

    private void ShowShutDownDialog(ExitMode exitMode)
    {
      // At most one dialog exists; later calls are ignored while it is open.
      if (this._shutDownDialog == null)
      {
        this._shutDownDialog = new RunShutdownProfilesDialog(exitMode);
        this._shutDownDialog.Show(this);
      }
    }

    private void _systemTrayIcon_DoubleClick(object sender, MouseEventArgs e)
    {
      // Double-clicking the tray icon toggles between restoring the window and hiding it in the
      // tray.
      if (this.IsMinimizedToTray)
      {
        this.RestoreFromTray();
      }
      else
      {
        this.CollapseToTray();
      }
    }

    private void UnbindProfileSet()
    {
      // Does nothing when no set is bound. Otherwise it stops a running scheduler, detaches the
      // four handlers added by Profiles and removes the set from the service registry.
      if (this._profiles != null)
      {
        if (this._profileScheduler.IsRunning)
        {
          this._profileScheduler.Stop();
        }

        this._profiles.GroupsCleared -= this._profiles_GroupsCleared;
        this._profiles.GroupRemoved -= this._profiles_GroupRemoved;
        this._profiles.Profiles.CollectionChanged -= this._profiles_CollectionChanged;
        this._profiles.ProfileChanged -= this._profiles_ProfileChanged;
        ServiceManager.Current.RemoveService<ProfileSet>();
      }
    }

    private void UpdateCommands()
    {
      bool busy;

      // Progress is visible only when busy and enabled in settings. Stop-all appears only when
      // more profiles are queued behind the current one.
      busy = this.IsBusy;
      ((IAction)this.CommandManager[CustomCommands.Progress]).Visible = busy && this.Settings.ShowCopyProgress;
      ((IAction)this.CommandManager[typeof(StopCopyCommand)]).Visible = busy;
      ((IAction)this.CommandManager[typeof(StopAllCopiesCommand)]).Visible = busy && this._profileScheduler.QueueLength > 0;

      // Processes pending window messages before returning, so the toolbar changes are drawn
      // straight away.
      System.Windows.Forms.Application.DoEvents();
    }

    private void UpdateStatusBar()
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new MethodInvoker(this.UpdateStatusBar));
      }
      else
      {
        Image activityImage;
        Image schedulerImage;
        IToolbarButtonCollection buttons;
        IUserInterfaceElement runStateButton;

        // While busy, Windows is given a reason to block shutdown; when idle, the block is
        // removed. The scheduler image shows ready or waiting depending on Enabled.
        if (this.IsBusy)
        {
          Win32Interop.RegisterBlockShutdown(this.Handle, Resources.CopyInProgressShutdownReason);

          activityImage = Icons.StatusBusy;
          schedulerImage = Icons.StatusInactive;
        }
        else
        {
          Win32Interop.UnregisterBlockShutdown(this.Handle);

          activityImage = Icons.StatusInactive;
          schedulerImage = this._profileScheduler.Enabled ? Icons.StatusReady : Icons.StatusWaiting;
        }

        buttons = this.StatusBar.Buttons;

        ((IUserInterfaceElement)buttons[Resources.ActivityStatusButtonName]).Image = activityImage;
        ((IUserInterfaceElement)buttons[Resources.SchedulerStatusButtonName]).Image = schedulerImage;

        runStateButton = (IUserInterfaceElement)buttons[Resources.RunStateStatusButtonName];

        // The run-state button is visible only for Suspended or Starting and is hidden once
        // Running.
        switch (this._schedulerStatus)
        {
          case ProfileRunState.Suspended:
            runStateButton.Text = Resources.StatusText_Suspended;
            runStateButton.Visible = true;
            break;
          case ProfileRunState.Starting:
            runStateButton.Text = Resources.StatusText_Starting;
            runStateButton.Visible = true;
            break;
          default:
            runStateButton.Visible = false;
            break;
        }
      }
    }

    private void UpdateStatusText(ProfileStatusEventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new Action<ProfileStatusEventArgs>(this.UpdateStatusText), e);
      }
      else
      {
        StringBuilder text;

        text = new StringBuilder();
        text.Append(this.Application.ProductName);

        // A null event, or one in Completed or Idle mode, leaves only the product name and clears
        // the document text.
        if (e != null && e.UpdateMode != StatusUpdateMode.Completed && e.UpdateMode != StatusUpdateMode.Idle)
        {
          text.Append(Environment.NewLine);
          text.Append(e.Profile.Name);
          text.Append(Environment.NewLine);

          // A percent outside 0 to 100 shows the generic working text instead of a number.
          if (e.Percent < 0 || e.Percent > 100)
          {
            text.Append(Resources.TrayTextWorking);
          }
          else
          {
            text.AppendFormat(Resources.TrayTextPercentFormat, e.Percent);
          }

          if (this.Settings.ShowCopyProgressInWindowTitle)
          {
            StringBuilder title;

            // Acquire and ToStringAndRelease must be used as a pair so the cached builder is
            // returned.
            title = StringBuilderCache.Acquire(16);

            // Progress in the title puts the percent before the name, except while counting. For
            // example, 42 and "Docs" give "42", the separator, then "Docs".
            if (e.UpdateMode != StatusUpdateMode.Counting && e.UpdateMode != StatusUpdateMode.Completed)
            {
              title.Append(e.Percent);
              title.Append(Resources.TitlePercentSeparator);
            }

            title.Append(e.Profile.Name);

            this.DocumentText = StringBuilderCache.ToStringAndRelease(title);
          }
        }
        else
        {
          this.DocumentText = string.Empty;
        }

        if (!this._profileScheduler.Enabled)
        {
          text.Append(Resources.TrayTextSuspended);
        }

        // NotifyIcon text is limited to 63 characters and longer text throws, so the tooltip is
        // cut to fit.
        this._systemTrayIcon.Text = text.ToString().Truncate(63);
      }
    }

    private void UpdateTitleBarStatus()
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new Action(this.UpdateTitleBarStatus));
      }
      else
      {
        Icon icon;
        Icon overlay;
        string description;

        // Priority is busy, then suspended, then any profile with errors, then the normal icon.
        // This reads _profiles, so a set must be bound whenever the scheduler is idle and enabled.
        if (this.IsBusy)
        {
          icon = Icons.CopyingTrayIcon;
          overlay = Icons.OverlayBusyIcon;
          description = Resources.BusyOverlayDescription;
        }
        else if (!this._profileScheduler.Enabled)
        {
          icon = Icons.SuspendedTrayIcon;
          overlay = Icons.OverlaySuspendedIcon;
          description = Resources.SuspendedOverlayDescription;
        }
        else if (this._profiles.Any(profile => profile.CompletedWithErrors))
        {
          icon = Icons.ErrorsTrayIcon;
          overlay = Icons.OverlayFailedIcon;
          description = Resources.ErrorsOverlayDescription;
        }
        else
        {
          icon = Icons.TrayIcon;
          overlay = null;
          description = null;
        }

        this._systemTrayIcon.Icon = icon;

        // Windows 7 and later show the state as a taskbar overlay; earlier systems change the
        // window icon instead.
        if (OS.IsWindows7OrGreater)
        {
          WindowsTaskbar.SetOverlayIcon(this.Handle, overlay != null ? overlay.Handle : IntPtr.Zero, description);
        }
        else
        {
          this.Icon = icon;
        }
      }
    }

    private void LoadCommands()
    {
      this._systemTrayIcon.ContextMenuStrip = (ContextMenuStrip)ContextMenus["TrayIconMenu"];
      this._listViewProfiles.ContextMenuStrip = (ContextMenuStrip)ContextMenus[Resources.ProfilesContextMenuName];
      // The saved view is restored before the default columns are added.
      this._listViewProfiles.View = (View)this.Settings.ViewMode;
      this._listViewProfiles.AddDefaultColumns();
      this._categoriesTabStrip.ContextMenuStrip = (ContextMenuStrip)ContextMenus[Resources.CategoriesContextMenuName];
    }

    private void LoadDriveDetector()
    {
      this._driveDetector = new DriveDetector();
      this._driveDetector.DeviceAdded += this._driveDetector_DeviceAdded;
    }

    private void LoadImages()
    {
      // The list image sizes come from the profile image cache. State images are added under
      // string keys.
      this._smallImageList.ImageSize = ProfileImageCache.GetMaximumSize(ImageSize.Small);
      this._largeImageList.ImageSize = ProfileImageCache.GetMaximumSize(ImageSize.Large);
      this._stateImageList.Images.Add("Queued", Icons.ProfileStatusQueued);
      this._stateImageList.Images.Add("InProgress", Icons.ProfileStatusInProgress);
      this._stateImageList.Images.Add("Completed", Icons.ProfileStatusCompleted);
      this._stateImageList.Images.Add("Failed", Icons.ProfileStatusFailed);
      this._stateImageList.Images.Add("Cancelled", Icons.ProfileStatusCancelled);
      this._stateImageList.Images.Add("Warning", Icons.ProfileStatusWarning);
    }

    private void LoadScheduler()
    {
      ProfileScheduler scheduler;

      scheduler = new ProfileScheduler(this.Settings);

      // The scheduler is started while Enabled is false. LoadCustomArguments later decides whether
      // and when Enabled becomes true.
      scheduler.Enabled = false;
      scheduler.Start();
      ((ICopyToolsApplication)this).ProfileScheduler = scheduler;
    }

    private void LoadView()
    {
      string file;

      ((ICopyToolsApplication)this).SelectedProfiles = new SelectedProfileCollection();

      file = ProfileSet.DefaultFileName;

      if (File.Exists(file))
      {
        this.OpenFile(file);

        // If opening the file did not produce a set, a new empty one is created instead.
        if (this._profiles == null)
        {
          this.NewFile();
        }
      }
      else
      {
        string path;

        path = Path.GetDirectoryName(file);

        // GetDirectoryName returns null for a root path, so the folder is created only when there
        // is a real, missing directory.
        if (path != null && (!Directory.Exists(path)))
        {
          Directory.CreateDirectory(path);
        }

        this.NewFile();
      }
    }

    private void LoadCustomArguments()
    {
      if (((IValueReader)this.CommandLine).GetBoolean(CommandLineArguments.NoAutoStart))
      {
        // NoAutoStart leaves the scheduler disabled and skips the delayed enable.
        this._schedulerStatus = ProfileRunState.Suspended;
      }
      else
      {
        this._schedulerStatus = ProfileRunState.Starting;

        // The delay sleeps on a pool thread so the UI stays responsive. The continuation is
        // marshalled back to the UI context because EnableScheduler sets Enabled, which raises UI
        // updates.
        Task.Factory.StartNew(new Action(this.DelayStart)).ContinueWith(new Action<Task>(this.EnableScheduler), TaskScheduler.FromCurrentSynchronizationContext());
      }

      this.UpdateStatusBar();
    }

    private void DelayStart()
    {
      // StartupDelay is in seconds, so a value of 30 blocks this pool thread for 30000 ms.
      Thread.Sleep(this.Settings.StartupDelay * 1000);
    }

    private void EnableScheduler(Task task)
    {
      // Skipped when no set is bound or a copy is already running; in that case the status stays
      // Starting. Otherwise Enabled is set true unless StartSchedulerPaused is given. The
      // resulting EnabledChanged runs the startup profiles through OnIsSuspendedChanged.
      if (this._profiles != null && !this._profileScheduler.IsBusy)
      {
        this._profileScheduler.Enabled = !((IValueReader)ServiceManager.Current.CommandLine).GetBoolean(CommandLineArguments.StartSchedulerPaused);
      }
    }

    /// <summary>
    /// Lays out the window: a tool strip container holding a split container whose first panel
    /// holds the category tabs above the profile list, with the second panel collapsed. The image
    /// lists and tray icon are added to components, so they are disposed with it, and the tray icon
    /// is visible from the start.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
      this._commandToolStripContainer = new CommandToolStripContainer();
      this._splitContainer = new Cyotek.Windows.Forms.SplitContainer();
      this._listViewProfiles = new ProfileListView();
      this._largeImageList = new ImageList(this.components);
      this._smallImageList = new ImageList(this.components);
      this._stateImageList = new ImageList(this.components);
      this._categoriesTabStrip = new CategoriesTabStrip();
      this._systemTrayIcon = new NotifyIcon(this.components);
      this._commandToolStripContainer.ContentPanel.SuspendLayout();
      this._commandToolStripContainer.SuspendLayout();
      ((ISupportInitialize)this._splitContainer).BeginInit();
      this._splitContainer.Panel1.SuspendLayout();
      this._splitContainer.SuspendLayout();
      this.SuspendLayout();
      //
      // _commandToolStripContainer
      //
      this._commandToolStripContainer.ContentPanel.Controls.Add(this._splitContainer);
      this._commandToolStripContainer.ContentPanel.Size = new Size(520, 207);
      this._commandToolStripContainer.Dock = DockStyle.Fill;
      this._commandToolStripContainer.Location = new Point(0, 24);
      this._commandToolStripContainer.Name = "_commandToolStripContainer";
      this._commandToolStripContainer.Size = new Size(520, 232);
      this._commandToolStripContainer.TabIndex = 9;
      this._commandToolStripContainer.Text = "_commandToolStripContainer";
      //
      // _splitContainer
      //
      this._splitContainer.Dock = DockStyle.Fill;
      this._splitContainer.Location = new Point(0, 0);
      this._splitContainer.Name = "_splitContainer";
      this._splitContainer.Panel1.Controls.Add(this._listViewProfiles);
      this._splitContainer.Panel1.Controls.Add(this._categoriesTabStrip);
      this._splitContainer.Panel2Collapsed = true;
      this._splitContainer.Size = new Size(520, 207);
      this._splitContainer.SplitterDistance = 292;
      this._splitContainer.TabIndex = 0;
      //
      // _listViewProfiles
      //
      this._listViewProfiles.Dock = DockStyle.Fill;
      this._listViewProfiles.FullRowSelect = true;
      this._listViewProfiles.LabelEdit = true;
      this._listViewProfiles.LargeImageList = this._largeImageList;
      this._listViewProfiles.Location = new Point(0, 25);
      this._listViewProfiles.Name = "_listViewProfiles";
      this._listViewProfiles.ShowFilterBar = true;
      this._listViewProfiles.Size = new Size(520, 182);
      this._listViewProfiles.SmallImageList = this._smallImageList;
      this._listViewProfiles.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this._listViewProfiles.StateImageList = this._stateImageList;
      this._listViewProfiles.TabIndex = 0;
      this._listViewProfiles.TileSize = new Size(400, 100);
      this._listViewProfiles.UseCompatibleStateImageBehavior = false;
      this._listViewProfiles.View = View.Details;
      this._listViewProfiles.ViewChanged += this._listViewProfiles_ViewChanged;
      this._listViewProfiles.ItemActivate += this._listViewProfiles_ActivateItem;
      //
      // _largeImageList
      //
      this._largeImageList.ColorDepth = ColorDepth.Depth32Bit;
      this._largeImageList.ImageSize = new Size(32, 32);
      this._largeImageList.TransparentColor = Color.Transparent;
      //
      // _smallImageList
      //
      this._smallImageList.ColorDepth = ColorDepth.Depth32Bit;
      this._smallImageList.ImageSize = new Size(16, 16);
      this._smallImageList.TransparentColor = Color.Transparent;
      //
      // _stateImageList
      //
      this._stateImageList.ColorDepth = ColorDepth.Depth32Bit;
      this._stateImageList.ImageSize = new Size(16, 16);
      this._stateImageList.TransparentColor = Color.Transparent;
      //
      // _categoriesTabStrip
      //
      this._categoriesTabStrip.AllowDrop = true;
      this._categoriesTabStrip.FlipButtons = false;
      this._categoriesTabStrip.Location = new Point(0, 0);
      this._categoriesTabStrip.Name = "_categoriesTabStrip";
      this._categoriesTabStrip.RenderStyle = ToolStripRenderMode.Custom;
      this._categoriesTabStrip.SelectedTab = null;
      this._categoriesTabStrip.Size = new Size(520, 25);
      this._categoriesTabStrip.TabIndex = 1;
      this._categoriesTabStrip.Text = "_categoriesTabStrip";
      this._categoriesTabStrip.UseVisualStyles = true;
      //
      // _systemTrayIcon
      //
      this._systemTrayIcon.Visible = true;
      this._systemTrayIcon.BalloonTipClicked += this._systemTrayIcon_BalloonTipClicked;
      this._systemTrayIcon.MouseDoubleClick += this._systemTrayIcon_DoubleClick;
      //
      // MainForm
      //
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.AutoUpdateDocumentText = false;
      this.ClientSize = new Size(520, 278);
      this.Controls.Add(this._commandToolStripContainer);
      this.Icon = (Icon)resources.GetObject("$this.Icon");
      this.MinimizeToTray = true;
      this.Name = "MainForm";
      this.Text = "CopyTools";
      this.Controls.SetChildIndex(this._commandToolStripContainer, 0);
      this._commandToolStripContainer.ContentPanel.ResumeLayout(false);
      this._commandToolStripContainer.ResumeLayout(false);
      this._commandToolStripContainer.PerformLayout();
      this._splitContainer.Panel1.ResumeLayout(false);
      this._splitContainer.Panel1.PerformLayout();
      ((ISupportInitialize)this._splitContainer).EndInit();
      this._splitContainer.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
