/*
 * Checks which operations ActionBuilder plans for file times, sizes, subfolder walking, mirroring
 * and global name filters. Build runs the builder on a profile and reduces each operation to
 * "Operation Reason relative-path", which keeps expected results short and independent of the
 * temporary root.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Cyotek.CopyTools.ApplicationServices;
using Xunit;

namespace Cyotek.CopyTools.Tests.Core
{
  public class ActionBuilderTests
  {
    private static string[] Build(TestFolder folder, Profile profile)
    {
      // Deletes and removals carry only a destination, so the path falls back to Destination when
      // Source is null. Substring drops the root plus its trailing separator; for example,
      // "<root>/source/a.txt" becomes "source/a.txt".
      return new ActionBuilder { Profile = profile, GlobalSettings = new CopyToolsAppSettings() }.Build(CancellationToken.None).Select(operation => operation.Operation + " " + operation.Reason + " " + (operation.Source ?? operation.Destination).Substring(folder.Root.Length + 1)).ToArray();
    }

    [Fact]
    public void Build_CopiesOnlyMissingNewerOrResizedFiles()
    {
      using (TestFolder folder = new TestFolder())
      {
        folder.Write("source/missing.txt", "a");
        // newer.txt has the same size on both sides, but the source is dated now and the
        // destination a day earlier, so it should be chosen as SourceNewer.
        File.SetLastWriteTimeUtc(folder.Write("source/newer.txt", "a"), DateTime.UtcNow);
        File.SetLastWriteTimeUtc(folder.Write("destination/newer.txt", "a"), DateTime.UtcNow.AddDays(-1));
        // size.txt has the older source date, yet 3 bytes against 1 still makes it SizeDifferent.
        // same.txt matches in size and has the older source, so no action is expected for it.
        File.SetLastWriteTimeUtc(folder.Write("source/size.txt", "abc"), DateTime.UtcNow.AddDays(-1));
        folder.Write("destination/size.txt", "a");
        File.SetLastWriteTimeUtc(folder.Write("source/same.txt", "a"), DateTime.UtcNow.AddDays(-1));
        folder.Write("destination/same.txt", "a");

        // The destination root already exists from the writes above, so no Create entry appears.
        Assert.Equal(new[] { "Copy DestinationMissing source/missing.txt", "Copy SourceNewer source/newer.txt", "Copy SizeDifferent source/size.txt" }, Build(folder, folder.CreateProfile()));
      }
    }

    [Fact]
    public void Build_WalksSubFoldersOnlyWhenIncluded()
    {
      using (TestFolder folder = new TestFolder())
      {
        Profile profile;

        folder.Write("source/one/a.txt", "a");
        folder.Write("source/two/b.txt", "b");
        profile = folder.CreateProfile();

        profile.IncludeSubFolders = false;
        // All files sit in subfolders, so without IncludeSubFolders only the root Create is
        // planned. Create entries report the source directory path.
        Assert.Equal(new[] { "Create DestinationMissing source" }, Build(folder, profile));

        profile.IncludeSubFolders = true;
        // Even with the multithreaded flag, the expected order puts each folder's Create directly
        // before that folder's files.
        profile.CopyFlags = CopyFlags.MultiThreadedDirectory;
        Assert.Equal(new[] { "Create DestinationMissing source", "Create DestinationMissing source/one", "Copy DestinationMissing source/one/a.txt", "Create DestinationMissing source/two", "Copy DestinationMissing source/two/b.txt" }, Build(folder, profile));
      }
    }

    [Fact]
    public void Build_MirrorDeletesWhatTheSourceLacks()
    {
      using (TestFolder folder = new TestFolder())
      {
        Profile profile;

        folder.Write("destination/old.txt", "a");
        folder.Write("destination/old/b.txt", "b");
        profile = folder.CreateProfile();

        Assert.Empty(Build(folder, profile));

        profile.CopyFlags = CopyFlags.Mirror;
        // Only the top-level "old" folder is expected as a Remove; its file b.txt gets no separate
        // Delete.
        Assert.Equal(new[] { "Delete SourceMissing destination/old.txt", "Remove SourceMissing destination/old" }, Build(folder, profile));
      }
    }

    [Fact]
    public void Build_GlobalFiltersExcludeMatchingNames()
    {
      using (TestFolder folder = new TestFolder())
      {
        Directory.CreateDirectory(folder.Destination);
        folder.Write("source/keep.txt", "a");
        folder.Write("source/skip.TMP", "a");
        folder.Write("source/cache/c.txt", "a");
        // The filter is written through a throwaway instance, while Build creates its own. The
        // next assertion passes only if the value reaches that separate instance.
        new CopyToolsAppSettings().GlobalFilters = "*.tmp; cach?";

        // The "*.tmp" filter excludes skip.TMP despite the case difference, and "cach?" excludes
        // the cache folder together with its contents.
        Assert.Equal(new[] { "Copy DestinationMissing source/keep.txt" }, Build(folder, folder.CreateProfile()));
      }
    }
  }
}
