using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cyotek.CopyTools
{
  /// <summary>
  /// The form in which a profile set is written to its file.
  /// </summary>
  [XmlRoot("ProfileSet")]
  public class ProfileSetDocument
  {
    #region Properties

    public List<ProfileGroup> Groups { get; set; } = new List<ProfileGroup>();

    public List<Profile> Profiles { get; set; } = new List<Profile>();

    [XmlAttribute]
    public string Version { get; set; } = "1.0.0.0";

    #endregion
  }
}
