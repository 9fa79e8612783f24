// Stand-in for the maker's FTP connection profile: a small working replacement, kept as XML by
// ProfileManagerDialog.
using System.ComponentModel;

namespace Cyotek.Net.Ftp.Profiles.Ui
{
  public class FtpProfile
  {
    public string Host { get; set; }

    public string Name { get; set; }

    public bool Passive { get; set; }

    [PasswordPropertyText(true)]
    public string Password { get; set; }

    public int Port { get; set; } = 21;

    public string RemoteFolder { get; set; }

    public string UserName { get; set; }
  }
}
