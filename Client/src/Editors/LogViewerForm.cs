/*
 * Read-only window showing the file named by FileName; ReloadLog must be called to load it. When
 * the user closes the window, it is only hidden, so it can be shown again.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Cyotek.CopyTools.Editors
{
  public class LogViewerForm : Form
  {
    #region Fields

    private TextBox _textBox;

    #endregion

    #region Constructors

    public LogViewerForm()
    {
      this.InitializeComponent();
    }

    #endregion

    #region Properties

    public string FileName { get; set; }

    #endregion

    #region Methods

    public void ReloadLog()
    {
      // A missing file clears the text instead of throwing.
      this._textBox.Text = File.Exists(this.FileName) ? File.ReadAllText(this.FileName) : null;
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      base.OnFormClosing(e);

      // Closes for other reasons, such as the application exiting, are allowed to go ahead.
      if (e.CloseReason == CloseReason.UserClosing)
      {
        e.Cancel = true;
        this.Hide();
      }
    }

    private void InitializeComponent()
    {
      this._textBox = new TextBox { Dock = DockStyle.Fill, Font = Cyotek.ApplicationServices.ServiceManager.Current.Settings.Font, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
      this.ClientSize = new Size(700, 450);
      this.Controls.Add(this._textBox);
      this.Text = "Log";
    }

    #endregion
  }
}
