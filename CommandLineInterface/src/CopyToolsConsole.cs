/*
 * Runs a single named profile from a profile set file, either for real or as a preview. The static
 * entry point configures settings storage, the session and plugin assembly resolution, then hands
 * control to the runner, which calls the instance Main. That method loads the profile set, finds
 * the profile, and either previews the built file operations or runs the profile. Preview output
 * is a coloured list or a padded table, followed by counts per operation type, and the session is
 * saved on exit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Cyotek.CLI;
using Cyotek.CopyTools.ApplicationServices;
using Cyotek.CopyTools.Persistence;
using static Cyotek.EnumExtensions;

namespace Cyotek.CopyTools.CommandLineInterface
{
  internal partial class CopyToolsConsole : ConsoleRunner
  {
    #region Fields

    /// <summary>
    /// Created fresh for each run inside a using block in Main; PreviewActions reads its token, so
    /// it must only be called while that block is active.
    /// </summary>
    private CancellationTokenSource _cancellationTokenSource;

    #endregion

    #region Constructors

    public CopyToolsConsole(IEnumerable<string> commandLine)
            : base(commandLine)
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// The settings, session and plugin assembly path are all set up before the runner is
    /// constructed and run; the plugin path is the directory holding the executing assembly.
    /// </summary>
    private static int Main(string[] args)
    {
      SettingsKey.DefaultSettings = new RegistrySettingsKey();

      Session.Initialize();

      PluginManager.InitializeAssemblyResolver();

      PluginManager.AddAssemblyPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
      return new CopyToolsConsole(args).Run();
    }

    protected override string GetHelpResourceName()
    {
      return "Cyotek.CopyTools.CommandLineInterface.help.txt";
    }

    protected override int Main()
    {
      ExitCode result;
      CopyOptions arguments;

      arguments = new CopyOptions(this.CommandLine);

      // An empty or missing profile set path falls back to the default file name, which is then
      // subject to the same existence check.
      if (string.IsNullOrEmpty(arguments.ProfileSetPath))
      {
        arguments.ProfileSetPath = ProfileSet.DefaultFileName;
      }

      if (!File.Exists(arguments.ProfileSetPath))
      {
        result = ExitCode.InvalidArgument;
      }
      else
      {
        ProfileSet profileSet;
        Profile profile;

        profileSet = new ProfileSet();
        profileSet.Load(arguments.ProfileSetPath);

        // The lookup ignores case, so "Backup" matches "backup". SingleOrDefault returns null when
        // nothing matches, but throws if two profiles match.
        profile = profileSet.Profiles.SingleOrDefault(x => string.Equals(x.Name, arguments.ProfileName, StringComparison.OrdinalIgnoreCase));
        if (profile == null)
        {
          result = ExitCode.InvalidArgument;
        }
        else
        {
          ICopyToolsAppSettings appSettings;

          appSettings = new CopyToolsAppSettings();
          using (_cancellationTokenSource = new CancellationTokenSource())
          {
            // A preview only reports the planned operations and always returns Success, even when
            // none are found.
            if (arguments.Preview)
            {
              this.PreviewActions(profile, arguments.Format, appSettings, arguments.Summary);
              result = ExitCode.Success;
            }
            else
            {
              result = this.RunProfile(profile, appSettings);
            }
          }
        }
      }

      return (int)result;
    }

    protected override void OnExit()
    {
      // The session is saved before the base class finishes exiting.
      Session.Save();
      base.OnExit();
    }

    private ConsoleColor GetColorForFileAction(FileOperation action)
    {
      return this.GetColorForOperation(action.Operation);
    }

    /// <summary>
    /// Copy and Create both show green, Delete yellow and Remove red; any other operation value
    /// falls back to cyan.
    /// </summary>
    private ConsoleColor GetColorForOperation(Operation operation)
    {
      ConsoleColor result;

      switch (operation)
      {
        case Operation.Copy:
          result = ConsoleColor.Green;
          break;

        case Operation.Delete:
          result = ConsoleColor.Yellow;
          break;

        case Operation.Remove:
          result = ConsoleColor.Red;
          break;

        case Operation.Create:
          result = ConsoleColor.Green;
          break;

        default:
          result = ConsoleColor.Cyan;
          break;
      }

      return result;
    }

    private void PreviewActions(Profile profile, OutputFormat outputFormat, ICopyToolsAppSettings globalSettings, bool summaryOnly)
    {
      ActionBuilder builder;
      FileOperationCollection fileOperations;
      int directoriesToCreateCount;
      int directoriesToDeleteCount;
      int filesToCopyCount;
      int filesToDeleteCount;

      builder = new ActionBuilder
      {
        Profile = profile,
        GlobalSettings = globalSettings
      };

      fileOperations = builder.Build(_cancellationTokenSource.Token);

      directoriesToCreateCount = 0;
      directoriesToDeleteCount = 0;
      filesToCopyCount = 0;
      filesToDeleteCount = 0;

      // Only the four known operation types are counted; an operation with any other value is
      // skipped and appears in none of the totals.
      for (int i = 0; i < fileOperations.Count; i++)
      {
        FileOperation operation;

        operation = fileOperations[i];

        switch (operation.Operation)
        {
          case Operation.Copy:
            filesToCopyCount++;
            break;

          case Operation.Delete:
            filesToDeleteCount++;
            break;

          case Operation.Create:
            directoriesToCreateCount++;
            break;

          case Operation.Remove:
            directoriesToDeleteCount++;
            break;
        }
      }

      // The output format is only checked when the full listing is wanted, so an unknown format
      // throws only when summary mode is off.
      if (!summaryOnly)
      {
        switch (outputFormat)
        {
          case OutputFormat.List:
            this.PreviewTree(fileOperations);
            break;

          case OutputFormat.Table:
            this.PreviewTable(fileOperations);
            break;

          default:
            throw new ArgumentOutOfRangeException(nameof(outputFormat), outputFormat, null);
        }
      }

      this.WriteLine();
      // The four totals are printed even when the list is empty, so an empty preview shows the
      // message followed by four zero counts.
      if (fileOperations.Count == 0)
      {
        this.WriteLine("No copy actions identified.");
      }
      this.WriteLine(string.Format(CultureInfo.InvariantCulture, "Directories to create: {0}", directoriesToCreateCount));
      this.WriteLine(string.Format(CultureInfo.InvariantCulture, "Files to copy: {0}", filesToCopyCount));
      this.WriteLine(string.Format(CultureInfo.InvariantCulture, "Files to delete: {0}", filesToDeleteCount));
      this.WriteLine(string.Format(CultureInfo.InvariantCulture, "Directories to delete: {0}", directoriesToDeleteCount));
    }

    /// <summary>
    /// Each result is expected to carry an exception, because its innermost message is written as
    /// the error line.
    /// </summary>
    private void Print(FileOperationResultCollection results)
    {
      for (int i = 0; i < results.Count; i++)
      {
        FileOperationResult result;
        FileOperation operation;

        result = results[i];
        operation = result.Operation;
        this.WriteLine(operation.Operation.GetEnumDescription(), this.GetColorForFileAction(operation));
        this.WriteLine(string.Format("    Source: {0}", operation.Source));
        this.WriteLine(string.Format("    Destination: {0}", operation.Destination));
        this.WriteLine(string.Format("    Error: {0}", result.Exception.GetBaseException().Message));
        this.WriteLine();
      }
    }

    private void PrintSummary(ProfileRunResult result)
    {
      this.WriteLine();
      this.Write("Status:    ");
      if (result.CompletedWithErrors)
      {
        this.WriteLine("COMPLETED WITH ERRORS", ConsoleColor.Red);
      }
      else
      {
        this.WriteLine("COMPLETED WITHOUT ERRORS", ConsoleColor.Green);
      }
      this.WriteLine(string.Format("Files Copied:  {0}", result.FilesCopied.ToString(CultureInfo.InvariantCulture)));
      this.WriteLine(string.Format("Bytes Copied:  {0}", result.BytesCopied.ToString()));
      this.WriteLine(string.Format("Files Deleted: {0}", result.FilesDeleted.ToString(CultureInfo.InvariantCulture)));
    }

    /// <summary>
    /// The disk check handlers come in pairs: each Started handler begins an action, and either
    /// DiskCheckComplete or DiskError closes it as finished.
    /// </summary>
    private void appSettings_DiskCheckComplete(object sender, EventArgs e)
    {
      this.EndAction(ActionResult.Finished);
    }

    private void appSettings_DiskCheckStarted(object sender, EventArgs e)
    {
      this.BeginAction("Checking available disk space...");
    }

    private void appSettings_DiskError(object sender, EventArgs e)
    {
      this.EndAction(ActionResult.Finished);
    }

    private void appSettings_DiskSpaceWaitStarted(object sender, EventArgs e)
    {
      this.BeginAction("Waiting for free disk space...");
    }

    private void builder_BuildProgress(object sender, FileOperationProgressEventArgs e)
    {
    }

    /// <summary>
    /// Two passes are used: the first finds the longest source and destination so that every row in
    /// the second pass pads to the same column width.
    /// </summary>
    private void PreviewTable(FileOperationCollection fileOperations)
    {
      short[] widths;
      short sourceWidth;
      short destinationWidth;

      sourceWidth = 0;
      destinationWidth = 0;

      for (int i = 0; i < fileOperations.Count; i++)
      {
        FileOperation operation;
        short length;

        operation = fileOperations[i];
        if (operation.Source != null)
        {
          // A null path leaves the width unchanged. For example, the sources "a.txt" and
          // "dir/b.txt" give a source column 9 characters wide.
          length = (short)operation.Source.Length;
          if (length > sourceWidth)
          {
            sourceWidth = length;
          }
        }

        if (operation.Destination != null)
        {
          length = (short)operation.Destination.Length;
          if (length > destinationWidth)
          {
            destinationWidth = length;
          }
        }
      }

      // The columns are action, source, destination and reason. The action and reason columns use
      // fixed widths of 6 and 10, and PadRight never truncates a longer description.
      widths = new short[] { 6, sourceWidth, destinationWidth, 10 };

      for (int i = 0; i < fileOperations.Count; i++)
      {
        this.PreviewTable(fileOperations[i], widths);
      }
    }

    private void PreviewTable(FileOperation operation, short[] widths)
    {
      string action;
      ConsoleColor foreground;

      action = operation.Operation.GetEnumDescription().PadRight(widths[0]);
      foreground = this.GetColorForFileAction(operation);

      this.Write(action, foreground);
      this.Write(' ');

      // A null source or destination prints as blanks padded to the column width, so the following
      // columns stay aligned.
      this.Write((operation.Source ?? string.Empty).PadRight(widths[1]));

      this.Write(' ');

      this.Write((operation.Destination ?? string.Empty).PadRight(widths[2]));

      this.Write(' ');
      this.Write(operation.Reason.GetEnumDescription().PadRight(widths[3]));
      this.WriteLine();
    }

    private void PreviewTree(FileOperationCollection fileOperations)
    {
      for (int i = 0; i < fileOperations.Count; i++)
      {
        this.PreviewTree(fileOperations[i]);
      }
    }

    /// <summary>
    /// Each operation becomes a block: its coloured description, its source and destination lines,
    /// and then a blank separator line.
    /// </summary>
    private void PreviewTree(FileOperation operation)
    {
      this.WriteLine(operation.Operation.GetEnumDescription(), this.GetColorForFileAction(operation));

      this.WriteLine(string.Format("Source: {0}", operation.Source));

      this.WriteLine(string.Format("Destination: {0}", operation.Destination));

      this.WriteLine();
    }

    #endregion
  }
}
