/*
 * Part of the console class: runs one profile and turns its outcome into an exit code. It shares
 * the class's cancellation source with the Ctrl+C handler below.
 */
using System;
using Cyotek.CopyTools.ApplicationServices;

namespace Cyotek.CopyTools.CommandLineInterface
{
  internal partial class CopyToolsConsole
  {
    #region Methods

    /// <summary>
    /// Builds and performs the profile's operations, then prints the failures and the totals.
    /// Ctrl+C cancels the run.
    /// </summary>
    private ExitCode RunProfile(Profile profile, ICopyToolsAppSettings appSettings)
    {
      ExitCode result;
      ActionBuilder builder;
      ActionProcessor processor;
      ProfileRunResult runResult;

      builder = new ActionBuilder
      {
        Profile = profile,
        GlobalSettings = appSettings
      };

      processor = new ActionProcessor
      {
        Profile = profile,
        GlobalSettings = appSettings
      };

      // Progress and disk events are routed to this class's console handlers for the length of the
      // run.
      builder.BuildProgress += this.builder_BuildProgress;
      appSettings.DiskCheckStarted += this.appSettings_DiskCheckStarted;
      appSettings.DiskCheckComplete += this.appSettings_DiskCheckComplete;
      appSettings.DiskError += this.appSettings_DiskError;
      appSettings.DiskSpaceWaitStarted += this.appSettings_DiskSpaceWaitStarted;
      Console.CancelKeyPress += this.Console_CancelKeyPress;

      try
      {
        // The build completes before the processor starts, and both receive the same token, so
        // Ctrl+C during the build ends it with OperationCanceledException.
        runResult = processor.Run(builder.Build(_cancellationTokenSource.Token), _cancellationTokenSource.Token);

        this.Print(runResult.Errors);
        this.PrintSummary(runResult);

        // Any error in the result gives Failed, even when the other files were copied.
        result = runResult.CompletedWithErrors ? ExitCode.Failed : ExitCode.Success;
      }
      catch (OperationCanceledException)
      {
        // A cancelled run prints neither the errors nor the summary. Other exceptions, such as a
        // missing source folder, are not caught here.
        result = ExitCode.Canceled;
      }
      finally
      {
        // The handler is removed in every case, so a later Ctrl+C is not caught by a finished run.
        Console.CancelKeyPress -= this.Console_CancelKeyPress;
      }

      return result;
    }

    private void Console_CancelKeyPress(object sender, ConsoleCancelEventArgs e)
    {
      // Setting Cancel keeps the process alive, so the run can stop and return Canceled.
      e.Cancel = true;
      _cancellationTokenSource.Cancel();
    }

    #endregion
  }
}
