// Stand-in for the maker's FTP profile editor: a small working replacement that edits the fields
// of one profile in a property grid and refuses an empty name.
using System;
using System.Windows.Forms;

namespace Cyotek.Net.Ftp.Profiles.Ui
{
  internal sealed class ProfileEditDialog : Form
  {
    private readonly FtpProfile _profile;

    public ProfileEditDialog(FtpProfile profile)
    {
      _profile = profile;
      this.InitializeComponent();
    }

    private void InitializeComponent()
    {
      Button okButton;
      Button cancelButton;

      okButton = new Button { Text = "OK", Dock = DockStyle.Bottom };
      okButton.Click += this.OkButton_Click;
      cancelButton = new Button { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
      this.Controls.Add(new PropertyGrid { Name = "propertyGrid", Dock = DockStyle.Fill, SelectedObject = _profile, ToolbarVisible = false, HelpVisible = false });
      this.Controls.Add(okButton);
      this.Controls.Add(cancelButton);
      this.AcceptButton = okButton;
      this.CancelButton = cancelButton;
      this.ClientSize = new System.Drawing.Size(360, 270);
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "FTP Profile";
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
      if (string.IsNullOrWhiteSpace(_profile.Name))
      {
        MessageBox.Show(this, "Enter a name for the profile.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      else
      {
        this.DialogResult = DialogResult.OK;
      }
    }
  }
}
