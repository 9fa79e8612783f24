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

    public RunShutdownProfilesDialog(ExitMode exitMode)
      : this()
    {
      // Maps the requested exit mode onto its radio button; any other value keeps the designer
      // default, Shutdown PC. Exit closes the owner, as staying open does.
      switch (exitMode)
      {
        case ExitMode.Restart:
          this.radioButton1.Checked = true;
          break;
        case ExitMode.LogOff:
          this.radioButton2.Checked = true;
          break;
        case ExitMode.Shutdown:
          this.radioButton3.Checked = true;
          break;
        case ExitMode.Exit:
        case ExitMode.StayOpen:
          this.radioButton4.Checked = true;
          break;
      }
    }

    #endregion

    #region Properties

    public int Percent
    {
      get { return this.progressBar1.Value; }
      // ProgressBar rejects values outside its Minimum and Maximum, left at the default 0 to 100,
      // with an ArgumentOutOfRangeException.
      set { this.progressBar1.Value = value; }
    }

    public string StatusText
    {
      get { return this.label2.Text; }
      set { this.label2.Text = value; }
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

        if (this.radioButton3.Checked)
        {
          Win32Interop.ShutdownComputer();
        }
        else if (this.radioButton1.Checked)
        {
          Win32Interop.RestartComputer();
        }
        else if (this.radioButton2.Checked)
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

    protected override void OnFormInitialized(EventArgs eventArgs)
    {
      base.OnFormInitialized(eventArgs);

      ((ICopyToolsApplication)ServiceManager.Current.Application).ProfileScheduler.RunShutDownProfiles();
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      this.label2.Font = new Font(this.Font, FontStyle.Bold);

      // Binds the two icon-only buttons to the stop-current-copy and stop-all-copies commands.
      this.commandButton1.Attach(ServiceManager.Current.CommandManager[typeof(StopCopyCommand)]);
      this.commandButton2.Attach(ServiceManager.Current.CommandManager[typeof(StopAllCopiesCommand)]);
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

    private bool _close;
    private IContainer components;
    private Label label1;
    private Label label2;
    private ProgressBar progressBar1;
    private Windows.Forms.GroupBox groupBox1;
    private RadioButton radioButton4;
    private RadioButton radioButton2;
    private RadioButton radioButton1;
    private RadioButton radioButton3;
    private Cyotek.ApplicationServices.Windows.Forms.CommandButton commandButton1;
    private Cyotek.ApplicationServices.Windows.Forms.CommandButton commandButton2;

    #endregion

    #region Private Methods

    private void InitializeComponent()
    {
      this.label1 = new Label();
      this.label2 = new Label();
      this.progressBar1 = new ProgressBar();
      this.groupBox1 = new Windows.Forms.GroupBox();
      this.radioButton4 = new RadioButton();
      this.radioButton2 = new RadioButton();
      this.radioButton1 = new RadioButton();
      this.radioButton3 = new RadioButton();
      this.commandButton1 = new Cyotek.ApplicationServices.Windows.Forms.CommandButton();
      this.commandButton2 = new Cyotek.ApplicationServices.Windows.Forms.CommandButton();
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
      // label2
      // 
      this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.label2.AutoEllipsis = true;
      this.label2.Location = new Point(12, 22);
      this.label2.Name = "label2";
      this.label2.Size = new Size(360, 13);
      this.label2.TabIndex = 1;
      // 
      // progressBar1
      // 
      this.progressBar1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.progressBar1.Location = new Point(12, 38);
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new Size(360, 16);
      this.progressBar1.TabIndex = 2;
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.groupBox1.Controls.Add(this.radioButton4);
      this.groupBox1.Controls.Add(this.radioButton2);
      this.groupBox1.Controls.Add(this.radioButton1);
      this.groupBox1.Controls.Add(this.radioButton3);
      this.groupBox1.Location = new Point(12, 60);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new Size(418, 118);
      this.groupBox1.TabIndex = 4;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "What action should take place when profiling is completed?";
      // 
      // radioButton4
      // 
      this.radioButton4.AutoSize = true;
      this.radioButton4.Location = new Point(6, 90);
      this.radioButton4.Name = "radioButton4";
      this.radioButton4.Size = new Size(99, 17);
      this.radioButton4.TabIndex = 3;
      this.radioButton4.Text = "Stay open to continue";
      this.radioButton4.UseVisualStyleBackColor = true;
      // 
      // radioButton2
      // 
      this.radioButton2.AutoSize = true;
      this.radioButton2.Location = new Point(6, 67);
      this.radioButton2.Name = "radioButton2";
      this.radioButton2.Size = new Size(62, 17);
      this.radioButton2.TabIndex = 2;
      this.radioButton2.Text = "Log off current user";
      this.radioButton2.UseVisualStyleBackColor = true;
      // 
      // radioButton1
      // 
      this.radioButton1.AutoSize = true;
      this.radioButton1.Location = new Point(6, 44);
      this.radioButton1.Name = "radioButton1";
      this.radioButton1.Size = new Size(113, 17);
      this.radioButton1.TabIndex = 1;
      this.radioButton1.Text = "Restart PC";
      this.radioButton1.UseVisualStyleBackColor = true;
      // 
      // radioButton3
      // 
      this.radioButton3.AutoSize = true;
      this.radioButton3.Checked = true;
      this.radioButton3.Location = new Point(6, 21);
      this.radioButton3.Name = "radioButton3";
      this.radioButton3.Size = new Size(131, 17);
      this.radioButton3.TabIndex = 0;
      this.radioButton3.TabStop = true;
      this.radioButton3.Text = "Shutdown PC";
      this.radioButton3.UseVisualStyleBackColor = true;
      // 
      // commandButton1
      // 
      this.commandButton1.AccessibleRole = AccessibleRole.PushButton;
      this.commandButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.commandButton1.Location = new Point(378, 31);
      this.commandButton1.Name = "commandButton1";
      this.commandButton1.ShowCommandText = false;
      this.commandButton1.Size = new Size(23, 23);
      this.commandButton1.TabIndex = 5;
      this.commandButton1.TextImageRelation = TextImageRelation.ImageBeforeText;
      // 
      // commandButton2
      // 
      this.commandButton2.AccessibleRole = AccessibleRole.PushButton;
      this.commandButton2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.commandButton2.Location = new Point(407, 31);
      this.commandButton2.Name = "commandButton2";
      this.commandButton2.ShowCommandText = false;
      this.commandButton2.Size = new Size(23, 23);
      this.commandButton2.TabIndex = 6;
      this.commandButton2.TextImageRelation = TextImageRelation.ImageBeforeText;
      // 
      // RunShutdownProfilesDialog
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(442, 190);
      this.ControlBox = false;
      this.Controls.Add(this.commandButton2);
      this.Controls.Add(this.commandButton1);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.progressBar1);
      this.Controls.Add(this.label2);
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
