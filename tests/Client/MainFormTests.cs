/*
 * Drives the CopyTools main window end to end with xUnit. Each test starts the application with
 * Program's ConfigureApplication as its setup, runs commands through the command manager as a menu
 * click would, and then reads the results back from the form, the profile set and the settings. A
 * command that opens a modal window blocks Execute until that window closes, so each Answer must
 * be queued before the Execute whose window it handles; the answer then runs from Application.Idle
 * inside that window's own loop. WaitFor pumps messages while background work finishes, and the
 * TestFolder supplies the folders and files each test copies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cyotek.ApplicationServices;
using Cyotek.ApplicationServices.Windows.Forms;
using Cyotek.CopyTools.ApplicationServices;
using Cyotek.CopyTools.Client;
using Cyotek.CopyTools.Commands;
using Cyotek.CopyTools.Editors;
using Cyotek.CopyTools.Editors.Design;
using Cyotek.Windows.Forms;
using Xunit;
using ListView = System.Windows.Forms.ListView;
using Tools = Cyotek.ApplicationServices.Windows.Forms.Commands;

namespace Cyotek.CopyTools.Tests.Client
{
  public sealed class MainFormTests : IDisposable
  {
    private readonly TestFolder _folder = new TestFolder();

    private MainForm _form;

    private ICopyToolsApplication App => _form;

    /// <summary>
    /// Collects the top-level items of every ToolStrip under the form. MenuStrip and StatusStrip
    /// derive from ToolStrip, so menu titles and status labels are included too; drop-down items
    /// are not.
    /// </summary>
    private IEnumerable<ToolStripItem> ToolbarItems => Find<ToolStrip>(_form).SelectMany(strip => strip.Items.Cast<ToolStripItem>());

    public void Dispose()
    {
      _form.Dispose();
      _folder.Dispose();
    }

    /// <summary>
    /// Acts on the next modal window once it shows.
    /// </summary>
    internal static void Answer(Action<Form> action)
    {
      // Declared before it is assigned so that the lambda can unsubscribe itself.
      EventHandler handler = null;

      handler = (sender, e) =>
      {
        // Idle fires often, and until a modal form is open the handler stays subscribed and does
        // nothing. The last modal form is taken, so a nested window such as a message box over an
        // editor is the one answered.
        Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);

        if (form != null)
        {
          // Unsubscribed before acting, so the action runs once even if it starts another modal
          // loop. Several pending answers run in the order queued on whatever modal window is
          // open; ProfilesAndGroups relies on this to type into the input window with one answer
          // and click OK with the next.
          Application.Idle -= handler;
          action(form);
        }
      };
      Application.Idle += handler;
    }

    private static void Execute<T>()
    {
      // Looks the command up by its type, so T must be a registered command type.
      ServiceManager.Current.CommandManager[typeof(T)].Execute(CommandSource.Menu);
    }

    private static T[] Find<T>(Control parent)
    {
      // Searches the whole control tree depth first: a matching control comes before the matches
      // inside it, and those come before its later siblings. FillEditor and every test that takes
      // [0] depend on this order.
      return parent.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(Find<T>(c))).ToArray();
    }

    private static void FillEditor(Form editor, string name, string source, string destination)
    {
      TextBox[] boxes = Find<TextBox>(editor);

      // Assumes that the first three text boxes in tree order are the name, source and destination
      // fields.
      boxes[0].Text = name;
      boxes[1].Text = source;
      boxes[2].Text = destination;
      ((Button)editor.AcceptButton).PerformClick();
    }

    private static void WaitFor(Func<bool> condition)
    {
      // Pumps messages with DoEvents for up to ten seconds, so timers, Idle answers and calls
      // marshalled from copy threads can run. The final Assert turns a timeout into a test failure
      // instead of a hang.
      DateTime end = DateTime.Now.AddSeconds(10);

      while (!condition() && DateTime.Now < end)
      {
        Application.DoEvents();
      }

      Assert.True(condition());
    }

    private void Start()
    {
      // Disposing the old form lets a test call Start again to check what survives a restart.
      _form?.Dispose();
      // The private static ConfigureApplication is fetched by reflection and wrapped as an Action,
      // so the test uses the program's own setup.
      _form = (MainForm)ServicesApplication.Start(typeof(MainForm), StartupMode.Normal, new CopyToolsAppSettings(), (Action)Delegate.CreateDelegate(typeof(Action), typeof(Program).GetMethod("ConfigureApplication", BindingFlags.NonPublic | BindingFlags.Static)));
      _form.Show();
      // Tests continue only once the profile scheduler reports itself enabled.
      WaitFor(() => App.ProfileScheduler.Enabled);
    }

    private Profile AddProfile(string name)
    {
      Profile profile = _folder.CreateProfile(name);

      // Added both to the set and to the selection, so commands that act on the selected profiles
      // pick it up.
      App.ProfileSet.Profiles.Add(profile);
      App.SelectedProfiles.Add(profile);

      return profile;
    }

    [Fact]
    public void Start_ShowsMenusToolbarTabsAndProfileCount()
    {
      this.Start();

      Assert.Equal(new[] { "&File", "&Edit", "&View", "&Tools", "&Help" }, _form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(item => item.Text));
      Assert.Contains(this.ToolbarItems, item => item.Text == "All");
      Assert.Contains(this.ToolbarItems, item => item.Text == "&New Profile...");
      Assert.Equal("0 profiles", _form.StatusStrip.Items["toolStripStatusLabel2"].Text);
    }

    [Fact]
    public void ProfilesAndGroups_AreMadeChangedAndKeptAcrossRestarts()
    {
      this.Start();
      Answer(editor => FillEditor(editor, "One", _folder.Source, _folder.Destination));
      Execute<NewProfileCommand>();
      // The group name window gets its text from this answer and its OK click from the next one.
      Answer(input => Find<TextBox>(input)[0].Text = "Work");
      Answer(input => ((Button)input.AcceptButton).PerformClick());
      Execute<NewProfileGroupCommand>();
      Answer(editor => FillEditor(editor, "Two", _folder.Source, _folder.Destination));
      Execute<NewProfileCommand>();
      // Index 1 is Two, the second profile added. Selecting it gives the duplicate command a
      // source, and accepting the editor unchanged saves the copy as Copy of Two.
      App.SelectedProfiles.Add(App.ProfileSet.Profiles[1]);
      Answer(editor => ((Button)editor.AcceptButton).PerformClick());
      Execute<DuplicateProfileCommand>();
      App.SelectedProfileGroup = null;
      // Index 0 is One, and the Yes answer confirms its deletion.
      App.SelectedProfiles.Add(App.ProfileSet.Profiles[0]);
      Answer(box => box.DialogResult = DialogResult.Yes);
      Execute<DeleteProfileCommand>();

      // Restarting reloads the profiles, so the assertions check what was kept: One is gone, and
      // Two and its copy, both made after the group, carry Work as their category.
      this.Start();

      Assert.Equal(new[] { "Two", "Copy of Two" }, App.ProfileSet.Select(profile => profile.Name));
      Assert.All(App.ProfileSet, profile => Assert.Equal("Work", profile.Category.Name));
      Assert.Equal(2, _form.JobsListView.Items.Count);
    }

    [Fact]
    public void GroupTabMenu_ActsOnTheTabRightClicked()
    {
      this.Start();
      App.ProfileSet.Groups.Add(new ProfileGroup { Name = "Work" });
      App.ProfileSet.Groups.Add(App.SelectedProfileGroup = new ProfileGroup { Name = "Home" });
      CategoriesTabStrip tabs = Find<CategoriesTabStrip>(_form)[0];
      // OnMouseDown is protected, so it is invoked by reflection with a right click two pixels
      // inside the left and top edges of Items[1]. Home is the selected group, so Home surviving
      // shows that the delete followed the clicked tab rather than the selection.
      typeof(CategoriesTabStrip).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tabs, new object[] { new MouseEventArgs(MouseButtons.Right, 1, tabs.Items[1].Bounds.X + 2, 2, 0) });
      Answer(box => box.DialogResult = DialogResult.Yes);
      Execute<DeleteProfileGroup>();

      Assert.Equal("Home", App.ProfileSet.Groups.Single().Name);
    }

    [Fact]
    public void ProfileEditor_RefusesAnEmptyName()
    {
      bool stayedOpen = false;

      this.Start();
      Answer(editor =>
      {
        // Queued before the click, so it closes whatever modal window the refusal opens and lets
        // PerformClick return while the editor is still up.
        Answer(box => box.Close());
        FillEditor(editor, " ", _folder.Source, _folder.Destination);
        stayedOpen = editor.Visible;
        // Closed by hand so that Execute can return; the set staying empty shows that nothing was
        // saved.
        editor.Close();
      });
      Execute<NewProfileCommand>();

      Assert.True(stayedOpen);
      Assert.Empty(App.ProfileSet);
    }

    [Fact]
    public void ViewCommands_ChangeAndRememberTheView()
    {
      this.Start();
      Execute<Tools.ListViewViewListCommand>();

      Assert.Equal(View.List, _form.JobsListView.View);
      // A fresh settings object reads the stored value, so this checks that the view was saved and
      // not just shown.
      Assert.Equal((int)View.List, new CopyToolsAppSettings().ViewMode);
    }

    [Fact]
    public void RunProfile_CopiesInTheBackgroundAndShowsTheResult()
    {
      this.Start();
      _folder.Write("source/a{1}.txt", "a");
      Profile profile = this.AddProfile("Run");

      Execute<RunProfileCommand>();
      // The run counts as finished when the Stop Copy command is hidden again and the second
      // column of the first row reads Completed.
      WaitFor(() => !ServiceManager.Current.CommandManager[typeof(StopCopyCommand)].Visible && _form.JobsListView.Items[0].SubItems[1].Text == "Completed");

      Assert.True(File.Exists(Path.Combine(_folder.Destination, "a{1}.txt")));
      Execute<ViewLogCommand>();
      // The log viewer opens without a modal loop, so after Execute returns it is found in
      // OpenForms.
      Assert.Contains("Run: Run completed", Application.OpenForms.OfType<LogViewerForm>().Single().Controls[0].Text);
    }

    [Fact]
    public void StopCopy_OnTheToolbarCancelsTheRunAndEndsItsStatus()
    {
      ManualResetEvent stopped = new ManualResetEvent(false);

      this.Start();
      // Wide enough that Stop Copy sits on the toolbar itself rather than on its overflow.
      _form.Width = 1400;
      Profile profile = this.AddProfile("Stop");
      // Blocks whichever thread raises StatusChanged until after the click, so the run cannot end
      // before Stop Copy is shown and clicked. Once Set, the event stays signalled and later
      // changes pass straight through.
      App.ProfileScheduler.StatusChanged += (sender, e) => stopped.WaitOne();
      Execute<RunProfileCommand>();
      ToolStripItem stop = this.ToolbarItems.Single(item => item.Text == "Stop &Copy");
      WaitFor(() => stop.Visible && !stop.IsOnOverflow);
      stop.PerformClick();
      stopped.Set();

      // Cancelled, with both status texts emptied, is the expected state after a stop.
      WaitFor(() => profile.Status == ProfileStatus.Cancelled && _form.StatusText == "" && _form.DocumentText == "");
    }

    [Fact]
    public void SchedulingCommands_ChangeWhatTheSchedulerDoes()
    {
      this.Start();
      Profile profile = this.AddProfile("Timed");
      // DateTime.Today is midnight, so the exact equality checks that the picked date reaches
      // NextRun with its time unchanged.
      DateTime next = DateTime.Today.AddDays(2);

      // The later commands act on the profile that AddProfile selected, and each one is checked
      // right after it runs.
      Execute<SuspendToggleCommand>();
      Assert.False(App.ProfileScheduler.Enabled);
      Assert.Equal("Suspended", _form.StatusStrip.Items["toolStripStatusLabel1"].Text);
      Execute<ManualScheduleProfileCommand>();
      Assert.False(App.ProfileSet.CanAutomaticallyRun(profile));
      profile.Status = ProfileStatus.Failed;
      Execute<ResetStatusProfileCommand>();
      Assert.Equal(ProfileStatus.None, profile.Status);
      Answer(dialog =>
      {
        Find<DateTimePicker>(dialog)[0].Value = next;
        ((Button)dialog.AcceptButton).PerformClick();
      });
      Execute<SetNextRunTimeCommand>();
      Assert.Equal(next, profile.NextRun);
    }

    [Fact]
    public void Preview_ListsTheOperationsWithoutCopying()
    {
      this.Start();
      _folder.Write("source/a.txt", "a");
      this.AddProfile("Preview");

      Execute<PreviewProfileCommand>();

      // The alias makes ListView the WinForms class, so Find also matches its subclasses. Two rows
      // are expected for one source file, and the missing destination folder shows that nothing
      // was written.
      Assert.Equal(2, Find<ListView>(Application.OpenForms.OfType<PreviewProfileForm>().Single())[0].Items.Count);
      Assert.False(Directory.Exists(_folder.Destination));
    }

    [Fact]
    public void Exit_RunsShutdownProfilesFirst()
    {
      this.Start();
      _folder.Write("source/a.txt", "a");
      this.AddProfile("Last").Schedule = ProfileSchedule.Shutdown;
      // A new settings instance is enough here, since settings read back across instances, as
      // ViewCommands also checks.
      new CopyToolsAppSettings().RunShutdownProfilesOnExit = true;

      Execute<CopyToolsExitCommand>();
      // The copy must be done by the time the form is disposed, which the file check below proves.
      WaitFor(() => _form.IsDisposed);

      Assert.True(File.Exists(Path.Combine(_folder.Destination, "a.txt")));
    }

    [Fact]
    public void Options_AreSavedOnOkWithinBoundsAndKeptOnCancel()
    {
      CopyToolsAppSettings settings = new CopyToolsAppSettings();

      this.Start();
      Answer(dialog =>
      {
        TextBox filters = Find<TextBox>(Find<GlobalFiltersSettingsEditor>(dialog)[0])[0];
        // A key-down message for Enter aimed at the filters box.
        Message enter = Message.Create(filters.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);

        Find<NumericUpDown>(dialog).First(box => box.Maximum == 3600).Text = "7";
        // 99999 is above this box's Maximum of 10240, and the saved MaxLogSize is expected to be
        // clamped to 10240.
        Find<NumericUpDown>(dialog).First(box => box.Maximum == 10240).Text = "99999";
        // The two lines are expected back as one value joined by a semicolon.
        filters.Text = "*.tmp\r\n*.bak";
        // False shows that Enter is left to the text box instead of being taken as a dialog key
        // that would press the accept button.
        Assert.False(filters.PreProcessMessage(ref enter));
        Find<CheckBox>(dialog).Single(box => box.Text == "Run at startup").Checked = true;
        ((Button)dialog.AcceptButton).PerformClick();
      });
      Execute<Tools.ToolsOptionsCommand>();
      Answer(dialog =>
      {
        Find<NumericUpDown>(dialog).First(box => box.Maximum == 3600).Value = 9;
        ((Button)dialog.CancelButton).PerformClick();
      });
      Execute<Tools.ToolsOptionsCommand>();

      Assert.Equal(7, settings.StartupDelay);
      Assert.Equal(10240, settings.MaxLogSize);
      Assert.Equal("*.tmp;*.bak", settings.GlobalFilters);
      Assert.True(StartupManager.IsRegisteredForStartup());
      // Removes the startup registration that the accepted dialog made.
      StartupManager.UpdateStartupApplicationState(false);
    }

    [Fact]
    public void ExternalTools_StartFromTheToolsMenu()
    {
      string file = Path.Combine(_folder.Root, "started");
      ToolStripMenuItem tools;

      this.Start();
      // The entry names the touch command with the file as its argument, so the file appearing
      // shows that the tool ran.
      new CopyToolsAppSettings().ExternalTools = "Touch|touch|" + file;
      tools = (ToolStripMenuItem)_form.MainMenuStrip.Items[3];
      // The menu is opened, as a user would, before the first sub-item of the external tool entry
      // is clicked.
      tools.ShowDropDown();
      tools.DropDownItems.OfType<Tools.ExternalToolCommandToolStripMenuItem>().Single().DropDownItems[0].PerformClick();
      tools.HideDropDown();

      WaitFor(() => File.Exists(file));
    }

    [Fact]
    public void Export_WritesAProfileSetTheRunnerRuns()
    {
      string file = Path.Combine(_folder.Root, "export.xml");

      this.Start();
      _folder.Write("source/a.txt", "a");
      this.AddProfile("First");
      this.AddProfile("Second");
      // With nothing selected, the export is still expected to contain Second.
      App.SelectedProfiles.Clear();
      Answer(dialog =>
      {
        // The editable combo box is the file name field.
        Find<ComboBox>(dialog).First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
        ((Button)dialog.AcceptButton).PerformClick();
      });
      Execute<ExportProfilesCommand>();

      // The console runner gets the lower-case name second with -ps and the exported file. Exit
      // code 0 and the copied file show that it found Second in the export regardless of case.
      Assert.Equal(0, new Cyotek.CopyTools.CommandLineInterface.CopyToolsConsole(new[] { "second", "-ps", file }).Run());
      Assert.True(File.Exists(Path.Combine(_folder.Destination, "a.txt")));
    }

    [Fact]
    public void AddIns_AreListed()
    {
      bool shown = false;

      this.Start();
      Answer(box =>
      {
        shown = true;
        box.Close();
      });
      // The add-in manager's window must open modally for the answer to see it and close it.
      Execute<Cyotek.ApplicationServices.Commands.AddinManagerCommand>();

      Assert.True(shown);
    }
  }
}
