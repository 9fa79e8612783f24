/*
 * Exercises ProfileScheduler's run queue, its enabled switch and startup-only runs against real
 * copies. RunUntil subscribes to the Run event, starts the scheduler, calls the test's trigger
 * action and blocks until the expected number of runs have been raised. CreateScheduler wraps the
 * given profiles in a fresh ProfileSet.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Cyotek.CopyTools.ApplicationServices;
using Xunit;

namespace Cyotek.CopyTools.Tests.Core
{
  public class ProfileSchedulerTests
  {
    /// <summary>
    /// Each Run event adds its profile and signals the countdown. The wait fails the test if count
    /// runs do not arrive within 10 seconds, and the profiles are returned in the order their
    /// events were raised.
    /// </summary>
    private static List<Profile> RunUntil(ProfileScheduler scheduler, int count, Action start)
    {
      List<Profile> result = new List<Profile>();
      CountdownEvent done = new CountdownEvent(count);

      scheduler.Run += (sender, e) =>
      {
        result.Add(e.Profile);
        done.Signal();
      };
      scheduler.Start();
      start();
      Assert.True(done.Wait(10000));

      return result;
    }

    private static ProfileScheduler CreateScheduler(params Profile[] profiles)
    {
      ProfileSet set = new ProfileSet();

      foreach (Profile profile in profiles)
      {
        set.Profiles.Add(profile);
      }

      return new ProfileScheduler(new CopyToolsAppSettings()) { ProfileSet = set };
    }

    [Fact]
    public void Enqueue_RunsProfilesInTurnReportingStatusAndErrors()
    {
      using (TestFolder folder = new TestFolder())
      {
        List<StatusUpdateMode> modes = new List<StatusUpdateMode>();
        Profile first = folder.CreateProfile("First");
        Profile second = folder.CreateProfile("Second");

        folder.Write("source/a.txt", "a");
        // The second profile gets its own destination, so the two runs do not share a target
        // folder.
        second.Destination.Locations[0] = Path.Combine(folder.Root, "second");

        using (ProfileScheduler scheduler = CreateScheduler(first, second))
        using (new FileStream(folder.Write("source/locked.txt", "a"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
        {
          scheduler.StatusChanged += (sender, e) => modes.Add(e.UpdateMode);

          // The expected order shows that profiles run in the order they were enqueued.
          Assert.Equal(new[] { first, second }, RunUntil(scheduler, 2, () =>
          {
            scheduler.Enqueue(first, QueueReason.Manual);
            scheduler.Enqueue(second, QueueReason.Manual);
          }));
        }

        Assert.True(second.CompletedWithErrors);
        Assert.Contains("Copy failed", File.ReadAllText(first.LogFileName));
        Assert.NotNull(first.LastRun);
        Assert.True(File.Exists(Path.Combine(folder.Root, "second", "a.txt")));
        // Status updates should start with Counting, include Copying and finish with Completed.
        Assert.Equal(StatusUpdateMode.Counting, modes[0]);
        Assert.Contains(StatusUpdateMode.Copying, modes);
        Assert.Equal(StatusUpdateMode.Completed, modes[modes.Count - 1]);
      }
    }

    [Fact]
    public void Enabled_HoldsBackDueProfilesUntilSet()
    {
      using (TestFolder folder = new TestFolder())
      {
        Profile profile = folder.CreateProfile();

        // The profile is already a minute overdue, so it runs as soon as scheduling is allowed.
        profile.NextRun = DateTime.Now.AddMinutes(-1);
        profile.Interval = 60;

        using (ProfileScheduler scheduler = CreateScheduler(profile))
        {
          scheduler.Enabled = false;

          RunUntil(scheduler, 1, () =>
          {
            // The 1.5 second pause gives a disabled scheduler time to run the profile if it were
            // going to. Its status must still be None before Enabled is set back to true.
            Thread.Sleep(1500);
            Assert.Equal(ProfileStatus.None, profile.Status);
            scheduler.Enabled = true;
          });
        }

        Assert.Equal(ProfileStatus.Completed, profile.Status);
        // With Interval 60 the next run lands about 60 minutes after the run. Checking for more
        // than 58 minutes leaves room for the time the run itself took.
        Assert.True(profile.NextRun > DateTime.Now.AddMinutes(58));
      }
    }

    [Fact]
    public void StartupProfiles_RunWhenAskedButNotManualOnes()
    {
      using (TestFolder folder = new TestFolder())
      {
        Profile startup = folder.CreateProfile();
        Profile shutdown = folder.CreateProfile();
        Profile manual = folder.CreateProfile();

        startup.Schedule = ProfileSchedule.Startup;
        shutdown.Schedule = ProfileSchedule.Shutdown;
        // Including Manual alongside Startup is expected to keep this profile out of startup runs.
        manual.Schedule = ProfileSchedule.Shutdown | ProfileSchedule.Startup | ProfileSchedule.Manual;

        using (ProfileScheduler scheduler = CreateScheduler(startup, shutdown, manual))
        {
          // Only the profile scheduled purely for Startup should appear when the scheduler is
          // asked to run startup profiles.
          Assert.Equal(new[] { startup }, RunUntil(scheduler, 1, scheduler.RunStartupProfiles));
        }
      }
    }
  }
}
