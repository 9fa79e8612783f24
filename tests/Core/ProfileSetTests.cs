/*
 * Checks that a ProfileSet saves itself on each change when AutoSave is on, and that Load accepts
 * a minimal XML set in the older format.
 */
using System.IO;
using Xunit;

namespace Cyotek.CopyTools.Tests.Core
{
  public class ProfileSetTests
  {
    [Fact]
    public void AutoSave_SavesEachChange()
    {
      using (TestFolder folder = new TestFolder())
      {
        ProfileSet set;
        ProfileSet loaded;
        Profile profile;

        set = new ProfileSet { FileName = Path.Combine(folder.Root, "set.xml"), AutoSave = true };
        profile = folder.CreateProfile();
        profile.Category = new ProfileGroup { Name = "Work" };
        set.Groups.Add(profile.Category);
        set.Profiles.Add(profile);
        // The rename comes after the profile was added, so the reloaded name shows that edits to
        // member profiles are saved too.
        profile.Name = "Renamed";

        loaded = new ProfileSet();
        loaded.Load(set.FileName);

        Assert.Equal("Renamed", loaded.Profiles[0].Name);
        // The profile's category must come back as the same object as the loaded group, not a
        // separate copy.
        Assert.Same(loaded.Groups[0], loaded.Profiles[0].Category);
      }
    }

    [Fact]
    public void Load_RecognisesTheOldFormat()
    {
      using (TestFolder folder = new TestFolder())
      {
        ProfileSet set;
        string fileName;

        fileName = folder.Write("old.xml", "<ProfileSet Version=\"1.0.0.0\"><Profiles><Profile><Name>Old</Name></Profile></Profiles></ProfileSet>");
        set = new ProfileSet();

        // IsProject tells files apart by their content, returning false for XML with another root
        // element.
        Assert.True(ProfileSet.IsProject(fileName));
        Assert.False(ProfileSet.IsProject(folder.Write("other.xml", "<Other />")));
        set.Load(fileName);

        Assert.Equal(new System.Version(1, 0, 0, 0), set.FileVersion);
        Assert.Equal("Old", set.Profiles[0].Name);
      }
    }
  }
}
