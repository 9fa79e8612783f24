/*
 * Opens the FTP profile manager dialog, adds a profile through its editor, then reopens the dialog
 * to find and delete it, checking the profile's XML file under the user settings folder at each
 * step.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cyotek.CopyTools.EndPoint.Ftp.ProfileManager;
using Cyotek.Net.Ftp.Profiles.Ui;
using Xunit;

namespace Cyotek.CopyTools.Tests.ProfileManager
{
  public class ProfileDialogFactoryTests
  {
    private static void Click(Form form, string buttonName)
    {
      ((Button)form.Controls.Find(buttonName, true)[0]).PerformClick();
    }

    [Fact]
    public void CreateProfileManagerDialog_KeepsProfilesInTheUserSettingsFolder()
    {
      string name;
      string fileName;

      // A GUID-based name avoids clashing with existing profiles in the shared settings folder.
      name = "test-" + Guid.NewGuid().ToString("N");
      fileName = Path.Combine(ApplicationEnvironment.UserSettingsFolder, "Profiles", name + ".xml");

      try
      {
        using (Form form = ProfileDialogFactory.CreateProfileManagerDialog())
        {
          Assert.Equal("CopyTools FTP Profile Manager", form.Text);

          form.Show();
          // The callback is set up before the Add click, and fills in the editor that click opens:
          // it names the profile on the property grid's object and accepts the dialog.
          Client.MainFormTests.Answer(editor =>
          {
            ((FtpProfile)((PropertyGrid)editor.Controls.Find("propertyGrid", true)[0]).SelectedObject).Name = name;
            ((Button)editor.AcceptButton).PerformClick();
          });
          Click(form, "addButton");

          Assert.True(File.Exists(fileName));
        }

        using (Form form = ProfileDialogFactory.CreateProfileManagerDialog())
        {
          ListBox profiles;

          profiles = (ListBox)form.Controls.Find("profilesListBox", true)[0];
          form.Show();

          // A freshly created dialog lists the saved profile by name, showing it was read back
          // from disk.
          Assert.Contains(name, profiles.Items.Cast<string>());

          profiles.SelectedItem = name;
          Click(form, "deleteButton");

          Assert.False(File.Exists(fileName));
        }
      }
      finally
      {
        // Removes the file even if an assertion failed before the Delete button was clicked.
        File.Delete(fileName);
      }
    }
  }
}
