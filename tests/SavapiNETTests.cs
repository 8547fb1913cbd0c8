/*
 * Exercises the SavapiNET wrapper against the engine folder named by Savapi.SavapiSdkBinPath. The
 * tests cover initialization, file and folder scans with their events, archives, aborting, the
 * scanner pool, option round trips, repair, engine reload, the updater and the logger event. Each
 * test instance gets a fresh temp folder for its sample files and calls Savapi.Initialize first.
 * Collect attaches a list to a scanner's file status reports, and Run turns the updater's finished
 * event into a blocking call limited to ten seconds. Tests that change definition files in the
 * engine folder restore them and reload the engine in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using SavapiNET;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The wrapper's jobs through the engine stand-in (stubs/Savapi) in build/Security/MotifLib.
    /// </summary>
    public class SavapiNETTests : IDisposable
    {
        // The standard anti-malware test string, kept in hex here.
        static readonly byte[] TestVirus = Hex("58354f2150254041505b345c505a58353428505e2937434329377d2445494341522d5354414e444152442d414e544956495255532d544553542d46494c452124482b482a");
        /// <summary>
        /// Backslashes become forward slashes, so Path.Combine can build paths under the engine
        /// folder.
        /// </summary>
        static string EngineDir { get { return Savapi.SavapiSdkBinPath.Replace('\\', '/'); } }
        readonly string dir = Path.Combine(Path.GetTempPath(), "savapitest" + Guid.NewGuid().ToString("N"));

        public SavapiNETTests()
        {
            Directory.CreateDirectory(dir);
            // Every test instance initializes with the same number;
            // InitializeTwice_GivesVersionAndScanner checks that a second call keeps the wrapper
            // initialized.
            Savapi.Initialize(10811);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        static byte[] Hex(string hex)
        {
            // Each pair of hex digits becomes one byte, for example 'ff' gives 255; integer
            // division drops an odd trailing digit.
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
        }

        string Write(string name, byte[] content)
        {
            var path = Path.Combine(dir, name);
            File.WriteAllBytes(path, content);
            return path;
        }

        static List<FileStatusEventArgs> Collect(Scanner scanner)
        {
            var reports = new List<FileStatusEventArgs>();
            // The handler stays attached for the scanner's lifetime, and reports are added in the
            // order they are raised.
            scanner.OnReportFileStatus += (s, e) => reports.Add(e);
            return reports;
        }

        [Fact]
        public void InitializeTwice_GivesVersionAndScanner()
        {
            Savapi.Initialize(10811);
            Assert.True(Savapi.IsInitialized);
            Assert.Equal(new Version(5, 1, 0, 1), Savapi.Version);
            using (var scanner = Savapi.CreateScanner())
                Assert.NotNull(scanner);
        }

        [Fact]
        public void ScanFile_ReportsInfectedAndClean_AndHonoursPreScanCancel()
        {
            var infected = Write("infected.com", TestVirus);
            var clean = Write("clean.txt", Encoding.UTF8.GetBytes("nothing here"));
            var skipped = Write("skipped.com", TestVirus);
            using (var scanner = Savapi.CreateScanner())
            {
                var reports = Collect(scanner);
                // Cancelling in the pre-scan callback for the skipped file means it produces no
                // report, even though its bytes match the infected file's.
                scanner.OnPreScan += (s, e) => e.Cancel = e.PreScanData.FileDetails.Name == skipped;

                Assert.Equal(Status.Success, scanner.ScanFile(infected));
                scanner.ScanFile(clean);
                scanner.ScanFile(skipped);

                // Two reports, infected first and clean second; the cancelled file adds none.
                Assert.Equal(2, reports.Count);
                var found = reports[0].FileStatusData;
                Assert.Equal(ScanStatus.Dirty, found.ScanAnswer);
                Assert.Equal(infected, found.FileDetails.Name);
                Assert.Equal("Eicar-Test-Signature", found.MalwareInfo.Name);
                Assert.Equal("virus", found.MalwareInfo.Type);
                Assert.Equal(ScanStatus.Ok, reports[1].FileStatusData.ScanAnswer);
            }
        }

        [Fact]
        public void ScanDirectory_OpensArchives_UnlessArchiveOpenIsCancelled()
        {
            // The zip's only entry, inner/bad.com, holds the test bytes, and the archive is the
            // folder's only file.
            using (var zip = ZipFile.Open(Path.Combine(dir, "pack.zip"), ZipArchiveMode.Create))
            using (var entry = zip.CreateEntry("inner/bad.com").Open())
                entry.Write(TestVirus, 0, TestVirus.Length);
            using (var scanner = Savapi.CreateScanner())
            {
                var reports = Collect(scanner);
                var opened = new List<string>();
                scanner.OnArchiveOpen += (s, e) => opened.Add(e.OpenArchiveData.FileDetails.Name);
                scanner.ScanDirectory(dir, null);

                // Single requires exactly one report: the embedded entry's, none for the archive
                // itself.
                var found = reports.Single().FileStatusData;
                Assert.Equal(new[] { Path.Combine(dir, "pack.zip") }, opened);
                Assert.Equal(ScanStatus.Dirty, found.ScanAnswer);
                // The report names the entry's path inside the archive, not a path on disk.
                Assert.Equal(FileType.EmbeddedFile, found.FileDetails.Type);
                Assert.Equal("inner/bad.com", found.FileDetails.Name);

                reports.Clear();
                // The first handler stays attached, and this one cancels every archive open, so
                // the zip is scanned as a plain file and its single report is not of an embedded
                // file.
                scanner.OnArchiveOpen += (s, e) => e.Cancel = true;
                // The *.zip pattern limits this second scan to the archive.
                scanner.ScanDirectory(dir, "*.zip");
                Assert.NotEqual(FileType.EmbeddedFile, reports.Single().FileStatusData.FileDetails.Type);
            }
        }

        [Fact]
        public void AbortScan_InsideACallback_StopsScanDirectory()
        {
            for (var i = 0; i < 10; i++) Write("file" + i + ".txt", Encoding.UTF8.GetBytes("clean " + i));
            using (var scanner = Savapi.CreateScanner())
            {
                var reports = Collect(scanner);
                // The Collect handler was attached first, so the first report is recorded before
                // AbortScan; the walk must then stop after one of the ten files.
                scanner.OnReportFileStatus += (s, e) => scanner.AbortScan();
                scanner.ScanDirectory(dir, null);
                Assert.Single(reports);
            }
        }

        /// <summary>
        /// A scanner whose scans take a while, so that the pool has to wait for them.
        /// </summary>
        class SlowScanner : IScanner
        {
            /// <summary>
            /// This is static, so the count covers every scanner the pool creates.
            /// </summary>
            public static int Scanned;
            /// <summary>
            /// At 300 ms per file, 2 scanners need three rounds for 5 files (about 900 ms), so a
            /// pool that returned early would leave Scanned below 5.
            /// </summary>
            public Status ScanFile(string filePath) { Thread.Sleep(300); Interlocked.Increment(ref Scanned); return Status.Success; }
            public void ScanDirectory(string directoryPath, string searchPattern) { }
            public void AbortScan() { }
            /// <summary>
            /// The events have empty accessors, because the pool test only calls ScanFile.
            /// </summary>
            public SavapiOptions Options { get { return null; } }
            public event EventHandler<FileStatusEventArgs> OnReportFileStatus { add { } remove { } }
            public event EventHandler<SavapiNET.ErrorEventArgs> OnReportError { add { } remove { } }
            public event EventHandler<PreScanEventArgs> OnPreScan { add { } remove { } }
            public event EventHandler<OpenArchiveEventArgs> OnArchiveOpen { add { } remove { } }
            public event EventHandler<ReportProgressEventArgs> OnReportProgress { add { } remove { } }
            public event EventHandler<ReportContentEventArgs> OnReportContent { add { } remove { } }
            public event EventHandler<ReportScanDetailsEventArgs> OnReportScanDetails { add { } remove { } }
        }

        [Fact]
        public void ScannerPool_ScanDirectory_ReturnsAfterTheLastFileIsScanned()
        {
            for (var i = 0; i < 5; i++) Write("pool" + i + ".txt", Encoding.UTF8.GetBytes("clean " + i));
            // The pool holds two scanners, each built by the factory delegate.
            using (var pool = new ScannerPool(2, () => new SlowScanner()))
            {
                pool.ScanDirectory(dir);
                Assert.Equal(5, SlowScanner.Scanned);
            }
        }

        [Fact]
        public void Options_RoundTrip()
        {
            using (var scanner = Savapi.CreateScanner())
            {
                var o = scanner.Options;
                // The values include limits such as 4294967295 for ArchiveMaxSize and a null
                // TempDirectory.
                o.ScanArchive = false; o.ArchiveMaxSize = 4294967295; o.ArchiveMaxRecursion = 7; o.ArchiveMaxRatio = 99;
                o.ArchiveMaxCount = 12345; o.ReportEncryptedMime = true; o.MailboxScan = true; o.HeuristicMacroDetection = false;
                o.HeuristicLevel = HeuristicDetectionLevels.High; o.TempDirectory = null; o.ScanTimeout = 30; o.Repair = true;
                o.ScanMode = "smart"; o.MimeScan = false; o.PgpScan = true; o.ScanProgress = true;

                // Types matter for Equal on object arrays: the size and count read back as long,
                // the other limits and the timeout as uint, and the null TempDirectory as an empty
                // string.
                Assert.Equal(new object[] { false, 4294967295L, 7u, 99u, 12345L, true, true, false, HeuristicDetectionLevels.High, "", 30u, true, "smart", false, true, true },
                    new object[] { o.ScanArchive, o.ArchiveMaxSize, o.ArchiveMaxRecursion, o.ArchiveMaxRatio, o.ArchiveMaxCount, o.ReportEncryptedMime,
                        o.MailboxScan, o.HeuristicMacroDetection, o.HeuristicLevel, o.TempDirectory, o.ScanTimeout, o.Repair, o.ScanMode, o.MimeScan, o.PgpScan, o.ScanProgress });
                Assert.True(o.VdfVersion >= new Version(8, 1, 0, 1));
                Assert.True(o.VdfNumberOfSignatures >= 4);
                Assert.True(o.SavapiExpirationData > o.VdfExpirationData);
                Assert.Equal(new Version(5, 1, 0, 1), o.SavapiVersion);
                Assert.NotNull(o.SavapiEngineVersion);
                Assert.NotEmpty(o.SavapiProcessId);
            }
        }

        [Fact]
        public void Repair_RemovesARemovableDetection()
        {
            // Repair is expected to remove only the marker, leaving 'head  tail' with two spaces.
            var path = Write("repairable.exe", Encoding.ASCII.GetBytes("head SECURITY-STANDIN-REPAIRABLE-VIRUS tail"));
            var notRemovable = Write("virus.exe", TestVirus);
            using (var scanner = Savapi.CreateScanner())
            {
                scanner.Options.Repair = true;
                Assert.Equal(Status.Success, scanner.ScanFile(path));
                // A detection that cannot be removed makes ScanFile return a status other than
                // Success and leaves the bytes unchanged.
                Assert.NotEqual(Status.Success, scanner.ScanFile(notRemovable));
            }
            Assert.Equal("head  tail", File.ReadAllText(path));
            Assert.Equal(TestVirus, File.ReadAllBytes(notRemovable));
        }

        [Fact]
        public void ReloadEngine_FindsDefinitionsAddedToTheFolder()
        {
            var sample = Write("new.bin", Encoding.ASCII.GetBytes("xx NEW-SAMPLE-FOR-RELOAD xx"));
            // extra.vdf exists only during this test; the finally block deletes it.
            var extra = Path.Combine(EngineDir, "extra.vdf");
            // A scanner nobody holds any more is collected, though it still listens for reloads.
            WeakReference dropped = null;
            // Creating the scanner on another thread leaves no local on this stack holding it; the
            // collections around the finalizer wait let it be reclaimed.
            var maker = new Thread(() => dropped = new WeakReference(Savapi.CreateScanner()));
            maker.Start();
            maker.Join();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            // The scanner was never disposed, yet its reload subscription must not keep it alive.
            Assert.False(dropped.IsAlive);
            try
            {
                using (var scanner = Savapi.CreateScanner())
                {
                    var reports = Collect(scanner);
                    scanner.ScanFile(sample);
                    // The file holds a version line, then a line with the name, the type, a number
                    // and the hex of the sample's ASCII text, with BitConverter's dashes removed.
                    File.WriteAllText(extra, "version 8.1.0.9\nTest.Worm.New worm 0 " + BitConverter.ToString(Encoding.ASCII.GetBytes("NEW-SAMPLE-FOR-RELOAD")).Replace("-", "") + "\n");
                    // Before the reload the open scanner reports the sample Ok; after it, the same
                    // file comes back Dirty.
                    Savapi.ReloadEngine();
                    scanner.ScanFile(sample);
                    Assert.Equal(new[] { ScanStatus.Ok, ScanStatus.Dirty }, reports.Select(r => r.FileStatusData.ScanAnswer).ToArray());
                    Assert.Equal("Test.Worm.New", reports[1].FileStatusData.MalwareInfo.Name);
                }
            }
            finally
            {
                // Deleting and then reloading means later tests scan with the original
                // definitions.
                File.Delete(extra);
                Savapi.ReloadEngine();
            }
        }

        static UpdateFinishedEventArgs Run(Updater updater, Action start, List<SavapiUpdateProgress> progress = null)
        {
            // Run subscribes, starts, waits up to 10 s for UpdateFinished, then detaches both
            // handlers, so the same Updater can be run again without stacking handlers.
            UpdateFinishedEventArgs result = null;
            var done = new ManualResetEvent(false);
            EventHandler<UpdateFinishedEventArgs> onFinished = (s, e) => { result = e; done.Set(); };
            // Progress may arrive on another thread, so each addition takes the list's lock.
            Updater.UpdateProgress onProgress = p => { if (progress != null) lock (progress) progress.Add(p); };
            updater.UpdateFinished += onFinished;
            updater.OnUpdateProgress += onProgress;
            start();
            Assert.True(done.WaitOne(10000));
            updater.UpdateFinished -= onFinished;
            updater.OnUpdateProgress -= onProgress;
            return result;
        }

        [Fact]
        public void Updater_ChecksUpdatesAndReloads_AndCancels()
        {
            var definitions = Path.Combine(EngineDir, "savapi.vdf");
            var original = File.ReadAllText(definitions);
            var sample = Write("updated.bin", Encoding.ASCII.GetBytes("SAMPLE-FROM-UPDATE"));
            Directory.CreateDirectory(Path.Combine(dir, "source"));
            // The source copy raises the version and adds one signature for the sample, so a check
            // sees a newer database.
            File.WriteAllText(Path.Combine(dir, "source", "savapi.vdf"), original.Replace("version 8.1.0.1", "version 8.1.0.2")
                + "Test.Updated.A trojan 0 " + BitConverter.ToString(Encoding.ASCII.GetBytes("SAMPLE-FROM-UPDATE")).Replace("-", "") + "\n");
            // AVUPDATE_SOURCE points the update at this folder for the rest of the test; the
            // finally block unsets it.
            Environment.SetEnvironmentVariable("AVUPDATE_SOURCE", Path.Combine(dir, "source"));
            var updater = new Updater();
            // The update may create idx in the engine folder; it is removed afterwards only if it
            // was not there before.
            var idx = Path.Combine(EngineDir, "idx");
            var hadIdx = Directory.Exists(idx);
            try
            {
                // CheckOnly reports Updated but leaves the installed definitions file unchanged.
                Assert.Equal(UpdateResult.Updated, Run(updater, updater.CheckOnly).UpdateResult);
                Assert.Equal(original, File.ReadAllText(definitions));

                var progress = new List<SavapiUpdateProgress>();
                Assert.Equal(UpdateResult.Updated, Run(updater, updater.UpdateEngine, progress).UpdateResult);
                for (var i = 0; i < 20 && progress.Count == 0; i++) Thread.Sleep(100); // output may trail the exit
                Assert.Equal("savapi.vdf", progress.Last().Filename);
                Assert.Equal(100, progress.Last().PercentDone);
                using (var scanner = Savapi.CreateScanner())
                {
                    var reports = Collect(scanner);
                    // The sample is rescanned up to 50 times, 100 ms apart, until a Dirty report
                    // appears, since the new definitions may take effect a little later.
                    for (var i = 0; i < 50 && reports.All(r => r.FileStatusData.ScanAnswer != ScanStatus.Dirty); i++)
                    {
                        Thread.Sleep(100);
                        scanner.ScanFile(sample);
                    }
                    Assert.Equal(ScanStatus.Dirty, reports.Last().FileStatusData.ScanAnswer);
                }
                // The same source is now no newer than what is installed, so the check gives
                // LatestDatabase.
                Assert.Equal(UpdateResult.LatestDatabase, Run(updater, updater.CheckOnly).UpdateResult);
                // The tool's message ends in '[' (the source folder's name): no ']' follows it.
                Environment.SetEnvironmentVariable("AVUPDATE_SOURCE", Path.Combine(dir, "source["));
                Assert.Equal(UpdateResult.ConnectionError, Run(updater, updater.CheckOnly).UpdateResult);

                Assert.False(new Updater().UpdateRunning);
                // This runs /bin/sleep for 20 seconds as the tool and cancels at once;
                // UpdateFinished must still arrive within the 10 s limit, with a result other than
                // Updated.
                var result = Run(updater, () => { updater.UpdateEngine("/bin/sleep", "20", false, true); updater.CancelUpdate(); });
                Assert.False(updater.UpdateRunning);
                Assert.NotEqual(UpdateResult.Updated, result.UpdateResult);
            }
            finally
            {
                // Unsetting the source, restoring the definitions text and reloading lets later
                // tests see the original signatures.
                Environment.SetEnvironmentVariable("AVUPDATE_SOURCE", null);
                File.WriteAllText(definitions, original);
                if (!hadIdx && Directory.Exists(idx)) Directory.Delete(idx, true);
                Savapi.ReloadEngine();
            }
        }

        [Fact]
        public void OnLoggerMessage_ReceivesEngineLines()
        {
            var messages = new List<string>();
            EventHandler<LoggerEventArgs> handler = (s, e) => messages.Add(e.LogMessage);
            // OnLoggerMessage is static, so the finally block removes the handler and it does not
            // collect lines from other tests.
            Savapi.OnLoggerMessage += handler;
            try
            {
                using (var scanner = Savapi.CreateScanner())
                    scanner.ScanFile(Write("logged.com", TestVirus));
            }
            finally
            {
                Savapi.OnLoggerMessage -= handler;
            }
            // One log line must name both the detection and the scanned file.
            Assert.Contains(messages, m => m.Contains("Eicar-Test-Signature") && m.Contains("logged.com"));
        }
    }
}
