/*
 * Shows a progress dialog while the application's profile scheduler runs its shutdown profiles,
 * then performs a chosen exit action when the dialog closes. Once the form is initialized it
 * starts the run, and callers report progress through Percent and StatusText. The four radio
 * buttons pick the action, preselected from an ExitMode when that constructor is used.
 * OnFormClosing acts on whichever button is checked: a Win32Interop shutdown, restart or log off,
 * or closing the owner form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cyotek.ApplicationServices;
using Cyotek.CopyTools.ApplicationServices;
using Cyotek.CopyTools.Commands;
using Cyotek.Win32;

namespace Cyotek.CopyTools.Client
{
  public class RunShutdownProfilesDialog : Windows.Forms.Dialog
  {
    #region Constructors

    public RunShutdownProfilesDialog()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Chains to the parameterless constructor first, so the radio buttons exist before one is
    /// checked.
    /// </summary>
    public RunShutdownProfilesDialog(ExitMode exitMode)
      : this()
    {
      // Maps the requested exit mode onto its radio button; any other value keeps the designer
      // default, Shutdown PC. Exit closes the owner, as staying open does.
      switch (exitMode)
      {
        case ExitMode.Restart:
          this.restartOption.Checked = true;
          break;
        case ExitMode.LogOff:
          this.logOffOption.Checked = true;
          break;
        case ExitMode.Shutdown:
          this.shutdownOption.Checked = true;
          break;
        case ExitMode.Exit:
        case ExitMode.StayOpen:
          this.stayOpenOption.Checked = true;
          break;
      }
    }

    #endregion

    #region Properties

    public int Percent
    {
      get { return this.progressBar.Value; }
      // ProgressBar rejects values outside its Minimum and Maximum, left at the default 0 to 100,
      // with an ArgumentOutOfRangeException.
      set { this.progressBar.Value = value; }
    }

    /// <summary>
    /// The label has AutoEllipsis set, so text wider than the label is shown cut short with an
    /// ellipsis; the getter still returns the full text.
    /// </summary>
    public string StatusText
    {
      get { return this.statusLabel.Text; }
      set { this.statusLabel.Text = value; }
    }

    #endregion

    #region Methods

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      base.OnFormClosing(e);

      // _close makes the exit action run only on the first close; closing the owner below
      // re-enters this handler, and without the flag the action could run twice.
      if (!this._close)
      {
        this._close = true;

        if (this.shutdownOption.Checked)
        {
          Win32Interop.ShutdownComputer();
        }
        else if (this.restartOption.Checked)
        {
          Win32Interop.RestartComputer();
        }
        else if (this.logOffOption.Checked)
        {
          Win32Interop.LogOffComputer();
        }
        else
        {
          // Neither shutdown, restart nor log off is checked, so the stay-open choice closes the
          // owning form instead; Owner must be set when the dialog is shown.
          this.Owner.Close();
        }
      }
    }

    /// <summary>
    /// Starts the shutdown profiles once the form is initialized; the cast throws
    /// InvalidCastException if the current application does not implement ICopyToolsApplication.
    /// </summary>
    protected override void OnFormInitialized(EventArgs eventArgs)
    {
      base.OnFormInitialized(eventArgs);

      ((ICopyToolsApplication)ServiceManager.Current.Application).ProfileScheduler.RunShutDownProfiles();
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      // A bold copy of the form's font makes the current status stand out from the heading label.
      this.statusLabel.Font = new Font(this.Font, FontStyle.Bold);

      // Binds the two icon-only buttons to the stop-current-copy and stop-all-copies commands.
      this.stopCopyButton.Attach(ServiceManager.Current.CommandManager[typeof(StopCopyCommand)]);
      this.stopAllButton.Attach(ServiceManager.Current.CommandManager[typeof(StopAllCopiesCommand)]);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Private Fields

    /// <summary>
    /// False until the first close; OnFormClosing sets it before running any exit action.
    /// </summary>
    private bool _close;
    private IContainer components;
    private Label label1;
    private Label statusLabel;
    private ProgressBar progressBar;
    private Windows.Forms.GroupBox groupBox1;
    private RadioButton stayOpenOption;
    private RadioButton logOffOption;
    private RadioButton restartOption;
    private RadioButton shutdownOption;
    private Cyotek.ApplicationServices.Windows.Forms.CommandButton stopCopyButton;
    private Cyotek.ApplicationServices.Windows.Forms.CommandButton stopAllButton;

    #endregion

    #region Private Methods

    /// <summary>
    /// Builds the layout. The four radio buttons share groupBox1, so checking one clears the
    /// others, and shutdownOption starts checked. ControlBox is off, leaving the window without
    /// title-bar buttons.
    /// </summary>
    private void InitializeComponent()
    {
      this.label1 = new Label();
      this.statusLabel = new Label();
      this.progressBar = new ProgressBar();
      this.groupBox1 = new Windows.Forms.GroupBox();
      this.stayOpenOption = new RadioButton();
      this.logOffOption = new RadioButton();
      this.restartOption = new RadioButton();
      this.shutdownOption = new RadioButton();
      this.stopCopyButton = new Cyotek.ApplicationServices.Windows.Forms.CommandButton();
      this.stopAllButton = new Cyotek.ApplicationServices.Windows.Forms.CommandButton();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new Point(12, 9);
      this.label1.Name = "label1";
      this.label1.Size = new Size(223, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Currently running shutdown profiles:";
      // 
      // statusLabel
      // 
      this.statusLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.statusLabel.AutoEllipsis = true;
      this.statusLabel.Location = new Point(12, 22);
      this.statusLabel.Name = "statusLabel";
      this.statusLabel.Size = new Size(360, 13);
      this.statusLabel.TabIndex = 1;
      // 
      // progressBar
      // 
      this.progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.progressBar.Location = new Point(12, 38);
      this.progressBar.Name = "progressBar";
      this.progressBar.Size = new Size(360, 16);
      this.progressBar.TabIndex = 2;
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.groupBox1.Controls.Add(this.stayOpenOption);
      this.groupBox1.Controls.Add(this.logOffOption);
      this.groupBox1.Controls.Add(this.restartOption);
      this.groupBox1.Controls.Add(this.shutdownOption);
      this.groupBox1.Location = new Point(12, 60);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new Size(418, 118);
      this.groupBox1.TabIndex = 4;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "What action should take place when profiling is completed?";
      // 
      // stayOpenOption
      // 
      this.stayOpenOption.AutoSize = true;
      this.stayOpenOption.Location = new Point(6, 90);
      this.stayOpenOption.Name = "stayOpenOption";
      this.stayOpenOption.Size = new Size(99, 17);
      this.stayOpenOption.TabIndex = 3;
      this.stayOpenOption.Text = "Stay open to continue";
      this.stayOpenOption.UseVisualStyleBackColor = true;
      // 
      // logOffOption
      // 
      this.logOffOption.AutoSize = true;
      this.logOffOption.Location = new Point(6, 67);
      this.logOffOption.Name = "logOffOption";
      this.logOffOption.Size = new Size(62, 17);
      this.logOffOption.TabIndex = 2;
      this.logOffOption.Text = "Log off current user";
      this.logOffOption.UseVisualStyleBackColor = true;
      // 
      // restartOption
      // 
      this.restartOption.AutoSize = true;
      this.restartOption.Location = new Point(6, 44);
      this.restartOption.Name = "restartOption";
      this.restartOption.Size = new Size(113, 17);
      this.restartOption.TabIndex = 1;
      this.restartOption.Text = "Restart PC";
      this.restartOption.UseVisualStyleBackColor = true;
      // 
      // shutdownOption
      // 
      this.shutdownOption.AutoSize = true;
      this.shutdownOption.Checked = true;
      this.shutdownOption.Location = new Point(6, 21);
      this.shutdownOption.Name = "shutdownOption";
      this.shutdownOption.Size = new Size(131, 17);
      this.shutdownOption.TabIndex = 0;
      this.shutdownOption.TabStop = true;
      this.shutdownOption.Text = "Shutdown PC";
      this.shutdownOption.UseVisualStyleBackColor = true;
      // 
      // stopCopyButton
      // 
      this.stopCopyButton.AccessibleRole = AccessibleRole.PushButton;
      this.stopCopyButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.stopCopyButton.Location = new Point(378, 31);
      this.stopCopyButton.Name = "stopCopyButton";
      this.stopCopyButton.ShowCommandText = false;
      this.stopCopyButton.Size = new Size(23, 23);
      this.stopCopyButton.TabIndex = 5;
      this.stopCopyButton.TextImageRelation = TextImageRelation.ImageBeforeText;
      // 
      // stopAllButton
      // 
      this.stopAllButton.AccessibleRole = AccessibleRole.PushButton;
      this.stopAllButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.stopAllButton.Location = new Point(407, 31);
      this.stopAllButton.Name = "stopAllButton";
      this.stopAllButton.ShowCommandText = false;
      this.stopAllButton.Size = new Size(23, 23);
      this.stopAllButton.TabIndex = 6;
      this.stopAllButton.TextImageRelation = TextImageRelation.ImageBeforeText;
      // 
      // RunShutdownProfilesDialog
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(442, 190);
      this.ControlBox = false;
      this.Controls.Add(this.stopAllButton);
      this.Controls.Add(this.stopCopyButton);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.progressBar);
      this.Controls.Add(this.statusLabel);
      this.Controls.Add(this.label1);
      this.Name = "RunShutdownProfilesDialog";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Profiling, please wait...";
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
