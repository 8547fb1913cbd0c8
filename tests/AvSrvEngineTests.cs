/*
 * Tests of the scanning service: the fixture starts build/AvSrvEngine.exe as the README does (own
 * PID and mount namespace, so the real-time watcher on "/" can start) and drives each job of the
 * service through its WCF contract with a duplex client that records every callback.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel;
using System.Threading;
using AvSrvEngine;
using SavapiNET;
using Xunit;
using State = AvSrvEngine.SavapiHelper.SavapiState;

namespace Tests
{
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class ServiceCallbacks : IServiceCallback
    {
        public readonly ConcurrentQueue<KeyValuePair<string, object>> Calls = new ConcurrentQueue<KeyValuePair<string, object>>();

        private void Add(string name, object arg = null) { Calls.Enqueue(new KeyValuePair<string, object>(name, arg)); }

        public IEnumerable<T> Of<T>(string name) { return Calls.Where(c => c.Key == name).Select(c => (T)c.Value); }

        public void Clear() { KeyValuePair<string, object> c; while (Calls.TryDequeue(out c)) { } }

        /// <summary>Waits until a call named name (whose argument matches) has arrived.</summary>
        public T WaitFor<T>(string name, Func<T, bool> match = null, int seconds = 30)
        {
            for (var end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(50))
                foreach (var c in Of<T>(name))
                    if (match == null || match(c)) return c;
            throw new TimeoutException("no " + name);
        }

        public void OnSavapiPreScan(PreScanFileData fileStatus) { Add("PreScan", fileStatus); }
        public void OnSavapiReportFileStatusData(FileStatusDataSer fileStatus) { Add("Report", fileStatus); }
        public void OnSavapiApReportFileStatusData(FileStatusDataSer fileStatus) { Add("ApReport", fileStatus); }
        public void OnSavapiStateChanged(State state) { Add("State", state); }
        public void OnSavapiReportProgress(string file, int percentCompleted) { Add("Progress", file); }
        public void OnSavapiCleanCompleted(string file) { Add("CleanCompleted", file); }
        public void OnSavapiCleanFileCompleted() { Add("CleanFileCompleted"); }
        public void OnOptionsLoaded() { Add("OptionsLoaded"); }
        public void OnQuarantineCompleted() { Add("QuarantineCompleted"); }
        public void OnHistoryCompleted() { Add("HistoryCompleted"); }
        public void OnWatchdogReset() { Add("Watchdog"); }
    }

    public class ServiceFixture : IDisposable
    {
        public static readonly string BuildDir = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string DataDir = Path.Combine(BuildDir, "Security");
        public readonly ServiceCallbacks Events = new ServiceCallbacks();
        public IAvServiceEng Service;
        private readonly Process _process;

        public ServiceFixture()
        {
            var psi = new ProcessStartInfo("sh", "-c \"exec unshare -m --pid --fork --kill-child --mount-proc mono AvSrvEngine.exe >/dev/null 2>&1\"")
                { WorkingDirectory = BuildDir, UseShellExecute = false };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            _process = Process.Start(psi);
            var factory = new DuplexChannelFactory<IAvServiceEng>(new InstanceContext(Events),
                new NetTcpBinding(SecurityMode.None), new EndpointAddress("net.tcp://localhost:8766/AvServiceEng"));
            for (var end = DateTime.Now.AddSeconds(60); ; Thread.Sleep(500))
            {
                try
                {
                    Service = factory.CreateChannel();
                    if (Service.Subscribe(Guid.NewGuid())) return;
                }
                catch (Exception e)
                {
                    if (DateTime.Now > end || _process.HasExited) throw new Exception("service not reachable", e);
                    ((ICommunicationObject)Service)?.Abort();
                }
            }
        }

        public void Dispose()
        {
            try { Service.UnSubscribe(); } catch { }
            _process.Kill();
            _process.WaitForExit();
        }
    }

    public class AvSrvEngineTests : IClassFixture<ServiceFixture>
    {
        private const string Eicar = @"X5O!P%@AP[4\PZX54(P^)7CC)7}$EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*";
        private readonly IAvServiceEng _service;
        private readonly ServiceCallbacks _events;
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "avsrv-" + Guid.NewGuid().ToString("N"));

        public AvSrvEngineTests(ServiceFixture fixture)
        {
            _service = fixture.Service;
            _events = fixture.Events;
            _events.Clear();
            Directory.CreateDirectory(_dir);
        }

        private string NewFile(string name, string content = Eicar)
        {
            var path = Path.Combine(_dir, name);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>Scans the folder entries, waits for the end, and returns the infected files reported.</summary>
        private List<FileStatusDataSer> Scan(TypeOfScan tos, params string[] folders)
        {
            _service.ScanFolder(folders.ToList(), tos, RunType.Manual);
            _events.WaitFor<State>("State", s => s == State.ScanFinished || s == State.Error);
            Assert.Equal(new[] { State.ScanStarted, State.ScanFinished }, _events.Of<State>("State").ToArray());
            return _events.Of<FileStatusDataSer>("Report").ToList();
        }

        private static List<FileStatusDataSer> ReadList(string path)
        {
            using (var f = File.OpenRead(path)) return (List<FileStatusDataSer>)new BinaryFormatter().Deserialize(f);
        }

        private string WriteLines(params string[] lines)
        {
            var path = Path.Combine(_dir, "list.txt");
            File.WriteAllLines(path, lines);
            return path;
        }

        private static QuarantineItem Quarantined(string originalPath)
        {
            return new Quarantine(Path.Combine(ServiceFixture.DataDir, "Quarantine")).Items.FirstOrDefault(q => q.OriginalPath == originalPath);
        }

        [Fact]
        public void SubscribeAndWatchdog()
        {
            Assert.True(_service.Subscribe(Guid.NewGuid()));
            _events.WaitFor<object>("Watchdog", null, 10);
        }

        [Theory]
        [InlineData(TypeOfScan.Quick)]
        [InlineData(TypeOfScan.Full)]
        [InlineData(TypeOfScan.Custom)]
        public void ScanFolderReportsInfectedFileAndWritesHistory(TypeOfScan tos)
        {
            var bad = NewFile("eicar.com");
            for (var i = 0; i < 13; i++) NewFile("clean" + i + ".txt", "clean " + i);
            // a quick scan's drive entries carry an exclude after the folder
            var report = Assert.Single(Scan(tos, tos == TypeOfScan.Quick ? _dir + "\":\\\" -re \\WINDOWS" : _dir));
            Assert.Equal(bad, report.FileDetails.Name);
            Assert.Equal(ScanStatus.Dirty, report.ScanAnswer);
            Assert.NotEmpty(_events.Of<PreScanFileData>("PreScan"));
            Assert.Equal(State.ScanFinished, _service.GetState());
            var history = new DirectoryInfo(Path.Combine(ServiceFixture.DataDir, "History")).GetFiles()
                .OrderBy(f => f.LastWriteTime).Select(f => HistoryFile.Load(f.FullName)).Last();
            Assert.Equal(tos, history.ScanType);
            Assert.Equal(14, history.TotalScanned);
            Assert.Equal(bad, Assert.Single(history.IssueFiles).FileDetails.Name);
        }

        [Fact]
        public void ScanFileReportsInfectedFile()
        {
            var bad = NewFile("one.com");
            _service.ScanFile(bad, TypeOfScan.SingleFile, RunType.Manual);
            Assert.Equal(ScanStatus.Dirty, _events.WaitFor<FileStatusDataSer>("Report", r => r.FileDetails.Name == bad).ScanAnswer);
            _events.WaitFor<State>("State", s => s == State.ScanFinished);
        }

        [Fact]
        public void AbortScanStopsRunningScan()
        {
            // Mono's net.tcp channel reads one message per 50 ms, so the service's callbacks pace the scan
            const int count = 1000;
            for (var i = 0; i < count; i++) NewFile("f" + i + ".txt", "clean");
            _service.ScanFolder(new List<string> { _dir }, TypeOfScan.Custom, RunType.Manual);
            _events.WaitFor<PreScanFileData>("PreScan");
            _service.AbortScan();
            _events.WaitFor<State>("State", s => s == State.ScanFinished, 120);
            Assert.Equal(State.ScanFinished, _service.GetState());
            Assert.InRange(_events.Of<PreScanFileData>("PreScan").Count(), 1, count - 1);
            Assert.Equal(new[] { State.ScanStarted, State.ScanFinished }, _events.Of<State>("State").ToArray());
        }

        [Fact]
        public void CleanAppliesEachItemsAction()
        {
            var files = new[] { "quarantine.com", "disinfect.com", "delete.com", "ignore.com" }
                .Select(n => NewFile(n, n == "disinfect.com" ? "head SECURITY-STANDIN-REPAIRABLE-VIRUS tail" : Eicar)).ToList();
            var found = Scan(TypeOfScan.Custom, _dir).OrderBy(r => files.IndexOf(r.FileDetails.Name)).ToList();
            for (var i = 0; i < found.Count; i++) { found[i].Checked = true; found[i].Action = i; }
            var list = Path.Combine(_dir, "CleanIssues.tmp");
            using (var f = File.Create(list)) new BinaryFormatter().Serialize(f, found);

            _service.Clean(list);
            Assert.Equal(list, _events.WaitFor<string>("CleanCompleted"));
            Assert.Equal(new[] { 0, 1, 2, 3 }, ReadList(list).Select(r => r.CleanResult).ToArray());
            Assert.False(File.Exists(files[0]));
            Assert.NotNull(Quarantined(files[0]));
            Assert.Equal("head  tail", File.ReadAllText(files[1]));
            Assert.False(File.Exists(files[2]));
            Assert.True(File.Exists(files[3]));
        }

        [Fact]
        public void CleanFileQuarantinesOneFile()
        {
            var bad = NewFile("single.com");
            var report = Assert.Single(Scan(TypeOfScan.Custom, _dir));
            report.Action = (int)SavapiHelper.CleanAction.Quarantine;
            _service.CleanFile(report);
            _events.WaitFor<object>("CleanFileCompleted");
            Assert.False(File.Exists(bad));
            Assert.NotNull(Quarantined(bad));
        }

        [Fact]
        public void RealTimeProtectionReportsNewInfectedFile()
        {
            _service.SetApEnabled(true);
            try
            {
                // the watcher on "/" needs a while to reach every folder, so new files follow until one is reported
                for (var i = 0; !_events.Of<FileStatusDataSer>("ApReport").Any() && i < 60; i++, Thread.Sleep(2000)) NewFile("new" + i + ".com");
                var report = _events.WaitFor<FileStatusDataSer>("ApReport", null, 1);
                Assert.Equal(ScanStatus.Dirty, report.ScanAnswer);
                Assert.StartsWith(Path.Combine(_dir, "new"), report.FileDetails.Name);
            }
            finally { _service.SetApEnabled(false); }
        }

        [Fact]
        public void SetOptionsMergesFileAndGetOptionsReturnsThem()
        {
            Assert.Contains("ScanArchive = True", _service.GetOptions());
            _events.WaitFor<object>("OptionsLoaded");
            _service.SetOptions(WriteLines("ScanArchive = False", "Extensions = .EXE;-.TXT"));
            Thread.Sleep(500);
            var options = _service.GetOptions();
            Assert.Contains("ScanArchive = False", options);
            Assert.Contains("Extensions = .EXE;-.TXT", options);
            _service.SetOptions(WriteLines("ScanArchive = True"));
        }

        [Fact]
        public void RestoreFromQuarantineWithAndWithoutAlwaysAllowed()
        {
            foreach (var allow in new[] { false, true })
            {
                _events.Clear();
                var bad = NewFile("restore.com");
                var report = Assert.Single(Scan(TypeOfScan.Custom, _dir));
                _service.CleanFile(report);
                _events.WaitFor<object>("CleanFileCompleted");
                var item = Quarantined(bad);

                _service.RestoreFromQuarantine(WriteLines(item.QuarantinePath), allow);
                _events.WaitFor<object>("QuarantineCompleted");
                Assert.Equal(Eicar, File.ReadAllText(bad));
                Assert.False(File.Exists(item.QuarantinePath));
                _events.Clear();
                Assert.Equal(allow ? 0 : 1, Scan(TypeOfScan.Custom, _dir).Count);
            }
            _service.UpdateAlwaysAllowed("NOALLOWED");
        }

        [Fact]
        public void DeleteFromQuarantineRemovesItem()
        {
            var bad = NewFile("delete.com");
            _service.CleanFile(Assert.Single(Scan(TypeOfScan.Custom, _dir)));
            _events.WaitFor<object>("CleanFileCompleted");
            var item = Quarantined(bad);
            _service.DeleteFromQuarantine(WriteLines(item.QuarantinePath));
            _events.WaitFor<object>("QuarantineCompleted");
            Assert.Null(Quarantined(bad));
        }

        [Fact]
        public void DeleteFromHistoryRemovesEntry()
        {
            NewFile("clean.txt", "clean");
            Scan(TypeOfScan.Custom, _dir);
            var entry = new DirectoryInfo(Path.Combine(ServiceFixture.DataDir, "History")).GetFiles().OrderBy(f => f.LastWriteTime).Last().FullName;
            _service.DeleteFromHistory(WriteLines(entry));
            _events.WaitFor<object>("HistoryCompleted");
            Assert.False(File.Exists(entry));
        }

        [Fact]
        public void UpdateAlwaysAllowedSkipsListedFolderUntilCleared()
        {
            NewFile("allowed.com");
            var list = Path.Combine(_dir, "always_allowed.txt");
            using (var f = File.Create(list))
                new BinaryFormatter().Serialize(f, new List<ExcludedItem> { new ExcludedItem(_dir, AlwaysAllowedType.Folder) });
            _service.UpdateAlwaysAllowed(list);
            Assert.Empty(Scan(TypeOfScan.Custom, _dir));
            var saved = Path.Combine(ServiceFixture.DataDir, "Quarantine", AlwaysAllowed.Name);
            Assert.True(File.Exists(saved));

            _service.UpdateAlwaysAllowed("NOALLOWED");
            _events.Clear();
            Assert.Single(Scan(TypeOfScan.Custom, _dir));
            Assert.False(File.Exists(saved));
        }
    }
}
