/*
 * Runs InstCtrl.exe under mono, once per installer verb, and checks what each run leaves behind:
 * backoffice log lines, scheduled tasks, registry values, marker files, logs, opened links and
 * service state. Run starts the process and requires exit code 0. NetLogAfter returns only the
 * net.log text a verb appended, and Value writes or reads one value under the product's registry
 * key. The constructor points TASKSCHEDULER_STORE at one task file in the temp folder, which each
 * started process inherits, and Dispose restores the earlier value.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Xml.Serialization;
using Helper;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using Xunit;

namespace Tests
{
    /// <summary>Each verb run as the installer runs it: `mono InstCtrl.exe VERB` from build/.</summary>
    public class InstCtrlTests : IClassFixture<BackofficeServer>, IDisposable
    {
        static readonly string BuildDir = BackofficeServer.BuildDir;
        /// <summary>
        /// The constructor creates this folder, since the verbs write their markers and logs into
        /// it.
        /// </summary>
        static readonly string AvSetup = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AvSetup");
        static readonly string NetLog = Path.Combine(AvSetup, "net.log");
        static readonly string RegKey = @"Software\" + Setup.LabelSetup.LabelNameNoSpace;
        /// <summary>
        /// One fixed file shared by all these tests; the tests that count tasks delete it first.
        /// </summary>
        static readonly string Tasks = Path.Combine(Path.GetTempPath(), "instctrl-tasks.dat");
        /// <summary>
        /// This is read when the instance is built, before the constructor replaces it, so Dispose
        /// can restore it.
        /// </summary>
        readonly string _store = Environment.GetEnvironmentVariable("TASKSCHEDULER_STORE");

        public InstCtrlTests()
        {
            Directory.CreateDirectory(AvSetup);
            Environment.SetEnvironmentVariable("TASKSCHEDULER_STORE", Tasks);
        }

        public void Dispose() { Environment.SetEnvironmentVariable("TASKSCHEDULER_STORE", _store); }

        /// <summary>Runs the verb and returns its output; the exit code must be 0.</summary>
        static string Run(string verb, string browser = null, string workingDir = null)
        {
            // The verb is appended after the executable path; an empty verb leaves only a trailing
            // space.
            var psi = new ProcessStartInfo("mono", Path.Combine(BuildDir, "InstCtrl.exe") + " " + verb)
            {
                WorkingDirectory = workingDir ?? BuildDir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            // MONO_IOMAP=all lets mono resolve paths written with backslashes or in another letter
            // case.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            // BROWSER is set only when given, so the page verbs run the test's script instead of a
            // real browser.
            if (browser != null)
                psi.EnvironmentVariables["BROWSER"] = browser;
            using (var p = Process.Start(psi))
            {
                // Standard output comes first in the returned text and error output after it.
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                return output;
            }
        }

        static string NetLogAfter(string verb)
        {
            // The offset is the log's earlier length, so Substring keeps only this run's text; for
            // example, 120 characters before and 150 after return the last 30.
            int before = File.Exists(NetLog) ? File.ReadAllText(NetLog).Length : 0;
            Run(verb);
            return File.Exists(NetLog) ? File.ReadAllText(NetLog).Substring(before) : "";
        }

        /// <summary>
        /// Mono's registry is a file that a process caches while it holds a handle to the key (and
        /// Registry.GetValue leaves its handle to the finalizer): drop those, write through, read afresh.
        /// </summary>
        static object Value(string name, object value = null)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            using (var key = Registry.CurrentUser.CreateSubKey(RegKey))
            {
                // Flush writes the value to the registry file at once, so the child InstCtrl
                // process sees it.
                if (value != null) { key.SetValue(name, value); key.Flush(); }
                return key.GetValue(name);
            }
        }

        static Task GetTask(string name)
        {
            using (var ts = new TaskService())
                return ts.GetTask(name);
        }

        [Theory]
        [InlineData("installstats", "isinstall=1")]
        [InlineData("uninstallstats", "isinstall=0")]
        public void StatsReachTheBackoffice(string verb, string field)
        {
            // The verb runs inside BackofficeServer.Logged, and the returned text is searched for
            // the stats request.
            string log = BackofficeServer.Logged(() => Run(verb));
            // The check stops at 'mac='; the text after it is not compared.
            Assert.Contains("install stats: avr=1&labelid=1035&installstats=1&mac=", log);
            Assert.Contains(field, log);
        }

        [Fact]
        public void StartStopStatsReachTheBackoffice()
        {
            string log = BackofficeServer.Logged(() => Run("startstopstats"));
            // The expected stop value is today's UTC date in yyyy-MM-dd form, with start left
            // empty.
            Assert.Contains("start/stop stats: startstop=1&start=&stop=" + DateTime.UtcNow.ToString("yyyy-MM-dd"), log);
        }

        [Fact]
        public void MasterAndPopupTasksAreRegisteredModifiedAndRemoved()
        {
            // Starting from an empty store means the later AllTasks check counts only this test's
            // tasks.
            File.Delete(Tasks);
            Run("mastertask");
            Run("popuptask");
            Assert.NotNull(GetTask(ScheduledTasks.MasterTaskName));
            Assert.True(GetTask(ScheduledTasks.PopupTaskName).Enabled);

            // The elevated side: modifytask applies the request left in the master task file.
            using (var writer = new StreamWriter(Helper.Helper.MasterTaskFilePath))
                new XmlSerializer(typeof(MasterTask)).Serialize(writer, new MasterTask { TaskName = ScheduledTasks.PopupTaskName, Enable = false });
            // The request file holds a serialized MasterTask that names the popup task with Enable
            // false.
            Run("modifytask");
            // After applying the request, modifytask deletes the file.
            Assert.False(File.Exists(Helper.Helper.MasterTaskFilePath));
            Assert.False(GetTask(ScheduledTasks.PopupTaskName).Enabled);

            // Uninstall also drops the product's registry values and folders; run from elsewhere, so the
            // service's data folder (relative to the working folder) is not build/'s engine folder.
            string workingDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "instctrl-uninstall", "Security")).Parent.FullName;
            // A Lang value gives the uninstall something to remove from the product key.
            Value("Lang", "en");
            Run("removealltasks", null, workingDir);
            using (var ts = new TaskService())
                Assert.Empty(ts.AllTasks);
            // Mono serves a key's values from its cache while any handle to it is open in this process: read the store.
            string values = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".mono", "registry", "CurrentUser", "software", "security", "values.xml");
            Assert.DoesNotContain("\"Lang\"", File.Exists(values) ? File.ReadAllText(values) : "");
            Assert.False(Directory.Exists(Path.Combine(workingDir, "Security")));
            // The AppData folder named after the label must be gone as well.
            Assert.False(Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Setup.LabelSetup.LabelName)));
        }

        [Fact]
        public void DefaultScheduleAddsScanAndUpdateTasks()
        {
            File.Delete(Tasks);
            // On an empty store, defaultschedule must add the update task and exactly one scan
            // task, on Monday and Saturday but not Sunday.
            Run("defaultschedule");
            Assert.NotNull(GetTask(ScheduledTasks.UpdateDefinitionsTaskName));
            var scan = ScheduledTasks.LoadScanTasksAndPerformCleanup().Single();
            Assert.True(scan.Enabled && scan.Monday && scan.Saturday && !scan.Sunday);
        }

        [Fact]
        public void SbamdoneWritesTheMarker()
        {
            string marker = Path.Combine(AvSetup, "sbamdone");
            File.Delete(marker);
            Run("sbamdone");
            Assert.True(File.Exists(marker));
        }

        [Fact]
        public void PagesOpenTheConfiguredLinks()
        {
            string opened = Path.Combine(Path.GetTempPath(), "instctrl-opened.txt");
            string browser = Path.Combine(Path.GetTempPath(), "instctrl-browser.sh");
            // The script appends each URL it is given as one line, so the file lists the links in
            // the order they were opened.
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" >> " + opened + "\n");
            // chmod makes the script executable before InstCtrl runs it as the browser.
            Process.Start("chmod", "+x " + browser).WaitForExit();
            File.Delete(opened);
            // The installer's arguments: one variable, kept for the uninstall page.
            Value("Args", "a=1");
            try
            {
                Run("installpage", browser);
                Run("uninstallpage", browser);
            }
            finally
            {
                // Args and vars.txt are removed even when a verb fails, so later tests do not pick
                // them up.
                using (var key = Registry.CurrentUser.CreateSubKey(RegKey)) { key.DeleteValue("Args"); key.Flush(); }
                File.Delete(Path.Combine(Helper.Helper.AppData, "vars.txt"));
            }
            // Each link is BackofficeLink with 'backoffice' replaced by the page and the stored
            // query: install?a=1 first, then uninstall?a=1.
            Assert.Equal(new[] { Setup.LabelSetup.BackofficeLink.Replace("backoffice", "install?a=1"), Setup.LabelSetup.BackofficeLink.Replace("backoffice", "uninstall?a=1") },
                File.ReadAllLines(opened));
        }

        [Fact]
        public void UpdateDefsRunsTheUpdateTool()
        {
            Run("updatedefs");
            // update.log must begin with 'start', whitespace and three digit-and-star groups;
            // updatedone holds an optional minus, a number, whitespace and one word.
            Assert.Matches(@"^start\s+(\d+\*){3}", File.ReadAllText(Path.Combine(AvSetup, "update.log")));
            Assert.Matches(@"^-?\d+\s+\w+$", File.ReadAllText(Path.Combine(AvSetup, "updatedone")));
        }

        [Fact]
        public void StartServiceStartsAvSrvAndRemoveServiceRunsInstallUtil()
        {
            // Single throws unless exactly one service is named AvSrv; a running one is stopped
            // first, so startservice has to start it.
            var service = ServiceController.GetServices().Single(s => s.ServiceName == "AvSrv");
            if (service.Status == ServiceControllerStatus.Running)
                service.Stop();
            try
            {
                Run("startservice");
                Assert.Equal(ServiceControllerStatus.Running, service.Status);
                // removeservice must append a line about the installutil exit code to net.log.
                Assert.Contains("installutil exit code", NetLogAfter("removeservice"));
            }
            finally
            {
                if (service.Status == ServiceControllerStatus.Running)
                    service.Stop();
            }
        }

        [Fact]
        public void NotifyShowsTheBalloonForItsTimeThenEnds()
        {
            var watch = Stopwatch.StartNew();
            // notify must append nothing to net.log.
            Assert.Equal("", NetLogAfter("notify"));
            Assert.InRange(watch.Elapsed.TotalSeconds, 1, 60); // its time: Mono, like Windows, keeps a balloon at least 10 s
        }

        [Fact]
        public void NoVerbExitsQuietly()
        {
            // With no verb the process prints nothing, exits with 0 and appends nothing to
            // net.log.
            Assert.Equal("", Run(""));
            Assert.Equal("", NetLogAfter(""));
        }
    }
}
