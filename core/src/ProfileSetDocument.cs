/*
 * Holds a profile set for XML serialization under a ProfileSet root: lists of groups and profiles,
 * which start empty, and a Version attribute.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cyotek.CopyTools
{
  [XmlRoot("ProfileSet")]
  public class ProfileSetDocument
  {
    public List<ProfileGroup> Groups { get; set; } = new List<ProfileGroup>();

    public List<Profile> Profiles { get; set; } = new List<Profile>();

    [XmlAttribute]
    public string Version { get; set; } = "1.0.0.0";
  }
}
