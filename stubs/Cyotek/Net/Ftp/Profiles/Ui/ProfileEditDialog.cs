// Stand-in for the maker's FTP profile editor: a small working replacement that edits the fields
// of one profile and refuses an empty name.
using System;
using System.Windows.Forms;

namespace Cyotek.Net.Ftp.Profiles.Ui
{
  internal sealed class ProfileEditDialog : Form
  {
    #region Fields

    private readonly FtpProfile _profile;

    private TextBox _hostTextBox;

    private TextBox _nameTextBox;

    private CheckBox _passiveCheckBox;

    private TextBox _passwordTextBox;

    private NumericUpDown _portNumericUpDown;

    private TextBox _remoteFolderTextBox;

    private TextBox _userNameTextBox;

    #endregion

    #region Constructors

    public ProfileEditDialog(FtpProfile profile)
    {
      this.InitializeComponent();

      _profile = profile;
      _nameTextBox.Text = profile.Name;
      _hostTextBox.Text = profile.Host;
      _portNumericUpDown.Value = profile.Port;
      _userNameTextBox.Text = profile.UserName;
      _passwordTextBox.Text = profile.Password;
      _remoteFolderTextBox.Text = profile.RemoteFolder;
      _passiveCheckBox.Checked = profile.Passive;
    }

    #endregion

    #region Methods

    private void InitializeComponent()
    {
      TableLayoutPanel layout;
      FlowLayoutPanel buttonsPanel;
      Button okButton;
      Button cancelButton;
      string[] labels;
      Control[] fields;

      layout = new TableLayoutPanel();
      buttonsPanel = new FlowLayoutPanel();
      okButton = new Button();
      cancelButton = new Button();
      _nameTextBox = new TextBox();
      _hostTextBox = new TextBox();
      _portNumericUpDown = new NumericUpDown();
      _userNameTextBox = new TextBox();
      _passwordTextBox = new TextBox();
      _remoteFolderTextBox = new TextBox();
      _passiveCheckBox = new CheckBox();
      labels = new[] { "&Name:", "&Host:", "&Port:", "&User name:", "Pass&word:", "&Remote folder:", "" };
      fields = new Control[] { _nameTextBox, _hostTextBox, _portNumericUpDown, _userNameTextBox, _passwordTextBox, _remoteFolderTextBox, _passiveCheckBox };

      layout.Dock = DockStyle.Fill;
      layout.ColumnCount = 2;
      layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
      layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

      for (int i = 0; i < fields.Length; i++)
      {
        layout.Controls.Add(new Label { Text = labels[i], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
        fields[i].Dock = DockStyle.Fill;
        layout.Controls.Add(fields[i], 1, i);
      }

      _nameTextBox.Name = "nameTextBox";
      _portNumericUpDown.Maximum = 65535;
      _passwordTextBox.UseSystemPasswordChar = true;
      _passiveCheckBox.Text = "P&assive mode";

      okButton.Text = "OK";
      okButton.Click += this.OkButton_Click;
      cancelButton.Text = "Cancel";
      cancelButton.DialogResult = DialogResult.Cancel;
      buttonsPanel.FlowDirection = FlowDirection.RightToLeft;
      buttonsPanel.Dock = DockStyle.Fill;
      buttonsPanel.Controls.Add(cancelButton);
      buttonsPanel.Controls.Add(okButton);
      layout.Controls.Add(buttonsPanel, 1, fields.Length);

      this.AcceptButton = okButton;
      this.CancelButton = cancelButton;
      this.ClientSize = new System.Drawing.Size(360, 270);
      this.Controls.Add(layout);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "FTP Profile";
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
      if (string.IsNullOrWhiteSpace(_nameTextBox.Text))
      {
        MessageBox.Show(this, "Enter a name for the profile.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      else
      {
        _profile.Name = _nameTextBox.Text;
        _profile.Host = _hostTextBox.Text;
        _profile.Port = (int)_portNumericUpDown.Value;
        _profile.UserName = _userNameTextBox.Text;
        _profile.Password = _passwordTextBox.Text;
        _profile.RemoteFolder = _remoteFolderTextBox.Text;
        _profile.Passive = _passiveCheckBox.Checked;
        this.DialogResult = DialogResult.OK;
      }
    }

    #endregion
  }
}
