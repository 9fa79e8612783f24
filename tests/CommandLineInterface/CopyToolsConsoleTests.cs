/*
 * Drives the command-line front end end to end by building real source files and a saved profile
 * set in a temporary folder, then checking exit codes, console text, copied files and the system
 * log. The Run helper swaps Console.Out for a StringWriter around a single CopyToolsConsole.Run
 * call, so each test can assert on exactly what that run printed. Tests cover a real copy, the
 * preview formats, bad or missing arguments, and a source file held locked during the run.
 */
using System;
using System.IO;
using Cyotek.CopyTools.ApplicationServices;
using Cyotek.CopyTools.CommandLineInterface;
using Cyotek.CopyTools.Tests;
using Xunit;

namespace Cyotek.CopyTools.Tests.CommandLineInterface
{
  public class CopyToolsConsoleTests
  {
    /// <summary>
    /// Returns the exit code and hands back everything the console wrote. The original writer is
    /// put back straight after the run so later output is not captured.
    /// </summary>
    private static int Run(out string output, params string[] args)
    {
      TextWriter previous;
      StringWriter writer;
      int result;

      previous = Console.Out;
      writer = new StringWriter();
      Console.SetOut(writer);
      result = new CopyToolsConsole(args).Run();
      Console.SetOut(previous);
      output = writer.ToString();

      return result;
    }

    [Fact]
    public void Run_CopiesFilesPrintsSummaryAndLogs()
    {
      using (TestFolder folder = new TestFolder())
      {
        string output;

        folder.Write("source/a.txt", "hello");
        folder.Write("source/sub/b.txt", "world!");

        // The profile is named "Backup" and the argument is lowercase "backup", so the test
        // expects names to match regardless of case. The byte count is 5 for "hello" plus 6 for
        // "world!", giving 11 from 2 files.
        Assert.Equal(0, Run(out output, "backup", "--profileset", folder.SaveProfileSet(folder.CreateProfile())));

        Assert.Equal("world!", File.ReadAllText(Path.Combine(folder.Destination, "sub", "b.txt")));
        Assert.Contains("COMPLETED WITHOUT ERRORS", output);
        Assert.Contains("Files Copied:  2", output);
        Assert.Contains("Bytes Copied:  11", output);
        Assert.Contains("Backup: Run completed: 2 files copied", File.ReadAllText(SystemLog.FileName));
      }
    }

    [Fact]
    public void Preview_ListsOrSumsUpInEachFormatWithoutCopying()
    {
      using (TestFolder folder = new TestFolder())
      {
        string list;
        string table;
        string summary;
        string set;

        folder.Write("source/a.txt", "hello");
        set = folder.SaveProfileSet(folder.CreateProfile());

        // The three runs cover the default list format, an explicit table format given in upper
        // case, and summary mode via the short "-p" and "-s" switches. All three reuse the same
        // saved set.
        Assert.Equal(0, Run(out list, "Backup", "-ps", set, "--preview"));
        Assert.Equal(0, Run(out table, "Backup", "-ps", set, "-p", "--format", "TABLE"));
        Assert.Equal(0, Run(out summary, "Backup", "-ps", set, "-p", "-s"));

        Assert.Contains("Source: " + Path.Combine(folder.Source, "a.txt"), list);
        Assert.Contains("Copy   " + Path.Combine(folder.Source, "a.txt"), table);
        Assert.Contains("Missing", table);
        // The single directory to create is the destination root, which nothing has made yet.
        Assert.Contains("Directories to create: 1", list);
        Assert.Contains("Files to copy: 1", table);
        Assert.DoesNotContain("No copy actions identified.", list);
        // Summary mode prints totals but no per-file "Source:" lines.
        Assert.DoesNotContain("Source:", summary);
        Assert.Contains("Files to copy: 1", summary);
        // Preview must leave the destination untouched, so the folder still does not exist after
        // all three runs.
        Assert.False(Directory.Exists(folder.Destination));
      }
    }

    [Fact]
    public void BadOrNoArguments_ReturnInvalidArgumentOrShowHelp()
    {
      using (TestFolder folder = new TestFolder())
      {
        string output;
        string set;

        set = folder.SaveProfileSet(folder.CreateProfile());

        // An unknown profile name and a set file that does not exist both give InvalidArgument.
        // Running with no arguments at all shows help that mentions the --profileset switch.
        Assert.Equal((int)ExitCode.InvalidArgument, Run(out output, "Other", "--profileset", set));
        Assert.Equal((int)ExitCode.InvalidArgument, Run(out output, "Backup", "--profileset", set + ".missing"));
        Assert.Equal((int)ExitCode.HelpDisplayed, Run(out output));
        Assert.Contains("--profileset", output);
      }
    }

    [Fact]
    public void UnreadableSourceFile_CompletesWithErrors()
    {
      using (TestFolder folder = new TestFolder())
      {
        string output;

        folder.Write("source/good.txt", "hello");

        // FileShare.None keeps the file locked for the whole run, so the copy of it fails. The
        // lock is released before the file checks that follow.
        using (new FileStream(folder.Write("source/locked.txt", "a"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
        {
          Assert.Equal((int)ExitCode.Failed, Run(out output, "Backup", "--profileset", folder.SaveProfileSet(folder.CreateProfile())));
        }

        Assert.Contains("COMPLETED WITH ERRORS", output);
        Assert.Contains("Source: " + Path.Combine(folder.Source, "locked.txt"), output);
        // The readable file is still copied, so one failure does not stop the rest of the run.
        Assert.True(File.Exists(Path.Combine(folder.Destination, "good.txt")));
        Assert.Contains("Copy failed", File.ReadAllText(SystemLog.FileName));
      }
    }
  }
}
