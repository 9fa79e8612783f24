// Stand-in for the maker's FTP profile manager: a small working replacement that keeps each profile
// as <name>.xml in the data folder.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Cyotek.Net.Ftp.Profiles.Ui
{
  public class ProfileManagerDialog : Form
  {
    #region Fields

    private static readonly XmlSerializer _serializer = new XmlSerializer(typeof(FtpProfile));

    private readonly string _dataFolder;

    private bool _includeAboutMenuItem;

    private MenuStrip _menuStrip;

    private ListBox _profilesListBox;

    #endregion

    #region Constructors

    public ProfileManagerDialog(string dataFolder)
    {
      this.InitializeComponent();

      _dataFolder = dataFolder;
      Directory.CreateDirectory(dataFolder);
      this.LoadProfiles();
    }

    #endregion

    #region Properties

    public bool IncludeAboutMenuItem
    {
      get { return _includeAboutMenuItem; }
      set
      {
        _includeAboutMenuItem = value;
        _menuStrip.Visible = value;
      }
    }

    #endregion

    #region Methods

    private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
    {
      MessageBox.Show(this, AssemblyHelpers.GetAssemblyTitle() + Environment.NewLine + "Version " + Assembly.GetEntryAssembly().GetName().Version, "About", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    private void AddButton_Click(object sender, EventArgs e)
    {
      this.EditProfile(new FtpProfile());
    }

    private void DeleteButton_Click(object sender, EventArgs e)
    {
      if (_profilesListBox.SelectedItem != null)
      {
        File.Delete(this.GetFileName((string)_profilesListBox.SelectedItem));
        this.LoadProfiles();
      }
    }

    private void EditButton_Click(object sender, EventArgs e)
    {
      if (_profilesListBox.SelectedItem != null)
      {
        using (Stream stream = File.OpenRead(this.GetFileName((string)_profilesListBox.SelectedItem)))
        {
          this.EditProfile((FtpProfile)_serializer.Deserialize(stream));
        }
      }
    }

    /// <summary>
    /// Saves the profile when accepted; a renamed one loses its old file.
    /// </summary>
    private void EditProfile(FtpProfile profile)
    {
      string previousName;

      previousName = profile.Name;

      using (ProfileEditDialog dialog = new ProfileEditDialog(profile))
      {
        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          if (previousName != null)
          {
            File.Delete(this.GetFileName(previousName));
          }

          using (Stream stream = File.Create(this.GetFileName(profile.Name)))
          {
            _serializer.Serialize(stream, profile);
          }

          this.LoadProfiles();
        }
      }
    }

    private string GetFileName(string name)
    {
      return Path.Combine(_dataFolder, name + ".xml");
    }

    private void InitializeComponent()
    {
      FlowLayoutPanel buttonsPanel;
      ToolStripMenuItem helpToolStripMenuItem;

      _profilesListBox = new ListBox { Dock = DockStyle.Fill, Name = "profilesListBox", Sorted = true };
      buttonsPanel = new FlowLayoutPanel { Dock = DockStyle.Right, FlowDirection = FlowDirection.TopDown, Width = 90 };
      buttonsPanel.Controls.Add(new Button { Name = "addButton", Text = "&Add..." });
      buttonsPanel.Controls.Add(new Button { Text = "&Edit..." });
      buttonsPanel.Controls.Add(new Button { Name = "deleteButton", Text = "&Delete" });
      buttonsPanel.Controls[0].Click += this.AddButton_Click;
      buttonsPanel.Controls[1].Click += this.EditButton_Click;
      buttonsPanel.Controls[2].Click += this.DeleteButton_Click;
      helpToolStripMenuItem = new ToolStripMenuItem("&Help");
      helpToolStripMenuItem.DropDownItems.Add("&About", null, this.AboutToolStripMenuItem_Click);
      _menuStrip = new MenuStrip { Visible = false };
      _menuStrip.Items.Add(helpToolStripMenuItem);
      this.ClientSize = new System.Drawing.Size(400, 260);
      this.Controls.Add(_profilesListBox);
      this.Controls.Add(buttonsPanel);
      this.Controls.Add(_menuStrip);
      this.MainMenuStrip = _menuStrip;
      this.Text = "FTP Profiles";
    }

    private void LoadProfiles()
    {
      _profilesListBox.Items.Clear();

      foreach (string fileName in Directory.GetFiles(_dataFolder, "*.xml"))
      {
        _profilesListBox.Items.Add(Path.GetFileNameWithoutExtension(fileName));
      }
    }

    #endregion
  }
}
