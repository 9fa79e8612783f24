/*
 * Build compares every source folder with every destination folder and recurses through
 * BuildFolder, appending operations to one collection in ordinal name order. Nothing on disk is
 * changed; the result is only a list for a processor or a preview to act on. Filters come from
 * GlobalSettings as a semicolon list and become anchored, case-insensitive regular expressions
 * tested against bare names. Cancellation is checked once for each folder visited.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Cyotek.CopyTools.ApplicationServices;

namespace Cyotek.CopyTools
{
  /// <summary>
  /// Works out what a profile's run has to do: copy each source file that is missing from a
  /// destination, newer than the one there or of another size; create each missing folder; with
  /// CopyFlags.Mirror, delete the files and remove the folders that the source lacks. Names that
  /// match a global filter are left out.
  /// </summary>
  public class ActionBuilder
  {
    #region Events

    /// <summary>
    /// Raised once for each folder visited, with newly created arguments; with parallel scanning it
    /// can be raised from worker threads.
    /// </summary>
    public event EventHandler<FileOperationProgressEventArgs> BuildProgress;

    #endregion

    #region Properties

    public ICopyToolsAppSettings GlobalSettings { get; set; }

    public Profile Profile { get; set; }

    #endregion

    #region Methods

    public FileOperationCollection Build(CancellationToken cancellationToken)
    {
      FileOperationCollection result;
      Regex[] filters;

      result = new FileOperationCollection();
      // Example: "*.tmp" is escaped to \*\.tmp and becomes ^.*\.tmp$, while "?" matches one
      // character. Entries are trimmed and empty ones skipped; a null setting or a null
      // GlobalSettings gives no filters.
      filters = (this.GlobalSettings?.GlobalFilters ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(filter => new Regex("^" + Regex.Escape(filter.Trim()).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase)).ToArray();

      foreach (string source in this.Profile.Source.Locations)
      {
        // A missing source folder aborts the whole build, including any operations already
        // gathered for earlier sources.
        if (!Directory.Exists(source))
        {
          throw new CopyToolsException(string.Format("The source folder {0} was not found.", source));
        }

        // Every source is walked against every destination, so two sources and three destinations
        // give six walks.
        foreach (string destination in this.Profile.Destination.Locations)
        {
          this.BuildFolder(source, destination, filters, result, cancellationToken);
        }
      }

      return result;
    }

    protected virtual void OnBuildProgress(FileOperationProgressEventArgs e)
    {
      this.BuildProgress?.Invoke(this, e);
    }

    /// <summary>
    /// Tested in order: destination missing, source written later (UTC), then a different length.
    /// Example: equal times with 10 and 12 bytes gives SizeDifferent. A destination that is newer
    /// but the same size gives null, meaning no copy.
    /// </summary>
    private static OperationReason? GetCopyReason(string source, string destination)
    {
      OperationReason? result;
      FileInfo sourceInfo;
      FileInfo destinationInfo;

      sourceInfo = new FileInfo(source);
      destinationInfo = new FileInfo(destination);

      if (!destinationInfo.Exists)
      {
        result = OperationReason.DestinationMissing;
      }
      else if (sourceInfo.LastWriteTimeUtc > destinationInfo.LastWriteTimeUtc)
      {
        result = OperationReason.SourceNewer;
      }
      else if (sourceInfo.Length != destinationInfo.Length)
      {
        result = OperationReason.SizeDifferent;
      }
      else
      {
        result = null;
      }

      return result;
    }

    private static string[] GetNames(string[] paths, Regex[] filters)
    {
      // Keeps bare names that match no filter, sorted ordinally, so "B" sorts before "a".
      return paths.Select(Path.GetFileName).Where(name => !filters.Any(filter => filter.IsMatch(name))).OrderBy(name => name, StringComparer.Ordinal).ToArray();
    }

    private void BuildFolder(string source, string destination, Regex[] filters, FileOperationCollection operations, CancellationToken cancellationToken)
    {
      string[] folders;
      bool destinationExists;

      // A cancel ends the build with OperationCanceledException at the next folder.
      cancellationToken.ThrowIfCancellationRequested();
      this.OnBuildProgress(new FileOperationProgressEventArgs());

      destinationExists = Directory.Exists(destination);

      // A missing destination folder gets a Create before its copies; every file in it then counts
      // as DestinationMissing.
      if (!destinationExists)
      {
        operations.Add(new FileOperation(Operation.Create, source, destination, OperationReason.DestinationMissing));
      }

      foreach (string name in GetNames(Directory.GetFiles(source), filters))
      {
        string sourceFile;
        string destinationFile;
        OperationReason? reason;

        sourceFile = Path.Combine(source, name);
        destinationFile = Path.Combine(destination, name);
        reason = GetCopyReason(sourceFile, destinationFile);

        if (reason.HasValue)
        {
          operations.Add(new FileOperation(Operation.Copy, sourceFile, destinationFile, reason.Value));
        }
      }

      // Filtered folders drop out on both sides, so they are neither scanned nor removed.
      folders = GetNames(Directory.GetDirectories(source), filters);

      // Mirror removals apply only to a destination that already exists, because a new folder
      // holds nothing extra.
      if (destinationExists && (this.Profile.CopyFlags & CopyFlags.Mirror) != 0)
      {
        // A destination file is deleted when the source has no file of that name, even if the
        // source has a folder of that name.
        foreach (string name in GetNames(Directory.GetFiles(destination), filters).Where(name => !File.Exists(Path.Combine(source, name))))
        {
          operations.Add(new FileOperation(Operation.Delete, null, Path.Combine(destination, name), OperationReason.SourceMissing));
        }

        // Except compares names case-sensitively and also drops duplicate names.
        foreach (string name in GetNames(Directory.GetDirectories(destination), filters).Except(folders))
        {
          operations.Add(new FileOperation(Operation.Remove, null, Path.Combine(destination, name), OperationReason.SourceMissing));
        }
      }

      // Without IncludeSubFolders only the top folder's files are compared, although Mirror still
      // removes destination subfolders that are missing from the source.
      if (this.Profile.IncludeSubFolders)
      {
        // Each subfolder fills its own collection, and the collections are appended afterwards in
        // folder order, so the result has the same order as a sequential scan.
        if ((this.Profile.CopyFlags & CopyFlags.MultiThreadedDirectory) != 0)
        {
          FileOperationCollection[] parts;

          parts = new FileOperationCollection[folders.Length];

          Parallel.For(0, folders.Length, i =>
                                          {
                                            parts[i] = new FileOperationCollection();
                                            this.BuildFolder(Path.Combine(source, folders[i]), Path.Combine(destination, folders[i]), filters, parts[i], cancellationToken);
                                          });

          foreach (FileOperationCollection part in parts)
          {
            operations.AddRange(part);
          }
        }
        else
        {
          foreach (string name in folders)
          {
            this.BuildFolder(Path.Combine(source, name), Path.Combine(destination, name), filters, operations, cancellationToken);
          }
        }
      }
    }

    #endregion
  }
}
