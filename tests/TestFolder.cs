/*
 * Gives each test a unique temporary root holding a source folder, a destination path that is not
 * yet created, the config home and the log folder. The constructor redirects process-wide settings
 * to that root, and the assembly attribute turns off parallel test runs so tests sharing this
 * state do not interfere. Dispose deletes the whole tree.
 */
using System;
using System.IO;
using Cyotek;
using Cyotek.CopyTools;
using Cyotek.CopyTools.ApplicationServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cyotek.CopyTools.Tests
{
  /// <summary>
  /// A temporary folder with a source and a destination, settings kept in memory and the log
  /// inside the folder.
  /// </summary>
  internal sealed class TestFolder : IDisposable
  {
    public TestFolder()
    {
      this.Root = Path.Combine(Path.GetTempPath(), "ct-" + Guid.NewGuid().ToString("N"));
      this.Source = Path.Combine(this.Root, "source");
      this.Destination = Path.Combine(this.Root, "destination");
      Directory.CreateDirectory(this.Source);
      // Points the XDG config home at the temporary root, so configuration written during tests
      // lands there.
      Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", this.Root);
      // A new default SettingsKey keeps settings from earlier tests out of this one.
      SettingsKey.DefaultSettings = new SettingsKey();
      new CopyToolsAppSettings().LogPath = Path.Combine(this.Root, "logs");
    }

    public string Destination { get; }

    public string Root { get; }

    public string Source { get; }

    public Profile CreateProfile(string name = "Backup")
    {
      Profile profile;

      // Subfolders are on by default because most tests copy nested files.
      profile = new Profile { Name = name, IncludeSubFolders = true };
      profile.Source.Locations.Add(this.Source);
      profile.Destination.Locations.Add(this.Destination);

      return profile;
    }

    public string SaveProfileSet(params Profile[] profiles)
    {
      ProfileSet set;
      string fileName;

      set = new ProfileSet();
      fileName = Path.Combine(this.Root, "profiles.xml");

      foreach (Profile profile in profiles)
      {
        set.Profiles.Add(profile);
      }

      // Every call writes to the same profiles.xml, so a later call in a test replaces the earlier
      // set.
      set.Save(fileName);

      return fileName;
    }

    public string Write(string relativePath, string text)
    {
      string path;

      path = Path.Combine(this.Root, relativePath);
      // Parent folders are created first, so nested paths such as "source/sub/b.txt" work. Returns
      // the full path for callers that set file times or open locks on it.
      Directory.CreateDirectory(Path.GetDirectoryName(path));
      File.WriteAllText(path, text);

      return path;
    }

    public void Dispose()
    {
      // The recursive delete removes the source, destination, logs and anything else written under
      // the root.
      Directory.Delete(this.Root, true);
    }
  }
}
