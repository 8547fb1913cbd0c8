/*
 * Tests the Helper library: the settings file, trial dates, installer arguments, scan folder
 * lists, scheduled scan and update tasks, the shell menu entry, and whether the window sees a
 * running service. The constructor points the three variables in Vars at subfolders of one fresh
 * temp folder, so every file the Helper code writes during a test lands there. Dispose puts the
 * saved values back and deletes that folder. GetTask and NewScanTask are shared by the scheduling
 * tests: NewScanTask builds a task, and GetTask reads a task back by name once it is saved.
 */
using System;
using System.IO;
using System.Linq;
using AvSrvEngine;
using Helper;
using Microsoft.Win32.TaskScheduler;
using SavapiNET;
using Xunit;
using Options = Helper.SavapiOptions;

namespace Tests
{
    /// <summary>
    /// Helper's jobs. Each test gets its own user folders (XDG_CONFIG_HOME, XDG_DATA_HOME, so its
    /// own AppData and trial files) and its own task file (TASKSCHEDULER_STORE).
    /// </summary>
    public class HelperTests : IDisposable
    {
        /// <summary>
        /// _saved and the loops in the constructor and Dispose all index this array, so saved value
        /// i always belongs to Vars[i].
        /// </summary>
        static readonly string[] Vars = { "XDG_CONFIG_HOME", "XDG_DATA_HOME", "TASKSCHEDULER_STORE" };
        /// <summary>
        /// A new GUID in N form (32 hex digits, no dashes) gives each test instance its own root,
        /// so tests never see each other's files.
        /// </summary>
        readonly string _home = Path.Combine(Path.GetTempPath(), "helpertests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the values before
        /// they are overwritten; an unset variable is saved as null, and Dispose then unsets it
        /// again.
        /// </summary>
        readonly string[] _saved = Vars.Select(Environment.GetEnvironmentVariable).ToArray();

        public HelperTests()
        {
            // Each variable gets a subfolder named after itself, for example XDG_DATA_HOME becomes
            // <temp>/helpertests-<guid>/XDG_DATA_HOME; nothing is created here.
            foreach (var name in Vars)
                Environment.SetEnvironmentVariable(name, Path.Combine(_home, name));
        }

        public void Dispose()
        {
            for (int i = 0; i < Vars.Length; i++)
                Environment.SetEnvironmentVariable(Vars[i], _saved[i]);
            // The tree may not exist if the test wrote nothing; any failure to delete is
            // swallowed, so cleanup cannot replace the test's own result.
            try { Directory.Delete(_home, true); } catch { }
        }

        /// <summary>
        /// The TaskService is disposed after the lookup; the tests expect null here for a task that
        /// was removed.
        /// </summary>
        static Task GetTask(string name)
        {
            using (var ts = new TaskService())
                return ts.GetTask(name);
        }

        /// <summary>
        /// Arguments end with the kind and the task's GUID; the tests give a Folders task its list
        /// under ScanFolderListFileSchedulerPrefix plus that same GUID.
        /// </summary>
        static ScanTask NewScanTask(int id, string kind, DateTime start)
        {
            var guid = Guid.NewGuid();
            return new ScanTask { ScheduleID = id, Guid = guid, StartDt = start, Monday = true, Arguments = "/minimize scheduler " + kind + " " + guid };
        }

        [Fact]
        public void ShellMenuEntryIsWrittenAndRemovedWithoutReadingTheConsole()
        {
            // The reader holds one line; if Register or Unregister read console input, the final
            // ReadLine would no longer return it.
            var input = new StringReader("next line");
            var console = Console.In;
            Console.SetIn(input);
            try
            {
                // The command string must come back as the default, null-named value of the verb's
                // command subkey under ClassesRoot.
                FileShellExtension.Register("helpertest", "scan", "Scan", "scan \"%1\"", "/icon.ico");
                Assert.Equal("scan \"%1\"", Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"helpertest\shell\scan\command").GetValue(null));
                FileShellExtension.Unregister("helpertest", "scan");
                // Unregister must remove the whole verb key, not just its command subkey.
                Assert.Null(Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"helpertest\shell\scan"));
                Assert.Equal("next line", input.ReadLine());
            }
            finally
            {
                Console.SetIn(console);
            }
        }

        [Fact]
        public void SettingsReadBackAsSaved()
        {
            // Both instances load with an empty argument and so resolve the same file; the last
            // asserts take its path from read.Path.
            var options = new Options();
            options.Load(string.Empty);
            options.ScanType = Options.ScanTypes.Deep;
            options.CleanAction = SavapiHelper.CleanAction.Delete;
            options.HeuristicLevel = HeuristicDetectionLevels.Normal;
            // ScanType, CleanAction and HeuristicLevel are set outside BeginUpdate/EndUpdate and
            // the rest inside, so the reload checks both ways of saving.
            options.BeginUpdate();
            options.ApEnabled = false;
            options.DefinitionsUpdateInterval = 130;
            options.LastScan = new DateTime(2026, 1, 2, 3, 4, 5);
            options.EndUpdate();

            var read = new Options();
            read.Load(string.Empty);
            Assert.Equal(Options.ScanTypes.Deep, read.ScanType);
            Assert.Equal(SavapiHelper.CleanAction.Delete, read.CleanAction);
            Assert.Equal(HeuristicDetectionLevels.Normal, read.HeuristicLevel);
            Assert.False(read.ApEnabled);
            Assert.Equal(130, read.DefinitionsUpdateInterval);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), read.LastScan);
            // The service reads the same file with its own options class.
            Assert.Equal(HeuristicDetectionLevels.Normal, new ScannerOptions(File.ReadAllText(read.Path)).HeuristicLevel);
            // With an empty line before the text, ScannerOptions must still find the same level.
            Assert.Equal(HeuristicDetectionLevels.Normal, new ScannerOptions(Environment.NewLine + File.ReadAllText(read.Path)).HeuristicLevel);
        }

        [Fact]
        public void TrialRecordsTheFirstRunAndCountsDays()
        {
            // In this test's empty folders nothing has been recorded: the first run date is
            // DateTime.MinValue and TrialDays gives -1.
            Assert.Equal(DateTime.MinValue, Helper.Helper.FirstRunDate());
            Assert.Equal(-1, Helper.Helper.TrialDays());

            // Three days back, so TrialDays is expected to count exactly 3.
            var start = DateTime.Now.AddDays(-3);
            Helper.Helper.AddTrial(start);
            Helper.Helper.WriteLastRunTime();
            // Neither a later AddTrial nor a new product folder starts the trial again.
            Helper.Helper.AddTrial(DateTime.Now);
            // Deleting AppData after recording shows that the first run date is stored outside the
            // product folder.
            Directory.Delete(Helper.Helper.AppData, true);
            // Equality with start, to the tick, means the stored value keeps the full time, not
            // just the date.
            Assert.Equal(start, Helper.Helper.FirstRunDate());
            Assert.Equal(3, Helper.Helper.TrialDays());
            Assert.True(Helper.Helper.LastRunTime() <= DateTime.Now);
        }

        [Fact]
        public void TrialCatchesAClockSetBack()
        {
            Helper.Helper.AddTrial(DateTime.Now.AddDays(-10));
            // A run recorded two days ahead of the clock: the clock was set back since.
            Helper.Helper.AddTrial(DateTime.Now.AddDays(2));
            Helper.Helper.WriteLastRunTime();
            // -1 is the same value as when no trial exists, so a clock set back yields the
            // no-trial result.
            Assert.Equal(-1, Helper.Helper.TrialDays());
            // WriteLastRunTime does not replace the record that lies ahead of the clock with the
            // current time.
            Assert.True(Helper.Helper.LastRunTime() > DateTime.Now);
        }

        [Fact]
        public void InstallerArgumentsGiveThePageFlagsAndVars()
        {
            // Name=value tokens are joined behind '?' with '&', so a=1 and b=2 give '?a=1&b=2';
            // the number after dp# becomes DelayPageMinutes.
            var cmd = new CommandArguments(new[] { "ds#5", "cup", "dp#10", "a=1", "b=2" });
            Assert.True(cmd.ParseArguments());
            Assert.Equal("?a=1&b=2", cmd.Vars);
            Assert.True(cmd.CancelUninstallPage && cmd.DelayPage && !cmd.CancelInstallPage);
            Assert.Equal(10, cmd.DelayPageMinutes);
            // A null array and a dp# value that is not a number both make ParseArguments return
            // false.
            Assert.False(new CommandArguments(null).ParseArguments());
            Assert.False(new CommandArguments(new[] { "dp#soon" }).ParseArguments());
        }

        [Fact]
        public void ScanTypeGivesTheFoldersToScan()
        {
            var quick = new ScanType(TypeOfScan.Quick);
            Assert.Equal(TypeOfScan.Quick, quick.ScanToPerform);
            // A quick scan includes the desktop and the temp path among its folders.
            Assert.Contains(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), quick.Folders);
            Assert.Contains(Path.GetTempPath(), quick.Folders);

            // A full scan must equal the root names of the ready, non-removable drives, in the
            // order GetDrives lists them.
            var drives = DriveInfo.GetDrives().Where(d => d.IsReady && d.DriveType != DriveType.Removable).Select(d => d.Name);
            Assert.Equal(drives, new ScanType(TypeOfScan.Full).Folders);

            // A custom scan without an id reads ScanFolderListFile line by line; with a GUID it
            // reads the prefix-plus-GUID file, so each schedule keeps its own list.
            File.WriteAllLines(Helper.Helper.ScanFolderListFile, new[] { "/a", "/b" });
            Assert.Equal(new[] { "/a", "/b" }, new ScanType(TypeOfScan.Custom).Folders);
            var sid = Guid.NewGuid();
            File.WriteAllLines(Helper.Helper.ScanFolderListFileSchedulerPrefix + sid, new[] { "/c" });
            Assert.Equal(new[] { "/c" }, new ScanType(TypeOfScan.Custom, sid).Folders);
            Assert.Empty(new ScanType(TypeOfScan.SingleFile).Folders);
        }

        [Fact]
        public void ScanTasksAreSavedLoadedBackAndBrokenOnesRemoved()
        {
            var custom = NewScanTask(1, "Folders", new DateTime(2026, 1, 5, 9, 30, 0));
            // The folder list must exist before saving, under the prefix plus the task's GUID.
            File.WriteAllLines(Helper.Helper.ScanFolderListFileSchedulerPrefix + custom.Guid, new[] { "/x" });
            ScheduledTasks.SaveScanTask(custom);
            // The task InstCtrl's defaultschedule saves.
            ScheduledTasks.SaveScanTask(new ScanTask(true) { ScheduleID = 2, StartDt = DateTime.Today.AddHours(6.45), Saturday = true });
            // An empty task under the scan prefix, with id 9, has no trigger or arguments; the
            // load must delete it rather than return it.
            using (var ts = new TaskService())
                ts.RootFolder.RegisterTaskDefinition(ScheduledTasks.ScanTaskNamePrefix + "9", ts.NewTask());

            // The list is sorted by ScheduleID because the load order is not part of what is
            // checked.
            var tasks = ScheduledTasks.LoadScanTasksAndPerformCleanup().OrderBy(t => t.ScheduleID).ToList();
            Assert.Equal(new[] { 1, 2 }, tasks.Select(t => t.ScheduleID));
            Assert.Equal(TypeOfScan.Custom, tasks[0].ScanType.ScanToPerform);
            Assert.Equal(new[] { "/x" }, tasks[0].ScanType.Folders);
            Assert.Equal(custom.Guid, tasks[0].Guid);
            Assert.True(tasks[0].Monday && !tasks[0].Tuesday && tasks[0].Enabled);
            // Only the time of day is compared, not the date.
            Assert.Equal(new TimeSpan(9, 30, 0), tasks[0].StartDt.TimeOfDay);
            Assert.Equal(TypeOfScan.Full, tasks[1].ScanType.ScanToPerform);
            Assert.True(tasks[1].Saturday && !tasks[1].Monday);
            Assert.Null(GetTask(ScheduledTasks.ScanTaskNamePrefix + "9"));
        }

        [Fact]
        public void ScanTasksAreComparedScheduledToggledAndRemoved()
        {
            var task = NewScanTask(1, "Quick", new DateTime(2026, 1, 5, 9, 30, 0));
            ScheduledTasks.SaveScanTask(task);

            // TimeAlreadyExists is expected to be true only for another ScheduleID on the same
            // weekday at the same minute; a minute later, another weekday, or the saved task
            // itself give false.
            var at930 = new DateTime(2030, 6, 1, 9, 30, 0);
            Assert.True(ScheduledTasks.TimeAlreadyExists(at930, new ScanTask { ScheduleID = 2, Monday = true }));
            Assert.False(ScheduledTasks.TimeAlreadyExists(at930.AddMinutes(1), new ScanTask { ScheduleID = 2, Monday = true }));
            Assert.False(ScheduledTasks.TimeAlreadyExists(at930, new ScanTask { ScheduleID = 2, Tuesday = true }));
            Assert.False(ScheduledTasks.TimeAlreadyExists(at930, task));
            Assert.True(ScheduledTasks.TimeAlreadyExists(at930, new ScanTask { ScheduleID = 11, Monday = true }));

            // The next run of a Monday 09:30 schedule must fall within the coming seven days.
            var next = ScheduledTasks.NextScanSchedule();
            Assert.Equal(DayOfWeek.Monday, next.DayOfWeek);
            Assert.Equal(new TimeSpan(9, 30, 0), next.TimeOfDay);
            Assert.InRange(next, DateTime.Now, DateTime.Now.AddDays(7));

            // A weekday taken off a schedule as the window edits it (loaded back, then saved).
            task.Tuesday = true;
            ScheduledTasks.SaveScanTask(task);
            var edited = ScheduledTasks.LoadScanTasksAndPerformCleanup().Single();
            // Clearing a day on a loaded copy and saving it again must drop that day from the
            // stored trigger.
            edited.Tuesday = false;
            ScheduledTasks.SaveScanTask(edited);
            Assert.False(ScheduledTasks.LoadScanTasksAndPerformCleanup().Single().Tuesday);
            // This keeps the local object in line with the store, since it is passed on below.
            task.Tuesday = false;

            // Toggling disables the only task; with no enabled schedule left, NextScanSchedule
            // returns DateTime.MaxValue.
            ScheduledTasks.EnableDisableScanTask(task);
            Assert.False(ScheduledTasks.LoadScanTasksAndPerformCleanup().Single().Enabled);
            Assert.Equal(DateTime.MaxValue, ScheduledTasks.NextScanSchedule());

            ScheduledTasks.RemoveScanTask(task);
            Assert.Empty(ScheduledTasks.LoadScanTasksAndPerformCleanup());
            // An enabled schedule with no weekday has no next run.
            ScheduledTasks.SaveScanTask(new ScanTask(true) { ScheduleID = 3, StartDt = at930 });
            Assert.Equal(DateTime.MaxValue, ScheduledTasks.NextScanSchedule());
        }

        [Fact]
        public void AutoUpdateScheduleFollowsTheUpdateInterval()
        {
            try
            {
                // An interval of 130 is expected to give a 30-minute repetition and a first run
                // within the next 30 minutes.
                Helper.Global.Settings.DefinitionsUpdateInterval = 130;
                ScheduledTasks.CreateAutoUpdateSchedule();
                var task = GetTask(ScheduledTasks.UpdateDefinitionsTaskName);
                Assert.Equal(TimeSpan.FromMinutes(30), task.Definition.Triggers[0].Repetition.Interval);
                Assert.InRange(task.NextRunTime, DateTime.Now, DateTime.Now.AddMinutes(30));

                // A negative interval removes the update task instead of scheduling it.
                Helper.Global.Settings.DefinitionsUpdateInterval = -1;
                ScheduledTasks.CreateAutoUpdateSchedule();
                Assert.Null(GetTask(ScheduledTasks.UpdateDefinitionsTaskName));
            }
            finally
            {
                // Global.Settings is shared across tests in the process, so the interval is set
                // back to 3 whatever happens.
                Helper.Global.Settings.DefinitionsUpdateInterval = 3;
            }
        }

        [Fact]
        public void WindowSeesTheServiceStartedAsTheReadmeSaysRunning()
        {
            // unshare gives the service fresh mount and PID namespaces with its own /proc, and
            // --kill-child ends it when unshare ends.
            var psi = new System.Diagnostics.ProcessStartInfo("unshare", "-m --pid --fork --kill-child --mount-proc mono AvSrvEngine.exe")
                { WorkingDirectory = BackofficeServer.BuildDir, UseShellExecute = false };
            using (var service = System.Diagnostics.Process.Start(psi))
            {
                var watch = System.Diagnostics.Stopwatch.StartNew();
                // StartService is private and static, so reflection reaches it; it returns whether
                // the window saw the service running.
                var seen = typeof(AV.Program).GetMethod("StartService", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
                // The service is killed before the asserts, so a failed assert cannot leave it
                // running.
                service.Kill();
                Assert.Equal(true, seen);
                Assert.InRange(watch.Elapsed.TotalSeconds, 0, 20); // not the minute's wait that ends in a second copy
            }
        }
    }
}
