/*
 * Turns a prepared list of file operations into disk changes. Run first asks the settings to wait
 * until each destination location has room for the bytes bound for it. It then walks the list,
 * raising StatusChanged before each step and passing it to Perform, which updates the tallies of
 * the ProfileRunResult shared by the whole run. Cancellation is checked only between operations,
 * so an operation already started finishes before the run stops.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Cyotek.CopyTools.ApplicationServices;

namespace Cyotek.CopyTools
{
  /// <summary>
  /// The copy engine: performs the operations that ActionBuilder found, in order, and logs the
  /// run. A failed operation is recorded and the run goes on; cancelling stops it with an
  /// OperationCanceledException.
  /// </summary>
  public class ActionProcessor
  {
    #region Events

    public event EventHandler<ProfileStatusEventArgs> StatusChanged;

    #endregion

    #region Properties

    public ICopyToolsAppSettings GlobalSettings { get; set; }

    public Profile Profile { get; set; }

    #endregion

    #region Methods

    public ProfileRunResult Run(FileOperationCollection operations, CancellationToken cancellationToken)
    {
      ProfileRunResult result;

      result = new ProfileRunResult();
      SystemLog.RaiseLogEvent(this.Profile, string.Format("Run started, {0} operations", operations.Count));

      try
      {
        foreach (string location in this.Profile.Destination.Locations)
        {
          long bytes;

          // Sums the source sizes of the copies whose destination begins with this location,
          // compared ordinally and so case-sensitively; sources that no longer exist are left out,
          // as reading their FileInfo length would throw.
          bytes = operations.Where(operation => operation.Operation == Operation.Copy && operation.Destination.StartsWith(location, StringComparison.Ordinal) && File.Exists(operation.Source)).Sum(operation => new FileInfo(operation.Source).Length);

          if (bytes > 0)
          {
            // With no settings the space check is skipped; a cancel during the wait ends the run
            // through the catch below.
            this.GlobalSettings?.WaitForDiskSpace(location, bytes, cancellationToken);
          }
        }

        for (int i = 0; i < operations.Count; i++)
        {
          cancellationToken.ThrowIfCancellationRequested();
          // Percent is the share already done: with 4 operations the events report 0, 25, 50 and
          // 75, and the 100 comes from the completion event.
          this.OnStatusChanged(new ProfileStatusEventArgs(this.Profile, i * 100 / operations.Count, StatusUpdateMode.Copying, operations[i]));
          this.Perform(operations[i], result);
        }
      }
      catch (OperationCanceledException)
      {
        SystemLog.RaiseLogEvent(this.Profile, "Run cancelled");
        // Rethrown so the caller sees the cancel; no completion line or completed event is raised.
        throw;
      }

      SystemLog.RaiseLogEvent(this.Profile, string.Format("Run completed{0}: {1} files copied, {2} bytes copied, {3} files deleted", result.CompletedWithErrors ? " with errors" : string.Empty, result.FilesCopied, result.BytesCopied, result.FilesDeleted));
      this.OnStatusChanged(new ProfileStatusEventArgs(this.Profile, 100, StatusUpdateMode.Completed, null));

      return result;
    }

    protected virtual void OnStatusChanged(ProfileStatusEventArgs e)
    {
      this.StatusChanged?.Invoke(this, e);
    }

    private void Perform(FileOperation operation, ProfileRunResult result)
    {
      try
      {
        switch (operation.Operation)
        {
          case Operation.Copy:
            // Overwrites an existing destination; the byte count is read from the new copy once it
            // exists.
            File.Copy(operation.Source, operation.Destination, true);
            result.FilesCopied++;
            result.BytesCopied += new FileInfo(operation.Destination).Length;
            break;

          case Operation.Create:
            Directory.CreateDirectory(operation.Destination);
            break;

          case Operation.Delete:
            File.Delete(operation.Destination);
            result.FilesDeleted++;
            break;

          // Deletes the folder and everything in it; neither this nor Create adds to any tally.
          case Operation.Remove:
            Directory.Delete(operation.Destination, true);
            break;
        }
      }
      catch (Exception ex)
      {
        result.Errors.Add(new FileOperationResult(operation, ex));
        // GetBaseException gives the innermost cause, not the message of a wrapping exception.
        SystemLog.RaiseLogEvent(this.Profile, string.Format("{0} failed: {1} {2}: {3}", operation.Operation, operation.Source, operation.Destination, ex.GetBaseException().Message));
      }
    }

    #endregion
  }
}
