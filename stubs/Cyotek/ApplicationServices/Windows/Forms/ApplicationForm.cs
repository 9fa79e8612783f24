// Stand-in, small working replacement: the maker's app framework.
using System;
using System.IO;
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms
{
  /// <summary>
  /// A main window with a menu strip, tool bars in its ToolStripContainer, a status strip whose
  /// first label shows StatusText, and context menus; it can hide to the tray.
  /// </summary>
  public class ApplicationForm : Form, IToolbarCollection
  {
    #region Fields

    private readonly MenuCollection _contextMenus = new MenuCollection();

    private readonly CommandMenu _mainMenu;

    private readonly CommandToolbar _statusBar;

    private readonly ToolStripStatusLabel _statusLabel;

    private readonly StatusStrip _statusStrip;

    private string _documentText;

    #endregion

    #region Constructors

    public ApplicationForm()
    {
      MenuStrip menuStrip;

      menuStrip = new MenuStrip();
      _statusLabel = new ToolStripStatusLabel { Spring = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
      _statusStrip = new StatusStrip();
      _statusStrip.Items.Add(_statusLabel);
      this.Controls.Add(_statusStrip);
      this.Controls.Add(menuStrip);
      this.MainMenuStrip = menuStrip;
      _mainMenu = new CommandMenu(menuStrip.Items);
      _statusBar = new CommandToolbar(_statusStrip);
    }

    #endregion

    #region Properties

    public ApplicationForm Application => ServiceManager.Current.Application;

    public bool AutoUpdateDocumentText { get; set; }

    public ICommandManager CommandManager => ServiceManager.Current.CommandManager;

    public IValueReader CommandLine => ServiceManager.Current.CommandLine;

    public IMenuCollection ContextMenus => _contextMenus;

    public object Document { get; set; }

    public string DocumentText
    {
      get { return _documentText; }
      set
      {
        _documentText = value;
        this.Text = string.IsNullOrEmpty(value) ? this.ProductName : value + " - " + this.ProductName;
      }
    }

    public bool IsMinimizedToTray { get; private set; }

    public Form MainForm => this;

    public IMenu MainMenu => _mainMenu;

    public bool MinimizeToTray { get; set; }

    public ApplicationSettings Settings => ServiceManager.Current.Settings;

    public IToolbar StatusBar => _statusBar;

    public StatusStrip StatusStrip => _statusStrip;

    public string StatusText
    {
      get { return _statusLabel.Text; }
      set { _statusLabel.Text = value; }
    }

    public IToolbarCollection Toolbars => this;

    public ToolStripContainer ToolStripContainer { get; set; }

    #endregion

    #region Methods

    public void CollapseToTray()
    {
      this.IsMinimizedToTray = true;
      this.Hide();
    }

    public bool NewFile()
    {
      return this.NewFileCore();
    }

    /// <summary>
    /// A file that is not of the program's kind is reported, and nothing is opened.
    /// </summary>
    public OpenFileResult OpenFile(string fileName)
    {
      OpenFileResult result;

      try
      {
        result = this.OpenFileCore(fileName);
      }
      catch (InvalidDataException ex)
      {
        MessageBox.Show(this, ex.Message, this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        result = OpenFileResult.Failed;
      }

      return result;
    }

    public void RestoreFromTray()
    {
      if (this.IsMinimizedToTray)
      {
        this.IsMinimizedToTray = false;
        this.Show();
        this.WindowState = FormWindowState.Normal;
        this.Activate();
        this.OnRestoredFromTray(EventArgs.Empty);
      }
    }

    /// <summary>
    /// Settings are stored as they are set, so there is nothing left to write.
    /// </summary>
    public void SaveApplicationSettings()
    {
    }

    IToolbar IToolbarCollection.Add(string name)
    {
      ToolStrip toolStrip;

      toolStrip = new ToolStrip { Name = name, Stretch = true };
      this.ToolStripContainer.TopToolStripPanel.Join(toolStrip);

      return new CommandToolbar(toolStrip);
    }

    internal void InitializeForm()
    {
      this.OnFormInitialized(EventArgs.Empty);
    }

    internal void InitializeOptionDialog(OptionDialogInitializationEventArgs e)
    {
      this.OnOptionDialogInitializing(e);
    }

    protected virtual bool NewFileCore()
    {
      return true;
    }

    protected virtual OpenFileResult OpenFileCore(string fileName)
    {
      return OpenFileResult.Failed;
    }

    protected virtual void OnFormInitialized(EventArgs e)
    {
    }

    protected virtual void OnOptionDialogInitializing(OptionDialogInitializationEventArgs e)
    {
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);

      if (this.MinimizeToTray && this.WindowState == FormWindowState.Minimized)
      {
        this.CollapseToTray();
      }
    }

    protected virtual void OnRestoredFromTray(EventArgs e)
    {
    }

    protected virtual bool SaveFileCore(string fileName)
    {
      return true;
    }

    #endregion
  }
}
