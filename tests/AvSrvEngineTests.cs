/*
 * Tests of the scanning service: the fixture starts build/AvSrvEngine.exe as the README does (own
 * PID and mount namespace, so the real-time watcher on "/" can start) and drives each job through
 * the window program's client, Helper's AvServiceProxy, recording the events it raises. Calls the
 * proxy has no wrapper for (ScanFile, GetState) go over the proxy's own channel.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using AvSrvEngine;
using Helper;
using Helper.Proxy;
using SavapiNET;
using Xunit;
using State = AvSrvEngine.SavapiHelper.SavapiState;

namespace Tests
{
    /// <summary>Records the proxy's events by name, in order of arrival.</summary>
    public class ServiceEvents
    {
        /// <summary>
        /// Pairs of event name and argument, kept in arrival order. The queue is concurrent because
        /// the proxy raises its events on other threads while the test thread reads the queue, and
        /// enumerating a ConcurrentQueue reads a snapshot that is not disturbed by later enqueues.
        /// </summary>
        private readonly ConcurrentQueue<KeyValuePair<string, object>> _calls = new ConcurrentQueue<KeyValuePair<string, object>>();

        /// <summary>
        /// The argument stays null for events that carry none, such as CleanFileCompleted; those
        /// are then awaited as WaitFor&lt;object&gt;, where a null match accepts them.
        /// </summary>
        public void Add(string name, object arg = null) { _calls.Enqueue(new KeyValuePair<string, object>(name, arg)); }

        /// <summary>
        /// Lazy: every enumeration rereads the whole queue. The cast to T fails during enumeration
        /// if an event of that name carried a value of another type.
        /// </summary>
        public IEnumerable<T> Of<T>(string name) { return _calls.Where(c => c.Key == name).Select(c => (T)c.Value); }

        /// <summary>
        /// Dequeues until TryDequeue reports the queue empty; events that arrive after it returns
        /// are kept.
        /// </summary>
        public void Clear() { KeyValuePair<string, object> c; while (_calls.TryDequeue(out c)) { } }

        /// <summary>Waits until an event named name (whose argument matches) has arrived.</summary>
        public T WaitFor<T>(string name, Func<T, bool> match = null, int seconds = 30)
        {
            // Polls every 50 ms and scans every recorded event from the start on each pass, so an
            // event that arrived before the call also satisfies it. With the default of 30 seconds
            // that is at most about 600 passes before giving up.
            for (var end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(50))
                foreach (var c in Of<T>(name))
                    if (match == null || match(c)) return c;
            // The message carries only the event name, not the argument that was expected.
            throw new TimeoutException("no " + name);
        }
    }

    /// <summary>
    /// Shared through IClassFixture by every test in AvSrvEngineTests: one service process and one
    /// connected proxy for the whole class. That is why each test clears the events and restores
    /// the options and lists it changes.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        /// <summary>
        /// The test assembly's folder; the service is started from here and keeps its data under
        /// Security below it.
        /// </summary>
        public static readonly string BuildDir = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string DataDir = Path.Combine(BuildDir, "Security");
        public readonly ServiceEvents Events = new ServiceEvents();
        public readonly AvServiceProxy Proxy = new AvServiceProxy();
        public readonly IAvServiceEng Channel;
        /// <summary>
        /// The proxy's private countdown field, read and written by reflection in
        /// SubscribeAndWatchdog.
        /// </summary>
        public readonly FieldInfo Watchdog = typeof(AvServiceProxy).GetField("watchdogWait", BindingFlags.NonPublic | BindingFlags.Instance);
        private readonly Process _process;

        public ServiceFixture()
        {
            // exec replaces the shell with unshare, so _process is unshare itself. With --pid and
            // --fork, mono runs as the first process of a new PID namespace, --mount-proc gives it
            // a matching /proc, and --kill-child ends mono when unshare is killed. Its output is
            // discarded.
            var psi = new ProcessStartInfo("sh", "-c \"exec unshare -m --pid --fork --kill-child --mount-proc mono AvSrvEngine.exe >/dev/null 2>&1\"")
                { WorkingDirectory = BuildDir, UseShellExecute = false };
            // Lets Mono resolve Windows-style paths without regard to case or separator.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            _process = Process.Start(psi);
            // Retries Connect every 500 ms for up to 60 seconds. It stops early if the process has
            // exited, and disposes before throwing so no process is left running.
            for (var end = DateTime.Now.AddSeconds(60); !Proxy.Connect(); Thread.Sleep(500))
                if (DateTime.Now > end || _process.HasExited) { Dispose(); throw new Exception("service not reachable"); }
            // Handlers are attached only after Connect succeeds, so events raised before this
            // point are not recorded. The names given here are the keys the tests pass to Of and
            // WaitFor.
            Proxy.OnPreScan += d => Events.Add("PreScan", d);
            Proxy.OnReportFileStatusData += d => Events.Add("Report", d);
            Proxy.OnReportApFileStatusData += d => Events.Add("ApReport", d);
            Proxy.OnSavapiChangedState += d => Events.Add("State", d);
            Proxy.OnCleanCompleted += d => Events.Add("CleanCompleted", d);
            Proxy.OnCleanFileCompleted += () => Events.Add("CleanFileCompleted");
            Proxy.OnOptionsLoad += () => Events.Add("OptionsLoaded");
            Proxy.OnQuarantineComplete += () => Events.Add("QuarantineCompleted");
            Proxy.OnHistoryComplete += () => Events.Add("HistoryCompleted");
            // Read by reflection; GetField returns null for a missing field, so a renamed field
            // shows up here as a NullReferenceException.
            Channel = (IAvServiceEng)typeof(AvServiceProxy).GetField("avService", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Proxy);
            // protection that an earlier run left on would scan the tests' files and hold the shared scanner
            Proxy.SetApEnable(false);
        }

        /// <summary>
        /// Kill targets unshare, and --kill-child takes mono down with it. WaitForExit makes sure
        /// the process is gone before Dispose returns.
        /// </summary>
        public void Dispose()
        {
            Proxy.Dispose();
            if (!_process.HasExited) _process.Kill();
            _process.WaitForExit();
        }
    }

    /// <summary>
    /// xUnit creates a new instance for every test, so each one gets its own temporary folder and
    /// an empty event queue while sharing the fixture's service.
    /// </summary>
    public class AvSrvEngineTests : IClassFixture<ServiceFixture>, IDisposable
    {
        /// <summary>
        /// The EICAR test string, which scanners detect as a virus; it is NewFile's default
        /// content.
        /// </summary>
        private const string Eicar = @"X5O!P%@AP[4\PZX54(P^)7CC)7}$EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*";
        private readonly AvServiceProxy _proxy;
        private readonly IAvServiceEng _channel;
        private readonly ServiceEvents _events;
        private readonly ServiceFixture _fixture;
        /// <summary>
        /// A Guid keeps the folders of separate test instances apart.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "avsrv-" + Guid.NewGuid().ToString("N"));

        public AvSrvEngineTests(ServiceFixture fixture)
        {
            _fixture = fixture;
            _proxy = fixture.Proxy;
            _channel = fixture.Channel;
            _events = fixture.Events;
            // Without this, WaitFor could match an event left behind by an earlier test.
            _events.Clear();
            Directory.CreateDirectory(_dir);
        }

        /// <summary>
        /// Recursive, so nested folders such as Set1 are removed too.
        /// </summary>
        public void Dispose() { Directory.Delete(_dir, true); }

        private string NewFile(string name, string content = Eicar)
        {
            var path = Path.Combine(_dir, name);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>Runs the scan, waits for its end, and returns the infected files reported.</summary>
        private List<FileStatusDataSer> Scan(ScanType scanType)
        {
            // Clearing first means the State assertion below sees only this scan's transitions.
            _events.Clear();
            _proxy.Scan(scanType, RunType.Manual);
            // Waits on Error as well as ScanFinished, so a failed scan ends the wait instead of
            // running into the timeout. Error then fails the next assertion, which accepts exactly
            // ScanStarted followed by ScanFinished.
            _events.WaitFor<State>("State", s => s == State.ScanFinished || s == State.Error);
            Assert.Equal(new[] { State.ScanStarted, State.ScanFinished }, _events.Of<State>("State").ToArray());
            // Only Report events are collected; real-time protection's findings arrive as ApReport
            // instead.
            return _events.Of<FileStatusDataSer>("Report").ToList();
        }

        private List<FileStatusDataSer> Scan(params string[] folders)
        {
            // A fresh Guid on every call; the given paths replace the scan's folder list.
            return Scan(new ScanType(TypeOfScan.Custom, Guid.NewGuid()) { Folders = folders.ToList() });
        }

        private static QuarantineItem Quarantined(string originalPath)
        {
            // Reads the quarantine folder from disk and returns null when no item has that
            // original path.
            return new Quarantine(Path.Combine(ServiceFixture.DataDir, "Quarantine")).Items.FirstOrDefault(q => q.OriginalPath == originalPath);
        }

        private static HistoryFile LastHistoryEntry()
        {
            // Takes the entry with the newest write time; Last throws if the History folder is
            // empty.
            return HistoryFile.Load(new DirectoryInfo(Path.Combine(ServiceFixture.DataDir, "History")).GetFiles()
                .OrderBy(f => f.LastWriteTime).Last().FullName);
        }

        [Fact]
        public void SubscribeAndWatchdog()
        {
            // the proxy counts down once a second and reconnects below zero; each watchdog callback sets it back to 30
            Assert.True(_proxy.Subscribe());
            // Within 3 seconds the countdown would drop below zero and trigger a reconnect unless
            // a callback resets it. The range 27–30 allows up to three ticks after the last reset.
            _fixture.Watchdog.SetValue(_proxy, 3);
            Thread.Sleep(3000);
            Assert.InRange((int)_fixture.Watchdog.GetValue(_proxy), 27, 30);
        }

        [Theory]
        [InlineData(TypeOfScan.Quick)]
        [InlineData(TypeOfScan.Full)]
        [InlineData(TypeOfScan.Custom)]
        public void ScanFolderReportsInfectedFileAndWritesHistory(TypeOfScan tos)
        {
            var bad = NewFile("eicar.com");
            // 13 clean files plus the infected one make the 14 that history must count.
            for (var i = 0; i < 13; i++) NewFile("clean" + i + ".txt", "clean " + i);
            var sid = Guid.NewGuid();
            // The folder list is written under the scan id before ScanType is constructed and
            // deleted right after, so the constructor is what reads it.
            File.WriteAllLines(Helper.Helper.ScanFolderListFileSchedulerPrefix + sid, new[] { _dir });
            var scanType = new ScanType(tos, sid);
            File.Delete(Helper.Helper.ScanFolderListFileSchedulerPrefix + sid);
            // quick and full scans cover whole drives; here they get this folder, a quick one with the drive entries' exclude
            var drive = scanType.Folders.Last();
            // Keeps the drive entry's text from its first double quote onward and puts it after
            // _dir.
            if (tos == TypeOfScan.Quick) scanType.Folders = new List<string> { _dir + drive.Substring(drive.IndexOf('"')) };
            if (tos == TypeOfScan.Full) scanType.Folders = new List<string> { _dir };

            var report = Assert.Single(Scan(scanType));
            Assert.Equal(bad, report.FileDetails.Name);
            Assert.Equal(ScanStatus.Dirty, report.ScanAnswer);
            Assert.NotEmpty(_events.Of<PreScanFileData>("PreScan"));
            // Queried over the raw channel, the state must still read ScanFinished after the scan.
            Assert.Equal(State.ScanFinished, _channel.GetState());
            var history = LastHistoryEntry();
            Assert.Equal(tos, history.ScanType);
            Assert.Equal(14, history.TotalScanned);
            Assert.Equal(bad, Assert.Single(history.IssueFiles).FileDetails.Name);
        }

        [Fact]
        public void ScanFileReportsInfectedFile()
        {
            var bad = NewFile("one.com");
            // Not run through the Scan helper, so only the events cleared in the constructor are
            // gone; the report is picked by file name.
            _channel.ScanFile(bad, TypeOfScan.SingleFile, RunType.Manual);
            Assert.Equal(ScanStatus.Dirty, _events.WaitFor<FileStatusDataSer>("Report", r => r.FileDetails.Name == bad).ScanAnswer);
            _events.WaitFor<State>("State", s => s == State.ScanFinished);
        }

        [Fact]
        public void CustomScanOfManyFilesFinishesWithoutWaitingForTheClient()
        {
            // every file of a custom scan reaches PreScan; sent all, they outran Mono's client and blocked the scan behind the socket
            for (var i = 0; i < 3000; i++) NewFile("m" + i + ".txt", "clean");
            // All 3000 files are clean, so no reports are expected, yet history must count every
            // one of them.
            Assert.Empty(Scan(_dir));
            Assert.Equal(3000, LastHistoryEntry().TotalScanned);
        }

        [Fact]
        public void AbortScanStopsRunningScan()
        {
            // Mono's net.tcp channel reads one message per 50 ms, so a full scan, which reports every 13th file, keeps the queue short
            const int count = 10000;
            for (var i = 0; i < count; i++) NewFile("f" + i + ".txt", "clean");
            _proxy.Scan(new ScanType(TypeOfScan.Full) { Folders = new List<string> { _dir } }, RunType.Manual);
            // Waits up to 120 seconds for the first PreScan, so the abort arrives while the scan
            // is running.
            _events.WaitFor<PreScanFileData>("PreScan", null, 120);
            _proxy.AbortScan();
            _events.WaitFor<State>("State", s => s == State.ScanFinished, 120);
            Assert.Equal(State.ScanFinished, _channel.GetState());
            // A full run over 10000 files would give about 769 PreScan events (10000 / 13 =
            // 769.2). The cap of 768 proves the scan stopped before the end.
            Assert.InRange(_events.Of<PreScanFileData>("PreScan").Count(), 1, count / 13 - 1);
            Assert.Equal(new[] { State.ScanStarted, State.ScanFinished }, _events.Of<State>("State").ToArray());
        }

        [Fact]
        public void CleanAppliesEachItemsAction()
        {
            var files = new[] { "quarantine.com", "disinfect.com", "delete.com", "ignore.com" }
                .Select(n => NewFile(n, n == "disinfect.com" ? "head SECURITY-STANDIN-REPAIRABLE-VIRUS tail" : Eicar)).ToList();
            // Sorting by position in files lines report i up with file i, so Action i becomes 0
            // for quarantine.com, 1 for disinfect.com, 2 for delete.com and 3 for ignore.com.
            var found = Scan(_dir).OrderBy(r => files.IndexOf(r.FileDetails.Name)).ToList();
            for (var i = 0; i < found.Count; i++) { found[i].Checked = true; found[i].Action = i; }
            _proxy.FoundIssues = found;

            _proxy.Clean();
            var list = _events.WaitFor<string>("CleanCompleted");
            // Each item's CleanResult comes back equal to the action it was given.
            Assert.Equal(new[] { 0, 1, 2, 3 }, AvServiceEng.DeserializeValues(list).Select(r => r.CleanResult).ToArray());
            Assert.False(File.Exists(files[0]));
            Assert.NotNull(Quarantined(files[0]));
            // Disinfection removes only the detected text and leaves what was around it.
            Assert.Equal("head  tail", File.ReadAllText(files[1]));
            Assert.False(File.Exists(files[2]));
            Assert.True(File.Exists(files[3]));
        }

        [Fact]
        public void CleanFileQuarantinesOneFile()
        {
            var bad = NewFile("single.com");
            var report = Assert.Single(Scan(_dir));
            // Action is an int, so the enum value is cast.
            report.Action = (int)SavapiHelper.CleanAction.Quarantine;
            _proxy.CleanFile(report);
            _events.WaitFor<object>("CleanFileCompleted");
            Assert.False(File.Exists(bad));
            Assert.NotNull(Quarantined(bad));
            // Cleaning a single file writes its own history entry, of type SingleFile.
            Assert.Equal(TypeOfScan.SingleFile, LastHistoryEntry().ScanType);
        }

        [Fact]
        public void RealTimeProtectionReportsNewInfectedFileUnlessItsExtensionIsUnchecked()
        {
            var options = Path.Combine(_dir, "Options.xml");
            // With ScanAllFiles off, .COM is in the extension list and .TXT is excluded with a
            // minus sign, so only the .com files should be reported.
            File.WriteAllLines(options, new[] { "ScanAllFiles = False", "Extensions = .COM;-.TXT" });
            _proxy.SetOptions(options);
            _proxy.SetApEnable(true);
            try
            {
                // the watcher on "/" needs a while to reach every folder, so new files follow until one is reported
                Func<IEnumerable<FileStatusDataSer>> reports = () => _events.Of<FileStatusDataSer>("ApReport").Where(r => r.FileDetails.Name.StartsWith(_dir));
                // Up to 60 rounds 2 seconds apart, each adding one .txt and one .com file; the
                // loop stops once any report for _dir appears.
                for (var i = 0; !reports().Any() && i < 60; i++, Thread.Sleep(2000))
                {
                    NewFile("new" + i + ".txt");
                    NewFile("new" + i + ".com");
                }
                // The extra second lets late reports arrive, so Single would also catch a second
                // report, for example one for a .txt file.
                Thread.Sleep(1000);
                var report = Assert.Single(reports());
                Assert.Equal(ScanStatus.Dirty, report.ScanAnswer);
                Assert.EndsWith(".com", report.FileDetails.Name);
            }
            finally
            {
                // Turns protection off again and restores ScanAllFiles so that later tests scan
                // files of every extension.
                _proxy.SetApEnable(false);
                File.WriteAllLines(options, new[] { "ScanAllFiles = True" });
                _proxy.SetOptions(options);
            }
        }

        [Fact]
        public void SetOptionsMergesFileAndGetOptionsReturnsThem()
        {
            Assert.Contains("ScanArchive = True", _proxy.GetOptions());
            _events.WaitFor<object>("OptionsLoaded");
            var path = Path.Combine(_dir, "Options.xml");
            File.WriteAllLines(path, new[] { "ScanArchive = False", "Extensions = .EXE;-.TXT" });
            _proxy.SetOptions(path);
            // No completion event is awaited after SetOptions, so a fixed pause comes before the
            // read-back.
            Thread.Sleep(500);
            var options = _proxy.GetOptions();
            Assert.Contains("ScanArchive = False", options);
            Assert.Contains("Extensions = .EXE;-.TXT", options);
            // Puts ScanArchive back for later tests.
            File.WriteAllLines(path, new[] { "ScanArchive = True" });
            _proxy.SetOptions(path);
        }

        [Fact]
        public void RestoreFromQuarantineWithAndWithoutAlwaysAllowed()
        {
            // false runs first, so a plain restore leaves the file detectable. true then also adds
            // it to always allowed, which the rescan must skip.
            foreach (var allow in new[] { false, true })
            {
                var bad = NewFile("restore.com");
                _proxy.CleanFile(Assert.Single(Scan(_dir)));
                _events.WaitFor<object>("CleanFileCompleted");
                var item = Quarantined(bad);

                _proxy.RestoreFromQuarantine(new[] { item.QuarantinePath }, allow);
                _events.WaitFor<object>("QuarantineCompleted");
                Assert.Equal(Eicar, File.ReadAllText(bad));
                Assert.False(File.Exists(item.QuarantinePath));
                // Expects 0 reports when always allowed was set and 1 otherwise.
                Assert.Equal(allow ? 0 : 1, Scan(_dir).Count);
            }
            // Clears the entry that the true round added.
            _proxy.UpdateAlwaysAllowed(new List<ExcludedItem>());
        }

        [Fact]
        public void DeleteFromQuarantineRemovesItem()
        {
            var bad = NewFile("delete.com");
            _proxy.CleanFile(Assert.Single(Scan(_dir)));
            _events.WaitFor<object>("CleanFileCompleted");
            var item = Quarantined(bad);
            _proxy.DeleteFromQuarantine(new[] { item.QuarantinePath });
            _events.WaitFor<object>("QuarantineCompleted");
            Assert.Null(Quarantined(bad));
        }

        [Fact]
        public void DeleteFromHistoryRemovesEntry()
        {
            NewFile("clean.txt", "clean");
            Scan(_dir);
            var entry = LastHistoryEntry().FilePath;
            _proxy.DeleteFromHistory(new[] { entry });
            _events.WaitFor<object>("HistoryCompleted");
            Assert.False(File.Exists(entry));
        }

        [Fact]
        public void UpdateAlwaysAllowedSkipsListedFolderUntilCleared()
        {
            NewFile("allowed.com");
            // The folder is excluded both with and without a trailing slash.
            _proxy.UpdateAlwaysAllowed(new List<ExcludedItem> { new ExcludedItem(_dir + "/", AlwaysAllowedType.Folder) });
            Assert.Empty(Scan(_dir));
            _proxy.UpdateAlwaysAllowed(new List<ExcludedItem> { new ExcludedItem(_dir, AlwaysAllowedType.Folder) });
            Assert.Empty(Scan(_dir));
            // The list is saved in the Quarantine folder, and the file must disappear once the
            // list is empty.
            var saved = Path.Combine(ServiceFixture.DataDir, "Quarantine", AlwaysAllowed.Name);
            Assert.True(File.Exists(saved));

            _proxy.UpdateAlwaysAllowed(new List<ExcludedItem>());
            Assert.Single(Scan(_dir));
            Assert.False(File.Exists(saved));
        }

        [Fact]
        public void AlwaysAllowedWildcardsWithCapitalsMatch()
        {
            var set = Directory.CreateDirectory(Path.Combine(_dir, "Set1")).FullName;
            File.WriteAllText(Path.Combine(set, "a.bin"), Eicar);
            File.WriteAllText(Path.Combine(set, "B.com"), Eicar);
            // One Path entry with a full path and wildcard covers a.bin; one File entry with only
            // a name pattern covers B.com, including its capital.
            _proxy.UpdateAlwaysAllowed(new List<ExcludedItem> { new ExcludedItem(Path.Combine(set, "*.bin"), AlwaysAllowedType.Path), new ExcludedItem("B*.com", AlwaysAllowedType.File) });
            Assert.Empty(Scan(set));
            _proxy.UpdateAlwaysAllowed(new List<ExcludedItem>());
        }

        [Fact]
        public void CleaningAfterAScanCountsTheScanOnceInTheTotals()
        {
            NewFile("t1.com"); NewFile("t2.com"); NewFile("clean.txt", "clean");
            var before = new History();
            var found = Scan(_dir);
            // Runs one Clean per report on the same list; each round checks one more item, so
            // items already deleted are submitted again.
            foreach (var report in found)
            {
                report.Checked = true; report.Action = (int)SavapiHelper.CleanAction.Delete;
                _events.Clear();
                _proxy.FoundIssues = found;
                _proxy.Clean();
                _events.WaitFor<string>("CleanCompleted");
            }
            var after = new History();
            // Deltas of 3 scanned (two infected, one clean), 2 threats and 2 cleaned show that
            // repeated cleans do not count the scan again.
            Assert.Equal(new[] { 3, 2, 2 }, new[] { after.TotalFilesScanned - before.TotalFilesScanned, after.TotalThreatsFound - before.TotalThreatsFound, after.TotalFilesCleaned - before.TotalFilesCleaned });
        }
    }
}
