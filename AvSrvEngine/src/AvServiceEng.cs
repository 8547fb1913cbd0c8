/*
 * Runs a networked service around the scanning engine: on-demand file and folder scans, active
 * protection, cleaning of detected files, and management of quarantine, history and the
 * always-allowed list, with results pushed to one callback subscriber. Connect builds the service
 * host, the timers, the engine, the shared scanner and one file watcher per fixed drive, then
 * opens the host. Watchers queue created files, and two timers scan them one at a time, so scanner
 * events during a timer scan are routed to active-protection reports. Almost all state is static
 * and shared between the instance that ran Connect, the instances the host creates for calls, and
 * the timer, watcher and worker threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading;
using SavapiNET;
using System.Timers;
using System.Management;
using System.Net;

namespace AvSrvEngine
{
    /// <summary>
    /// Multiple concurrency lets calls run at the same time on separate threads, and with no
    /// synchronization context they are not marshalled onto one; the static fields below are
    /// reached from those calls, the timers and the watchers alike.
    /// </summary>
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class AvServiceEng : IAvServiceEng
    {
        #region variables
        #region constants
        /// <summary>
        /// Names longer than this are cut to their first 250 characters plus "...", so a
        /// 300-character path is sent as 253 characters.
        /// </summary>
        private const int MaxPath = 250;
        #endregion

        #region fields
        /// <summary>
        /// Running record of all scans; folder scans, CleanFile and AbortScan add entries to it and
        /// save it, and CleanList bumps its cleaned total.
        /// </summary>
        private static History History = new History();
        /// <summary>
        /// The single callback channel; each Subscribe replaces it and UnSubscribe sets it to null.
        /// Every notifier wraps it in a new CommunicationManager before sending.
        /// </summary>
        private static IServiceCallback Subscriber;
        
        //ActiveProtection
        private static Queue<string> ApQueue = new Queue<string>();
        /// <summary>
        /// Holds files whose first active-protection scan returned Timeout; OnRepeatTimedEvent
        /// drains it, while ApQueue above is filled by the watchers and drained by OnTimedEvent.
        /// </summary>
        private static Queue<string> ApQueueRepeat = new Queue<string>();
        /// <summary>
        /// Shared quarantine store rooted at the engine's quarantine folder; QuarantineFile adds to
        /// it and the quarantine operations restore or delete from it.
        /// </summary>
        public static Quarantine Quarantine = new Quarantine(SavapiHelper.QuarantineFolder);
        /// <summary>
        /// Loaded with a null path when the type is set up and replaced by UpdateAlwaysAllowed;
        /// every detection report is checked against its items before it is sent.
        /// </summary>
        public static AlwaysAllowed WhiteList = AlwaysAllowed.Load(null);

        /// <summary>
        /// True only while the watcher handler is enqueuing; timer ticks that see it skip their
        /// turn.
        /// </summary>
        private bool IsApBusy = false;
        /// <summary>
        /// Both active-protection timers get their handlers and intervals in Connect and are
        /// switched on and off together by SetApEnabled.
        /// </summary>
        private static System.Timers.Timer apTimer = new System.Timers.Timer();
        private static System.Timers.Timer apRepeatTimer = new System.Timers.Timer();
        /// <summary>
        /// Guid of the latest subscriber, used only in log lines.
        /// </summary>
        private static Guid InstanceId;
        /// <summary>
        /// Built in Connect from the shared scanner's options and reloaded from a file by
        /// SetOptions(string); scanners are configured from it.
        /// </summary>
        private static ScannerOptions Settings;
        /// <summary>
        /// Set for the length of a timer-driven scan. The scanner handlers read it to tell
        /// active-protection results from on-demand ones: pre-scan reports are dropped, archives
        /// are handed to SavapiHelper.ScanArchive and file results go to ReportApFileStatusData.
        /// </summary>
        private bool IsTimerBusy = false;
        /// <summary>
        /// Extension patterns from the last SetOptions(string); null until then, and while null or
        /// empty the timers scan every file.
        /// </summary>
        private static string[] ActiveExtensions;
        /// <summary>
        /// Record of the current on-demand scan. ScanFolders replaces it at each start; pre-scan
        /// and file reports raise its counters and add detections, and CleanList writes clean
        /// results back into its entries.
        /// </summary>
        private static HistoryFile HistoryFile = new HistoryFile();

        #region Monitor timer
        /// <summary>
        /// Started by Subscribe; each tick sends OnWatchdogReset to the subscriber.
        /// </summary>
        private static System.Timers.Timer dogTimer = new System.Timers.Timer();
        #endregion

        /// <summary>
        /// Name of the outermost archive being scanned, or null outside one; reset when a new
        /// archive is pre-scanned or an archive reports Ok.
        /// </summary>
        private string ArchiveName = null;
        /// <summary>
        /// Path through nested archives, joined with backslashes; embedded file names are prefixed
        /// with it.
        /// </summary>
        private string SubArchiveName = null;
        #endregion

        /// <summary>
        /// Incremented only while SkipCallback is set, and never reset, so the every-13th filter in
        /// OnScannerPreScan carries its phase from one scan to the next.
        /// </summary>
        public ulong Counter;
        /// <summary>
        /// Earliest time the next pre-scan report may go out; it starts at DateTime.MinValue, so
        /// the first report passes.
        /// </summary>
        private DateTime nextPreScanReport;
        /// <summary>
        /// Set by ScanFolders for Memory and Full scans and cleared in its finally block.
        /// </summary>
        public bool SkipCallback;
        #endregion

        /// <summary>
        /// Created and opened in Connect.
        /// </summary>
        public ServiceHost Host;

        #region imports
        #region controling file system watcher for events
        /// <summary>
        /// One watcher per fixed drive, filled in Connect. SetApEnabled, ScanFolders and
        /// RestoreFromQuarantine read index 0 as the on/off state of all of them, which needs at
        /// least one watcher.
        /// </summary>
        public static FileSystemWatcher[] FileWatchers;
        #endregion

        #region savapi vars
        /// <summary>
        /// Last state reached; OnSavapiStateChanged sends it and GetState returns it.
        /// </summary>
        public static SavapiHelper.SavapiState SavapiState;
        /// <summary>
        /// Scanner of the running folder scan, or null outside one; AbortScan and the report error
        /// paths call AbortScan on it.
        /// </summary>
        private static SavapiNET.Scanner CurrentScanner;
        #endregion 
        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public AvServiceEng()
        {
            #region clear logs
            // The error file is removed on each start, and a failed delete is ignored.
            try {File.Delete(CommunicationManager.ErrFilePath);} catch {}
            
            // Only .txt files directly in the program data folder are looked at, not subfolders.
            string[] v2Files = Directory.GetFiles(SavapiHelper.ProgramDataFolder, "*.txt");

            //remove files older than 30 days
            foreach (string v2File in v2Files)
            {
                // Age is measured from the last write; a file last written 31 days ago gives 31
                // and is deleted. Unlike the error file above, a failing delete here is not
                // caught.
                TimeSpan span = DateTime.Now - File.GetLastWriteTime(v2File);

                if (span.TotalDays > 30)
                {
                    File.Delete(v2File);
                }
            }
            #endregion
            #region check size

            FileInfo log = new FileInfo(SavapiHelper.LogPath);

            // With no log file there is nothing to rotate, so the constructor ends here.
            if (!log.Exists)
            {
                return;
            }

            // Rotation starts once the log passes 1 MiB, that is 1,048,576 bytes.
            if (log.Length > 1024 * 1024)
            {
                #region file copy
                try
                {
                    string fileName = Path.GetFileNameWithoutExtension(SavapiHelper.LogPath);
                    string ext = Path.GetExtension(SavapiHelper.LogPath);
                    int logSuffix = 0;
                    
                    // Finds the highest number already used in copies named after the log's base
                    // name, so the new copy gets the next one.
                    foreach (string f in Directory.GetFiles(Path.GetDirectoryName(SavapiHelper.LogPath), fileName + "*"))
                    {
                        // Walks left from the character before the last dot over digits. For
                        // "log12.txt" it stops on the "g", the substring is "12.txt" and cutting
                        // at the dot leaves "12"; for "log.txt" nothing is left and TryParse
                        // yields 0.
                        int suffIndex = f.LastIndexOf('.') - 1;

                        while (char.IsNumber(f[suffIndex]))
                        {
                            suffIndex--;
                        }

                        string suffix = f.Substring(suffIndex + 1);

                        suffix = suffix.Remove(suffix.IndexOf('.'));

                        int temp = 0;

                        int.TryParse(suffix, out temp);
                        
                        if (logSuffix < temp)
                        {
                            logSuffix = temp;
                        }
                    }

                    // With copies "log1.txt" and "log3.txt" present, logSuffix is 3 here and
                    // becomes 4, giving "log4.txt".
                    logSuffix++;

                    string newFileName = Path.GetDirectoryName(SavapiHelper.LogPath) + "\\" + fileName + logSuffix + ext;

                    // The log is copied over any file of that name and then emptied in place;
                    // every error in the rotation is swallowed, so the service still starts.
                    File.Copy(SavapiHelper.LogPath, newFileName, true);

                    File.WriteAllText(SavapiHelper.LogPath, String.Empty);
                }
                catch
                {
                    
                }
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Public entry point for logging, also used by the static serialization helpers.
        /// </summary>
        public static void Log(string msg)
        {
            WriteLogFile(msg);
        }

        /// <summary>
        /// Opens the log in append mode for each line, writes short date, long time and the
        /// message, and closes it; any failure is ignored, so logging never throws to the caller.
        /// </summary>
        private static void WriteLogFile(string msg)
        {
            try
            {
                using (TextWriter tw = new StreamWriter(SavapiHelper.LogPath, true))
                {
                    tw.WriteLine("{0} {1} {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), msg);
                }
            }
            catch{}
        }

        /// <summary>
        /// Creates host and tries to initialize savapi
        /// </summary>
        /// <returns>true if all goes well, false if savapi fails to load</returns>
        public bool Connect()
        {
            Log("CREATING HOST");

            #region create host
            // The host is given the type, not this object, so the instances that serve calls are
            // created by the host and share only static state with this one; the timer and scanner
            // handlers attached below belong to this instance.
            Host = new ServiceHost(typeof(AvServiceEng), new Uri("net.tcp://localhost:8766"));

            // The TCP binding is built with SecurityMode.None, so neither transport nor message
            // security is applied to calls.
            Host.AddServiceEndpoint(typeof(IAvServiceEng), new NetTcpBinding(SecurityMode.None), "AvServiceEng");
            #endregion

            // Both host events only write to the log.
            Host.Faulted += new EventHandler(Host_Faulted);

            Host.UnknownMessageReceived += new EventHandler<UnknownMessageReceivedEventArgs>(Host_UnknownMessageReceived);

            apTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            // Interval in milliseconds; the timers stay off until SetApEnabled turns them on.
            apTimer.Interval = 97;
            
            apRepeatTimer.Elapsed += new ElapsedEventHandler(OnRepeatTimedEvent);
            apRepeatTimer.Interval = 217;

            dogTimer.Elapsed += new ElapsedEventHandler(OnDogEvent);
            // The watchdog interval is also in milliseconds; Subscribe turns this timer on.
            dogTimer.Interval = 2173;

            Log("INITIALIZING SAVAPI");
            // Number of engine restart attempts allowed after an EngineLoadFailed status.
            int retryTimes = 3;

            #region initialize savapi
            try
            {
                SavapiHelper.InitializeSavapi();
            }
            catch (SavapiException ex)
            {
                Log("ERROR INITIALIZING SAVAPI: " + ex.Message);

                // A key load failure triggers a key download and install, then one more
                // initialization; if that also fails on the key, the backed-up key is put back.
                // Other engine errors from that second attempt are swallowed, while exceptions of
                // other types propagate out of Connect.
                if (ex.Code == Status.LicenseKeyLoadFailed)
                {
                    DownloadAndInstallNewLicense(false);

                    try
                    {
                        SavapiHelper.InitializeSavapi();
                    }
                    catch (SavapiException e)
                    {
                        if (e.Code == Status.LicenseKeyLoadFailed)
                        {
                            RestoreOldKey();
                        }
                    }
                }
                else
                {
                    if (ex.Code == Status.EngineLoadFailed)
                    {
                        if (retryTimes == 0)
                        {
                            Log("ENGINE CANNOT BE INITIALIZED.");
                            return false;
                        }

                        // Up to three RestartEngine attempts, one second apart, stopping at the
                        // first success; when all three fail the loop just ends and Connect
                        // continues.
                        while (retryTimes > 0)
                        {
                            try
                            {
                                Savapi.RestartEngine();
                                break;
                            }
                            catch (SavapiException e)
                            {
                                Log(string.Format("ERROR RELOADING ENGINE (retry = {0}): {1}", retryTimes, e.Message));

                                Thread.Sleep(1000);

                                retryTimes--;
                            }
                        }
                    }
                    else
                    {
                        Log("Throwing exception: " + ex.Message);
                        // Any other status is rethrown, so Connect fails after creating the host
                        // but before opening it.
                        throw;
                    }
                }
            }

            // Initialization outcome goes to the console, not to the log.
            if (SavapiHelper.LastOccuredError == null)
            {
                Console.WriteLine("INITIALIZE OK");
            }
            else
            {
                Console.WriteLine("INITIALIZE: {0}", SavapiHelper.LastOccuredError);
            }
            #endregion

            Log("CREATING SCANNER");

            #region create scanner
            // Creates SavapiHelper.Scanner, the shared scanner used by the timers, by ScanFile and
            // for option changes.
            SavapiHelper.CreateNewScanner();

            // Engine logger messages are copied into the service log with a prefix.
            Savapi.OnLoggerMessage += delegate(object o, LoggerEventArgs e)
            {
                Log("SAVAPI: " + e.LogMessage);
            };

            // These handlers watch the shared scanner only; ScanFolders attaches the same handlers
            // to each scanner it creates.
            SavapiHelper.Scanner.OnPreScan += new EventHandler<PreScanEventArgs>(OnScannerPreScan);
            SavapiHelper.Scanner.OnReportFileStatus +=
                new EventHandler<FileStatusEventArgs>(OnScannerReportFileStatusData);
            SavapiHelper.Scanner.OnArchiveOpen += OnScannerArchiveOpen;
            SavapiHelper.FoundInArchive += OnReportArchiveStatusData;
            #endregion

            SavapiState = SavapiHelper.SavapiState.Started;

            // Settings start as a copy of the shared scanner's current options.
            Settings = new ScannerOptions(SavapiHelper.Scanner.Options);

            #region create watchers
            Log("INITIALIZING WATCHERS");

            // Watchers go only on drives reporting DriveType.Fixed; removable, network and optical
            // drives are not watched.
            string[] drives = Environment.GetLogicalDrives();

            List<FileSystemWatcher> tempWatchers = new List<FileSystemWatcher>();

            foreach (string drive in drives)
            {
                DriveInfo driveType = new DriveInfo(drive);

                if (driveType.DriveType == DriveType.Fixed)
                {
                    try
                    {
                        // The buffer is set to 20 MiB, and EnableRaisingEvents is left unset, so
                        // the watcher raises nothing until SetApEnabled(true).
                        FileSystemWatcher watcher = new FileSystemWatcher()
                            {
                                // only Created is handled; on Linux the other filters add an inotify event for every
                                // read and write on the machine, and that flood makes the watcher drop Created events
                                NotifyFilter = NotifyFilters.FileName,
                                IncludeSubdirectories = true,
                                InternalBufferSize = 1024 * 1024 * 20,
                                Filter = "*.*",
                                Path = drive
                            };

                        tempWatchers.Add(watcher);
                    }
                    catch (Exception e)
                    {
                        // A drive whose watcher cannot be created is logged and left out; the
                        // others are kept.
                        Log("Failed to create watcher: " + e.Message);
                    }
                }
            }

            FileWatchers = tempWatchers.ToArray();
            #endregion
            
            // Attaches OnActiveProtectionEvent to each watcher's Created event; a second call with
            // true would attach it twice.
            SetEventHandlersEnabled(true);

            // The host opens last, so clients can only connect once the engine, scanner and
            // watchers exist.
            Host.Open();

            Log("HOST OPENED");
            Log("INITIALIZATION DONE");
            
            return true;
        }

        /// <summary>
        /// Asks the back office for a new licence, downloads the key into the quarantine folder,
        /// backs up the current key and moves the new one into place. Any exception leads to one
        /// more full attempt with secondTime set, and a second failure ends quietly.
        /// </summary>
        private void DownloadAndInstallNewLicense(bool secondTime)
        {
            #region request new key
            // The values are put into the form body as they are, without URL encoding.
            string backCall = string.Format("avr=1&newlicense=1&labelid={0}&mark={1}&appver={2}", Savapi.LabelId, Savapi.Mark, Savapi.AppVer);

            UTF8Encoding encoding = new UTF8Encoding();

            byte[] bytes = encoding.GetBytes(backCall);

            WebRequest request = WebRequest.Create(Savapi.BackofficeLink);
            request.Method = "POST";
            // The 5000 ms timeout covers getting the request stream and the response.
            request.Timeout = 5000;
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = bytes.Length;

            try
            {
                Stream newStream = request.GetRequestStream();
                newStream.Write(bytes, 0, bytes.Length);

                using (WebResponse response = request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (StreamReader reader = new StreamReader(stream))
                {
                    // Only a response body of exactly "1" counts as approval; anything else stops
                    // here with no change.
                    bool Success = reader.ReadToEnd() == "1";

                    if (!Success)
                    {
                        return;
                    }

                    #endregion
                    #region download key

                    // The new key is downloaded into the quarantine folder first and moved into
                    // the engine folder only after a backup exists.
                    string filePath = Path.Combine(SavapiHelper.QuarantineFolder, "HBEDV.KEY");

                    if (File.Exists(filePath))
                    {
                        try
                        {
                            // An old download that cannot be removed aborts the whole install.
                            File.Delete(filePath);
                        }
                        catch (Exception)
                        {
                            return;
                        }
                    }

                    WebClient client = new WebClient();

                    client.DownloadFile(Savapi.LicenseLink, filePath);

                    if (!File.Exists(filePath))
                    {
                        return;
                    }

                    #endregion
                    #region backup old license
                    // The backup is tried twice; if both tries fail the new key stays in the
                    // quarantine folder and the installed key is untouched.
                    bool backupSuccess = BackupOldKey();

                    if (!backupSuccess)
                    {
                        backupSuccess = BackupOldKey();
                    }

                    if (!backupSuccess)
                    {
                        return;
                    }
                    #endregion
                    #region write new license
                    WriteNewKey(filePath);
                    #endregion
                }
            }
            catch (Exception)
            {
                if (!secondTime)
                {
                    DownloadAndInstallNewLicense(true);
                }
            }
        }

        /// <summary>
        /// Deletes the installed key and copies the backup from the program data folder in its
        /// place. If the delete fails nothing is copied, and a failed copy, for instance with no
        /// backup present, is ignored.
        /// </summary>
        private void RestoreOldKey()
        {
            if (File.Exists(Path.Combine(Savapi.SavapiSdkBinPath, "HBEDV.KEY"))
            )
            {
                try
                {
                    File.Delete(Path.Combine(Savapi.SavapiSdkBinPath, "HBEDV.KEY")
                    );
                }
                catch
                {
                    return;
                }
            }

            try
            {
                File.Copy(Path.Combine(SavapiHelper.ProgramDataFolder, "HBEDV.KEY"), Path.Combine(Savapi.SavapiSdkBinPath, "HBEDV.KEY"));
            }
            catch
            {
            }
        }

        /// <summary>
        /// An existing backup counts as success and is not refreshed, so the backup stays the first
        /// key it ever saved. Otherwise the installed key is copied without overwriting and the
        /// result is checked on disk.
        /// </summary>
        private bool BackupOldKey()
        {
            if (File.Exists(Path.Combine(SavapiHelper.ProgramDataFolder, "HBEDV.KEY"))
                )
            {
                return true;
            }

            try
            {
                File.Copy(Path.Combine(Savapi.SavapiSdkBinPath, "HBEDV.KEY"), Path.Combine(SavapiHelper.ProgramDataFolder, "HBEDV.KEY"));
                if(File.Exists(Path.Combine(SavapiHelper.ProgramDataFolder, "HBEDV.KEY"))
                    )
                {
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the installed key, returning without a move if that fails, then moves the
        /// downloaded file into its place; a failed move is ignored and leaves the downloaded file
        /// where it was.
        /// </summary>
        private void WriteNewKey(string dlLocation)
        {
            if (File.Exists(Path.Combine(Savapi.SavapiSdkBinPath, "HBEDV.KEY"))
            )
            {
                try
                {
                    File.Delete(Path.Combine(Savapi.SavapiSdkBinPath, "HBEDV.KEY")
                    );
                }
                catch
                {
                    return;
                }
            }

            try
            {
                File.Move(dlLocation, Path.Combine(Savapi.SavapiSdkBinPath, "HBEDV.KEY"));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the installed key's full text, or null when the engine folder holds no key file.
        /// </summary>
        private string GetOldKey()
        {
            string keyPath = Path.Combine(Savapi.SavapiSdkBinPath, "HBEDV.KEY");

            if (!File.Exists(keyPath))
            {
                return null;
            }

            using (StreamReader r = new StreamReader(keyPath))
            {
                return r.ReadToEnd();
            }
        }

        #region watchdog timer

        /// <summary>
        /// Pings the subscriber on every tick; errors are ignored, and after UnSubscribe the null
        /// check makes ticks do nothing.
        /// </summary>
        void OnDogEvent(object sender, ElapsedEventArgs e)
        {
            if (Subscriber != null)
            {
                try
                {
                    Subscriber.OnWatchdogReset();
                }
                catch
                {
                }
            }
        }

        #endregion

        #region timer events
        /// <summary>
        /// Scans at most one queued file per tick. A tick skips its turn while another timer scan
        /// runs, while a watcher handler is enqueuing or while the queue is empty.
        /// </summary>
        void OnTimedEvent(object sender, ElapsedEventArgs e)
        {
            if (IsTimerBusy || IsApBusy || ApQueue.Count == 0)
            {
                return;
            }

            // Set before the dequeue, so overlapping ticks skip and the scanner handlers treat
            // this scan's events as active protection.
            IsTimerBusy = true;

            string fileToScan;
            // Locks on the queue object that OnActiveProtectionEvent also locks while enqueuing.
            lock (ApQueue)
            {
                fileToScan = ApQueue.Dequeue();
            }

            // Files removed between creation and this tick are dropped.
            if (!File.Exists(fileToScan))
            {
                IsTimerBusy = false;
                
                return;
            }

            // A matching extension means the file is skipped, not scanned. For "report.pdf" the
            // text matched is ".PDF", and a file with no extension is matched as "."; the filter
            // is off when ScanAllFiles is set.
            if (!Settings.ScanAllFiles && ActiveExtensions != null && ActiveExtensions.Length > 0)
            {
                string ext = Path.GetExtension(fileToScan);
                ext = String.IsNullOrEmpty(ext) ? "." : ext.ToUpper(); // the list holds names like ".EXE"
                bool matchesExtension = ActiveExtensions.Any(s => ExcludedItem.WildcardMatch(ext, s));

                if (matchesExtension)
                {
                    IsTimerBusy = false;

                    return;
                }
            }
            try
            {
                Status status = SavapiHelper.Scanner.ScanFile(fileToScan);
                
                // A Timeout status moves the path to the repeat queue, where OnRepeatTimedEvent
                // gives it one more try.
                if (status == Status.Timeout)
                {
                    ApQueueRepeat.Enqueue(fileToScan);
                }
            }
            catch (Exception ex)
            {
                Log("FAILED TO SCAN A FILE " + fileToScan + " ON TIMED EVENT. ERROR: " + ex);
            }
            finally
            {
                IsTimerBusy = false;
            }
        }

        /// <summary>
        /// Follows OnTimedEvent for the repeat queue, but the scan result is not checked, so a file
        /// that times out again is not queued once more and gets one retry at most.
        /// </summary>
        void OnRepeatTimedEvent(object sender, ElapsedEventArgs e)
        {
            if (IsTimerBusy || IsApBusy || ApQueueRepeat.Count == 0)
            {
                return;
            }

            IsTimerBusy = true;

            string fileToScan = ApQueueRepeat.Dequeue();

            if (!File.Exists(fileToScan))
            {
                IsTimerBusy = false;

                return;
            }
            if (!Settings.ScanAllFiles && ActiveExtensions != null && ActiveExtensions.Length > 0)
            {
                string ext = Path.GetExtension(fileToScan);
                ext = String.IsNullOrEmpty(ext) ? "." : ext.ToUpper(); // the list holds names like ".EXE"
                bool matchesExtension = ActiveExtensions.Any(s => ExcludedItem.WildcardMatch(ext, s));

                if (matchesExtension)
                {
                    IsTimerBusy = false;

                    return;
                }
            }

            try
            {
                SavapiHelper.Scanner.ScanFile(fileToScan);
            }
            catch (Exception ex)
            {
                Log("FAILED TO SCAN A FILE " + fileToScan + " ON TIMED EVENT. ERROR: " + ex);
            }
            finally
            {
                IsTimerBusy = false;
            }
        }

        /// <summary>
        /// During a timer scan the archive is handed to SavapiHelper.ScanArchive and Cancel stops
        /// the engine from opening it itself. Otherwise the archive names are tracked: opening
        /// "a.zip" and then "b.zip" inside it gives SubArchiveName "a.zip\b.zip", so an embedded
        /// "x.exe" is reported as "a.zip\b.zip\x.exe".
        /// </summary>
        void OnScannerArchiveOpen(object sender, OpenArchiveEventArgs e)
        {
            if (IsTimerBusy)
            {
                SavapiHelper.ScanArchive(e.OpenArchiveData.FileDetails.Name);
                e.Cancel = true;
                return;
            }

            if (ArchiveName == null)
            {
                ArchiveName = e.OpenArchiveData.FileDetails.Name;
                SubArchiveName = ArchiveName;
            }
            else
            {
                SubArchiveName = SubArchiveName + "\\" + e.OpenArchiveData.FileDetails.Name;
            }
        }

        #endregion
        
        #region host events
        void Host_UnknownMessageReceived(object sender, UnknownMessageReceivedEventArgs e)
        {
            Log("UNKNOWN MESSAGE");
        }

        void Host_Faulted(object sender, EventArgs e)
        {
            Log("SERVER HOST FAULTED");
        }
        #endregion

        #region manage event handlers

        /// <summary>
        /// Does nothing before Connect has filled FileWatchers. True attaches
        /// OnActiveProtectionEvent to every watcher's Created event and false detaches it; it does
        /// not start or stop the watchers.
        /// </summary>
        public void SetEventHandlersEnabled(bool add)
        {
            if (FileWatchers == null)
            {
                return;
            }

            if (add)
            {
                for (int i = 0; i < FileWatchers.Length; i++)
                {
                    FileWatchers[i].Created += new FileSystemEventHandler(OnActiveProtectionEvent);
                }
            }
            else
            {
                for (int i = 0; i < FileWatchers.Length; i++)
                {
                    FileWatchers[i].Created -= OnActiveProtectionEvent;
                }
            }
        }

        #endregion
        #region core
        #region scanner events
        /// <summary>
        /// Feeds scan progress to the subscriber. Timer scans and items with no name are ignored,
        /// and TotalScanned counts every other item even when its report is skipped or throttled
        /// below.
        /// </summary>
        private void OnScannerPreScan(object sender, PreScanEventArgs e)
        {
            if (IsTimerBusy)
            {
                return;
            }

            if (e.PreScanData.FileDetails.Name == null)
            {
                return;
            }

            HistoryFile.TotalScanned++;

            #region Skip callback
            // With SkipCallback set only every 13th item goes on, when Counter reaches 13, 26, 39
            // and so on.
            if (SkipCallback)
            {
                if ((++Counter % 13) != 0)
                {
                    return;
                }
            }
            #endregion
            // Each new archive clears the nesting names, so paths from the previous archive do not
            // leak into it.
            if (e.PreScanData.FileDetails.Type == FileType.Archive)
            {
                ArchiveName = null;
                SubArchiveName = null;
            }
            PreScanFileData data = new PreScanFileData();

            data.FileDetails = e.PreScanData.FileDetails;
            
            if (e.PreScanData.FileDetails.Type == FileType.EmbeddedFile)
            {
                // Embedded files are shown under their archive path, built as described at
                // OnScannerArchiveOpen.
                data.FileDetails.Name = SubArchiveName + "\\" + e.PreScanData.FileDetails.Name;
            }

            if (data.FileDetails.Name.Length > MaxPath)
            {
                data.FileDetails.Name = data.FileDetails.Name.Remove(MaxPath) + "...";
            }

            data.ScannedSoFar = HistoryFile.TotalScanned;
            // Mono's client takes one callback per 50 ms; more would fill the socket, blocking the scan and the state changes behind it
            if (DateTime.Now < nextPreScanReport)
            {
                return;
            }
            // After a report goes out the next one waits 100 ms, so at most about ten are sent per
            // second; items in between are dropped, not queued.
            nextPreScanReport = DateTime.Now.AddMilliseconds(100);
            // The notify pattern used throughout: send if the channel is open; otherwise log, call
            // ReportAndWait(0), take the current static Subscriber again and send once more if it
            // is now open.
            CommunicationManager cm = new CommunicationManager(Subscriber);

            #region Notify subscriber
            try
            {
                if (cm.IsOpen)
                {
                    Subscriber.OnSavapiPreScan(data);
                }
                else
                {
                    Log("OnScannerPreScan(): FAILED TO SEND SCAN REPORT: Subscriber state = " + ((Subscriber==null)?"NULL":cm.CommunicationObject.State.ToString()));
                    Log("Opening subscriber...");

                    cm.ReportAndWait(0);
                    cm.Subscriber = Subscriber;

                    if (cm.IsOpen)
                    {
                        Subscriber.OnSavapiPreScan(data);
                    }
                }
            }
            catch (CommunicationObjectAbortedException)
            {
                // An aborted channel is logged and reported as a failure; the scan goes on.
                Log("KLIJENT NESTAO");
                cm.ReportFailure();
            }
            catch (Exception ex)
            {
                try
                {
                    Log("SCANNER PRE SCAN EXCEPTION: " + ex.Message);
                    CurrentScanner.AbortScan();
                    Log("SCAN ABORTED");
                }
                catch (Exception exc)
                {
                    Log("SCAN COULD NOT BE ABORTED: " + exc.Message);
                }
            }
            #endregion
        }

        /// <summary>
        /// Runs on a watcher thread for each created file. Paths containing a fixed folder name, or
        /// under the quarantine or history folders, are not queued, so files the service writes
        /// there are not scanned back; the folder checks ignore case under the current culture, the
        /// Contains check does not.
        /// </summary>
        private void OnActiveProtectionEvent(object sender, FileSystemEventArgs e)
        {
            string newFile = e.FullPath;

            if(newFile.Contains("Windows Defender"))
            {
                return;
            }

            if (newFile.StartsWith(SavapiHelper.QuarantineFolder, StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }

            if (newFile.StartsWith(SavapiHelper.HistoryFolder, StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }

            // IsApBusy makes timer ticks skip while the enqueue runs, and the lock pairs it with
            // the dequeue in OnTimedEvent.
            IsApBusy = true;
            lock (ApQueue)
            {
                ApQueue.Enqueue(newFile);
            }
            IsApBusy = false;
        }

        /// <summary>
        /// Routes each result by IsTimerBusy: timer scans to the active-protection report,
        /// everything else to the on-demand report.
        /// </summary>
        private void OnScannerReportFileStatusData(object sender, FileStatusEventArgs e)
        {
            if (IsTimerBusy)
            {
                ReportApFileStatusData(e);
            }
            else
            {

                ReportFileStatusData(e);
            }
        }

        /// <summary>
        /// Handles on-demand scan results. A SavapiFailure is logged and then falls through the
        /// checks below; only PossiblyDirty and Dirty results are recorded and sent.
        /// </summary>
        private void ReportFileStatusData(FileStatusEventArgs e)
        {
            if(e.FileStatusData.ScanAnswer == ScanStatus.SavapiFailure)
            {
                Log(String.Format("ERROR SCANNING FILE: \"{0}\"", e.FileStatusData.FileDetails.Name));
            }

            // A clean archive ends its nesting context, so the names are reset here as well as at
            // pre-scan.
            if (e.FileStatusData.ScanAnswer == ScanStatus.Ok && e.FileStatusData.FileDetails.Type == FileType.Archive)
            {
                ArchiveName = null;
                SubArchiveName = null;
                return;
            }

            if(e.FileStatusData.ScanAnswer == ScanStatus.PossiblyDirty || e.FileStatusData.ScanAnswer == ScanStatus.Dirty)
            {
                foreach (ExcludedItem excluded in WhiteList.Items)
                {
                    // Inside an archive the whitelist is matched against the outer archive's name,
                    // so allowing an archive hides everything found in it.
                    if (excluded.Match(ArchiveName ?? e.FileStatusData.FileDetails.Name))
                    {
                        return;
                    }
                }
                
                // CleanResult 3 is the value CleanList and CleanFile also use for a file that was
                // left alone, so a detection starts out as not yet cleaned.
                FileStatusDataSer data = new FileStatusDataSer()
                    {
                        FileDetails = e.FileStatusData.FileDetails, 
                        MalwareInfo = e.FileStatusData.MalwareInfo,
                        ScanAnswer = e.FileStatusData.ScanAnswer,
                        CleanResult = 3
                    };

                if (e.FileStatusData.FileDetails.Type == FileType.EmbeddedFile)
                {
                    data.FileDetails.Name = SubArchiveName + "\\" + e.FileStatusData.FileDetails.Name;
                    // ArchiveName is carried along so clean actions later act on the outer archive
                    // file.
                    data.ArchiveName = ArchiveName;
                }

                if (data.FileDetails.Name.Length > MaxPath)
                {
                    data.FileDetails.Name = data.FileDetails.Name.Remove(MaxPath) + "...";
                }
                
                // Detections are added to the current scan's history record before the subscriber
                // is told.
                HistoryFile.IssueFiles.Add(data);
                HistoryFile.FoundCount++;
                data.ScannedSoFar = HistoryFile.TotalScanned;

                CommunicationManager cm = new CommunicationManager(Subscriber);

                #region Notify subscriber
                try
                {
                    if (cm.IsOpen)
                    {
                        Subscriber.OnSavapiReportFileStatusData(data);
                    }
                    else
                    {
                        Log("ReportFileStatusData(): FAILED TO SEND SCAN REPORT: SUBSCRIBER STATE = " + ((Subscriber == null) ? "NULL" : cm.CommunicationObject.State.ToString()));
                        Log("Opening subscriber...");
                        
                        cm.ReportAndWait(0);
                        cm.Subscriber = Subscriber;

                        if (cm.IsOpen)
                        {
                            Subscriber.OnSavapiReportFileStatusData(data);
                        }
                    }
                }
                catch (CommunicationObjectAbortedException)
                {
                    Log("KLIJENT NESTAO");
                    cm.ReportFailure();
                }
                catch (PipeException pipeEx)
                {
                    Log("ReportFileStatusData(): Error occured within named pipe: " + pipeEx.Message);
                    cm.ReportFailure();
                }
                catch (CommunicationException commEx)
                {
                    Log("ReportFileStatusData() CommunicationException:" + commEx.Message);
                    cm.ReportFailure();
                }
                catch (Exception ex)
                {
                    try
                    {
                        Log("REPORT FILE STATUS EXCEPTION: " + ex);
                        CurrentScanner.AbortScan();
                        Log("SCAN ABORTED");
                    }
                    catch (Exception exc)
                    {
                        Log("SCAN COULD NOT BE ABORTED: " + exc.Message);
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Handles results of timer scans. Ok and Undefined are dropped and everything else is
        /// sent, failures included. Nothing is added to HistoryFile, CleanResult is not set, and
        /// ScannedSoFar is fixed at 1.
        /// </summary>
        private void ReportApFileStatusData(FileStatusEventArgs e)
        {
            if (e.FileStatusData.ScanAnswer == ScanStatus.SavapiFailure)
            {
                Log(String.Format("ERROR SCANNING FILE: \"{0}\"", e.FileStatusData.FileDetails.Name));
            }

            if (e.FileStatusData.ScanAnswer == ScanStatus.Ok || e.FileStatusData.ScanAnswer == ScanStatus.Undefined)
            {
                return;
            }

            foreach (ExcludedItem excluded in WhiteList.Items)
            {
                if (excluded.Match(ArchiveName ?? e.FileStatusData.FileDetails.Name))
                {
                    return;
                }
            }

            FileStatusDataSer data = new FileStatusDataSer()
                {
                    FileDetails = e.FileStatusData.FileDetails,
                    MalwareInfo = e.FileStatusData.MalwareInfo,
                    ScanAnswer = e.FileStatusData.ScanAnswer
                };

            if (e.FileStatusData.FileDetails.Type == FileType.EmbeddedFile)
            {
                data.FileDetails.Name = SubArchiveName + "\\" + e.FileStatusData.FileDetails.Name;
                data.ArchiveName = ArchiveName;
            }

            if (data.FileDetails.Name.Length > MaxPath)
            {
                data.FileDetails.Name = data.FileDetails.Name.Remove(MaxPath) + "...";
            }

            data.ScannedSoFar = 1;

            CommunicationManager cm = new CommunicationManager(Subscriber);

            #region Notify subscriber
            try
            {
                if (cm.IsOpen)
                {
                    Subscriber.OnSavapiApReportFileStatusData(data);
                }
                else
                {
                    Log("ReportApFileStatusData() FAILED TO SEND REPORT: Subscriber = " + ((Subscriber==null)?"NULL": cm.CommunicationObject.State.ToString()));
                    Log("Opening subscriber...");

                    cm.ReportAndWait(0);
                    cm.Subscriber = Subscriber;

                    if (cm.IsOpen)
                    {
                        Subscriber.OnSavapiApReportFileStatusData(data);
                    }
                }
            }
            catch (CommunicationObjectAbortedException)
            {
                // Here an aborted channel is only logged, not reported to the manager, while other
                // errors are reported but never abort a scan.
                Log("KLIJENT NESTAO");
            }
            catch (PipeException pipeEx)
            {
                Log("ReportApFileStatusData(): Error occured within named pipe: " + pipeEx.Message);
                cm.ReportFailure();
            }
            catch (Exception ex)
            {
                Log(String.Format("ACTIVE PROTECTION ERROR SCANNING FILE \"{0}\": {1}", e.FileStatusData.FileDetails.Name, ex));
                cm.ReportFailure();
            }
            #endregion
        }

        /// <summary>
        /// Receives SavapiHelper.FoundInArchive items. Every non-Ok status is sent on the
        /// active-protection callback, and the whitelist is matched on the item's own name, not on
        /// an outer archive.
        /// </summary>
        private void OnReportArchiveStatusData(FileStatusDataSer e)
        {
            if (e.ScanAnswer == ScanStatus.SavapiFailure)
            {
                Log(String.Format("ERROR SCANNING FILE: \"{0}\"", e.FileDetails.Name));
            }

            if (e.ScanAnswer == ScanStatus.Ok)
            {
                return;
            }

            foreach (ExcludedItem exItem in WhiteList.Items)
            {
                if (exItem.Match(e.FileDetails.Name))
                {
                    return;
                }
            }

            e.ScannedSoFar = 1;

            if (e.FileDetails.Name.Length > MaxPath)
            {
                e.FileDetails.Name = e.FileDetails.Name.Remove(MaxPath) + "...";
            }

            CommunicationManager cm = new CommunicationManager(Subscriber);

            #region Notify subscriber
            try
            {
                if (cm.IsOpen)
                {
                    Subscriber.OnSavapiApReportFileStatusData(e);
                }
                else
                {
                    Log("OnReportArchiveStatusData(): FAILED TO SEND SCAN REPORT: SUBSCRIBER STATE = " + cm.CommunicationObject.State);
                    Log("Opening subscriber...");

                    cm.ReportAndWait(0);
                    cm.Subscriber = Subscriber;

                    if (cm.IsOpen)
                    {
                        Subscriber.OnSavapiApReportFileStatusData(e);
                    }
                }
            }
            catch (CommunicationObjectAbortedException)
            {
                Log("KLIJENT NESTAO");
                cm.ReportFailure();
            }
            catch (Exception ex)
            {
                Log(String.Format("ACTIVE PROTECTION ERROR SCANNING FILE \"{0}\": {1}", e.FileDetails.Name, ex));
            }
            #endregion
        }
        #endregion

        #region callbacks
        /// <summary>
        /// Sends the value SavapiState holds at the moment of the call, following the same
        /// notify-and-retry pattern as the scan reports.
        /// </summary>
        private void OnSavapiStateChanged()
        {
            CommunicationManager cm = new CommunicationManager(Subscriber);

            #region Notify subscriber
            try
            {
                if (cm.IsOpen)
                {
                    Subscriber.OnSavapiStateChanged(SavapiState);
                }
                else
                {
                    Log("FAILED TO REPORT STATE CHANGE. Reconnecting...");

                    cm.ReportAndWait(0);
                    cm.Subscriber = Subscriber;

                    if (cm.IsOpen)
                    {
                        Subscriber.OnSavapiStateChanged(SavapiState);
                    }
                }
            }
            catch (CommunicationObjectAbortedException ex)
            {
                Log("KLIJENT NESTAO: " + ex);
            }
            catch (Exception e)
            {
                Log("SAVAPI STATE CHANGED EXCEPTION: " + e);
            }
            #endregion
        }

        /// <summary>
        /// Sends one progress step for the clean list; CleanList computes the percentage.
        /// </summary>
        private void OnReportProgress(string file, int percentCompleted)
        {
            CommunicationManager cm = new CommunicationManager(Subscriber);

            #region Notify subscriber
            try
            {
                if (cm.IsOpen)
                {
                    Subscriber.OnSavapiReportProgress(file, percentCompleted);
                }
                else
                {
                    Log("FAILED TO REPORT PROGRESS. Reconnecting...");

                    cm.ReportAndWait(0);
                    cm.Subscriber = Subscriber;

                    if (cm.IsOpen)
                    {
                        Subscriber.OnSavapiReportProgress(file, percentCompleted);
                    }
                }
            }
            catch (CommunicationObjectAbortedException ex)
            {
                Log("OnReportProgress(): KLIJENT NESTAO: " + ex);
            }
            catch (Exception e)
            {
                Log("OnReportProgress(): SAVAPI STATE CHANGED EXCEPTION: " + e);
            }
            #endregion
        }

        /// <summary>
        /// Writes the updated list back over the file it came from, then passes that path to the
        /// subscriber. If SerializeValues throws, the subscriber gets null instead of the path.
        /// </summary>
        private void OnCleanCompleted(string path, List<FileStatusDataSer> values)
        {
            CommunicationManager cm = new CommunicationManager(Subscriber);

            #region serialize to file
            try
            {
                SerializeValues(path, values);
            }
            catch (Exception ex)
            {
                Log("FAILED TO SERIALIZE FILE: " + ex.Message);

                path = null;
            }
            #endregion

            #region Notify subscriber
            try
            {
                if (cm.IsOpen)
                {
                    Subscriber.OnSavapiCleanCompleted(path);
                }
                else
                {
                    Log("FAILED TO REPORT OnCleanCompleted. Reconnecting...");

                    cm.ReportAndWait(0);
                    cm.Subscriber = Subscriber;

                    if (cm.IsOpen)
                    {
                        Subscriber.OnSavapiCleanCompleted(path);
                    }
                }
            }
            catch (CommunicationObjectAbortedException)
            {
                Log("OnReportProgress(): KLIJENT NESTAO");
            }
            catch (Exception e)
            {
                Log("OnReportProgress(): SAVAPI STATE CHANGED EXCEPTION: " + e.Message);
            }
            #endregion
        }

        /// <summary>
        /// Completion notice for CleanFile; unlike the list version it carries no data.
        /// </summary>
        private void OnCleanCompleted()
        {
            CommunicationManager cm = new CommunicationManager(Subscriber);

            #region Notify subscriber
            try
            {
                if (cm.IsOpen)
                {
                    Subscriber.OnSavapiCleanFileCompleted();
                }
                else
                {
                    Log("FAILED TO REPORT OnCleanCompleted()");

                    cm.ReportAndWait(0);
                    cm.Subscriber = Subscriber;

                    if (cm.IsOpen)
                    {
                        Subscriber.OnSavapiCleanFileCompleted();
                    }
                }
            }
            catch (CommunicationObjectAbortedException)
            {
                Log("OnCleanCompleted(): KLIJENT NESTAO");
            }
            catch (Exception e)
            {
                Log("OnCleanCompleted(): SAVAPI STATE CHANGED EXCEPTION: " + e);
            }
            #endregion
        }

        /// <summary>
        /// Sent by GetOptions just before it returns the settings text.
        /// </summary>
        private void OnOptionsLoad()
        {
            CommunicationManager cm = new CommunicationManager(Subscriber);

            #region Notify subscriber
            try
            {
                if (cm.IsOpen)
                {
                    Subscriber.OnOptionsLoaded();
                }
                else
                {
                    Log("FAILED TO REPORT OnOptionsLoad()");

                    cm.ReportAndWait(0);
                    cm.Subscriber = Subscriber;

                    if (cm.IsOpen)
                    {
                        Subscriber.OnOptionsLoaded();
                    }
                }
            }
            catch (CommunicationObjectAbortedException)
            {
                Log("KLIJENT NESTAO");
            }
            catch (Exception e)
            {
                Log("SAVAPI STATE CHANGED EXCEPTION: " + e.Message);
            }
            #endregion
        }

        /// <summary>
        /// Sent after a quarantine restore succeeds and after a quarantine delete.
        /// </summary>
        private void OnQuarantineOperationCompleted()
        {
            CommunicationManager cm = new CommunicationManager(Subscriber);

            #region Notify subscriber
            try
            {
                if (cm.IsOpen)
                {
                    Subscriber.OnQuarantineCompleted();
                }
                else
                {
                    Log("FAILED TO REPORT OnQuarantineOperationCompleted()");

                    cm.ReportAndWait(0);
                    cm.Subscriber = Subscriber;

                    if (cm.IsOpen)
                    {
                        Subscriber.OnQuarantineCompleted();
                    }
                }
            }
            catch (CommunicationObjectAbortedException)
            {
                Log("KLIJENT NESTAO");
            }
            catch (Exception e)
            {
                Log("SAVAPI STATE CHANGED EXCEPTION: " + e.Message);
            }
            #endregion
        }

        /// <summary>
        /// Sent after history entries are deleted.
        /// </summary>
        private void OnHistoryOperationCompleted()
        {
            CommunicationManager cm = new CommunicationManager(Subscriber);

            #region Notify subscriber
            try
            {
                if (cm.IsOpen)
                {
                    Subscriber.OnHistoryCompleted();
                }
                else
                {
                    Log("FAILED TO REPORT OnHistoryOperationCompleted()");

                    cm.ReportAndWait(0);
                    cm.Subscriber = Subscriber;

                    if (cm.IsOpen)
                    {
                        Subscriber.OnHistoryCompleted();
                    }
                }
            }
            catch (CommunicationObjectAbortedException)
            {
                Log("KLIJENT NESTAO");
            }
            catch (Exception e)
            {
                Log("SAVAPI STATE CHANGED EXCEPTION: " + e.Message);
            }
            #endregion
        }
        #endregion
        #endregion

        #region IManageService Members

        /// <summary>
        /// Creates an instance of subscriber. Subscriber is a proxy to application who is using Service
        /// </summary>
        public bool Subscribe(Guid guid)
        {
            // Replaces any earlier subscriber with the callback channel of the current call and
            // starts the watchdog. Outside a service call OperationContext.Current is null, the
            // exception is caught and false is returned.
            try
            {
                InstanceId = guid;
                Subscriber = OperationContext.Current.GetCallbackChannel<IServiceCallback>();
                
                Log(String.Format("NEW SUBSCRIBER: {0}", guid));

                //Enable dog
                dogTimer.Enabled = true;
                
                return true;
            }
            catch (Exception ex)
            {
                Log(String.Format("CREATE SUBSCRIBER EXC: {0}", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// The watchdog keeps running afterwards, but its ticks find no subscriber and do nothing.
        /// </summary>
        public void UnSubscribe()
        {
            Log(String.Format("UNSUBSCRIBED"));

            Subscriber = null;
        }

        /// <summary>
        /// Scans a file with specified option
        /// </summary>
        /// <param name="file">File to scan</param>
        public void ScanFile(string file, TypeOfScan typeOfScan, RunType runType)
        {
            // Scans synchronously on the caller's thread with the shared scanner; results come
            // back through the handlers attached in Connect. HistoryFile is not replaced, so any
            // detections are added to the record of the last folder scan.
            try
            {
                Log(String.Format("SUB: {0} File to scan: {1}", InstanceId, file));
                
                SavapiHelper.WasScanAborted = false;
                SavapiState = SavapiHelper.SavapiState.ScanStarted;
                OnSavapiStateChanged();

                SavapiHelper.Scanner.ScanFile(file);
                
                SavapiState = SavapiHelper.SavapiState.ScanFinished;
                OnSavapiStateChanged();
            }
            catch (Exception e)
            {
                Log(String.Format("ScanFile: {0}", e.Message));
                
                SavapiState = SavapiHelper.SavapiState.Error;
                OnSavapiStateChanged();
            }
        }

        /// <summary>
        /// Tries to repair an infected file
        /// </summary>
        public bool RepairFile(string file)
        {
            // Uses a fresh scanner with Repair on and disposes it afterwards. Only Status.Success
            // counts as repaired, and no handlers are attached, so nothing is reported to the
            // subscriber.
            using (Scanner scanner = Savapi.CreateScanner())
            {
                scanner.Options.Repair = true;
                try
                {
                    Log(String.Format("SUB: {0} File to repair: {1}", InstanceId, file));

                    Status result = scanner.ScanFile(file);

                    return result == Status.Success;
                }
                catch (Exception e)
                {
                    Log(String.Format("RepairFile: {0}", e.Message));
                    
                    SavapiState = SavapiHelper.SavapiState.Error;
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Moves file to quarantine
        /// </summary>
        /// <returns>true if the file was added to quarantine</returns>
        public bool QuarantineFile(FileStatusDataSer data)
        {
            // Stores the file in quarantine, then force-deletes it, or the whole outer archive
            // when the detection was inside one. A delete that can only happen at reboot is logged
            // and still returns true; any exception returns false and sets the Error state.
            try
            {
                Log(String.Format("SUB: {0} File quarantine: {1}", InstanceId, data.FileDetails.Name));

                Quarantine.Add(data);
                
                string file = data.ArchiveName ?? data.FileDetails.Name;
                
                if (!FileOperation.ForceDelete(file))
                {
                    Log(String.Format("SUB: {0} File \"{1}\" is locked and cannot be deleted. Removal scheduled on next system reboot.", InstanceId, file));
                }

                return true;
            }
            catch (Exception e)
            {
                Log(String.Format("QuarantineFile: {0}", e.Message));
                
                SavapiState = SavapiHelper.SavapiState.Error;
                return false;
            }
        }

        /// <summary>
        /// Delete file from a disk
        /// </summary>
        public bool DeleteFile(FileStatusDataSer data)
        {
            // The outer archive is deleted when the file was found inside one; as in
            // QuarantineFile, a deferred delete still counts as success.
            string file = data.ArchiveName ?? data.FileDetails.Name;
            try
            {
                if (!FileOperation.ForceDelete(file))
                {
                    Log(String.Format("SUB: {0} File \"{1}\" is locked and cannot be deleted. Removal scheduled on next system reboot.", InstanceId, file));
                }
                else
                {
                    Log(String.Format("SUB: {0} Deleted file: {1}", InstanceId, file));
                }
                
                return true;
            }
            catch (Exception e)
            {
                Log(String.Format("DeleteFile: {0}", e.Message));
                
                SavapiState = SavapiHelper.SavapiState.Error;
                return false;
            }
        }

        /// <summary>
        /// Cleans the checked files listed in the serialized file at path,
        /// using each file's action (quarantine, disinfect, delete or ignore)
        /// </summary>
        public void Clean(string path)
        {
            // Returns at once; the work runs on a new thread and ends with the OnCleanCompleted
            // callback.
            new Thread(() => CleanList(path)).Start();
        }

        /// <summary>
        /// The file at path holds a serialized list of detections. Each checked entry is cleaned by
        /// its action, matching history entries get the result, progress is reported, and the list
        /// is written back and sent. A missing path or an unreadable list ends quietly with no
        /// completion callback.
        /// </summary>
        private void CleanList(string path)
        {
            if (String.IsNullOrEmpty(path) || !File.Exists(path))
            {
                Log("CLEAN: File path does not exist: " + path);
                return;
            }

            List<FileStatusDataSer> list = null;
            
            try
            {
                list = DeserializeValues(path);
            }
            catch (Exception e)
            {
                Log("FAILED TO DESERIALIZE OBJECT: " + e.Message);
            }

            if (list == null)
            {
                return;
            }

            for (int i = 0; i < list.Count; i++)
            {
                // Unchecked entries are skipped without a progress report.
                if (!list[i].Checked)
                {
                    continue;
                }

                FileStatusDataSer fileStatus = list[i];
                string file = fileStatus.FileDetails.Name;
                if (fileStatus.ArchiveName != null)
                {
                    file = fileStatus.ArchiveName;
                }

                // A target that no longer exists is marked 3 and reported as progress without any
                // action.
                if (!File.Exists(file))
                {
                    fileStatus.CleanResult = 3;
                    // Percent done before this item: i = 2 of 8 gives 25, and the last of 8 gives
                    // 87, so these reports never reach 100.
                    OnReportProgress(file, (int) ((i*100f)/list.Count));
                    continue;
                }

                SavapiHelper.CleanAction action = SavapiHelper.CleanAction.Ignore;

                // Action -1 means choose automatically: removable malware is disinfected, anything
                // else is quarantined, and anything inside an archive is quarantined since the
                // whole archive is the target.
                if(fileStatus.Action == -1)
                {
                    action = (fileStatus.MalwareInfo.Removable == 1) ? SavapiHelper.CleanAction.Disinfect : SavapiHelper.CleanAction.Quarantine;
                    if(fileStatus.ArchiveName != null)
                    {
                        action = SavapiHelper.CleanAction.Quarantine;
                    }
                }
                else
                {
                    action = (SavapiHelper.CleanAction)fileStatus.Action;
                }

                switch (action)
                {
                    // Result codes set here: 0 quarantined, 1 repaired, 2 deleted, 3 left alone,
                    // -1 failed.
                    case SavapiHelper.CleanAction.Quarantine:
                        //move off to quarantine
                        fileStatus.CleanResult = QuarantineFile(fileStatus) ? 0 : -1;
                        break;
                    // A failed repair falls back to quarantine, so Disinfect ends as 1, 0 or -1.
                    case SavapiHelper.CleanAction.Disinfect:
                        //try repair
                        if (RepairFile(fileStatus.FileDetails.Name))
                        {
                            fileStatus.CleanResult = 1;
                        }
                        else
                        {
                            if (QuarantineFile(fileStatus))
                            {
                                fileStatus.CleanResult = 0;
                            }
                            else
                            {
                                fileStatus.CleanResult = -1;
                            }
                        }
                        break;
                    case SavapiHelper.CleanAction.Delete:
                        fileStatus.CleanResult = DeleteFile(fileStatus) ? 2 : -1;
                        break;
                    // continue, not break, so an ignored entry skips the history update, the
                    // counters and its progress report.
                    case SavapiHelper.CleanAction.Ignore:
                        fileStatus.CleanResult = 3;
                        continue;
                    // An action value outside the enum leaves CleanResult as it was, and below it
                    // counts as cleaned unless it is -1.
                    default:
                        break;
                }
                
                //Locate file history
                foreach (FileStatusDataSer issueFile in HistoryFile.IssueFiles)
                {
                    // Entries are matched by file name, ignoring case under the current culture,
                    // and every match takes the new result.
                    if (String.Equals(issueFile.FileDetails.Name, fileStatus.FileDetails.Name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        issueFile.CleanResult = fileStatus.CleanResult;
                    }
                }

                if (fileStatus.CleanResult != -1)
                {
                    HistoryFile.CleanedCount++;
                    History.TotalFilesCleaned++;
                }
                
                OnReportProgress(file, (int)((i * 100f) / list.Count));
            }
            
            try
            {
                // One failed save is logged and stops the other, but the completion callback still
                // follows.
                HistoryFile.Save();
                History.Save();
            }
            catch (Exception e)
            {
                Log("CLEAN(): FAILED TO SAVE HISTORY FILE: " + e.Message);
            }

            OnCleanCompleted(path, list);
        }

        /// <summary>
        /// Cleans one detection synchronously with the same action choice as CleanList, except that
        /// Ignore still records history. It writes its own one-entry history record, leaving the
        /// shared HistoryFile alone, and ends with the parameterless OnCleanCompleted.
        /// </summary>
        public void CleanFile(FileStatusDataSer data)
        {
            Log("CLEANING FILE: " + data.FileDetails.Name);

            SavapiHelper.CleanAction action;

            if (data.Action == -1)
            {
                action = (data.MalwareInfo.Removable == 1) ? SavapiHelper.CleanAction.Disinfect : SavapiHelper.CleanAction.Quarantine;

                if (data.ArchiveName != null)
                {
                    action = SavapiHelper.CleanAction.Quarantine;
                }
            }
            else
            {
                action = (SavapiHelper.CleanAction)data.Action;
            }

            switch (action)
            {
                case SavapiHelper.CleanAction.Quarantine:
                    //move off to quarantine
                    data.CleanResult = QuarantineFile(data) ? 0 : -1;
                    break;
                case SavapiHelper.CleanAction.Disinfect:
                    //try repair
                    if (RepairFile(data.FileDetails.Name))
                    {
                        data.CleanResult = 1;
                    }
                    else
                    {
                        if (QuarantineFile(data))
                        {
                            data.CleanResult = 0;
                        }
                        else
                        {
                            data.CleanResult = -1;
                        }
                    }
                    break;
                case SavapiHelper.CleanAction.Delete:
                    data.CleanResult = DeleteFile(data) ? 2 : -1;
                    break;
                case SavapiHelper.CleanAction.Ignore:
                    data.CleanResult = 3;
                    break;
                default:
                    break;
            }

            HistoryFile hist = new HistoryFile();

            hist.ScanType = TypeOfScan.SingleFile;
            hist.RunType = RunType.Auto;
            hist.DefinitionsVersion = DefinitionsVersion();

            hist.IssueFiles.Add(data);

            hist.TotalScanned = 1;
            hist.FoundCount = 1;

            // Only real outcomes count as cleaned: a file left alone (3) or a failure (-1) gives
            // CleanedCount 0.
            if (data.CleanResult != -1 && data.CleanResult != 3)
            {
                hist.CleanedCount = 1;
            }

            History.Add(hist);

            try
            {
                History.Save();
            }
            catch (Exception e)
            {
                Log("CLEAN FILE(): FAILED TO SAVE HISTORY FILE: " + e.Message);
            }

            OnCleanCompleted();
        }
        #region scanfolder
        public void ScanFolder(List<string> folders, TypeOfScan typeOfScan, RunType runType)
        {
            // Returns at once; ScanFolders runs on a new thread.
            new Thread(() => ScanFolders(folders, typeOfScan, runType)).Start();
        }

        /// <summary>
        /// Active protection is paused for the scan and put back in the finally block. Each call
        /// gets a new history record and its own scanner, which is published in CurrentScanner so
        /// AbortScan can reach it.
        /// </summary>
        private void ScanFolders(List<string> folders, TypeOfScan typeOfScan, RunType runType)
        {
            // The state of the first watcher stands for all of them, so with no fixed-drive
            // watcher this line throws before the scan starts.
            bool apRestoreTo = FileWatchers[0].EnableRaisingEvents;
            try
            {
                //Disable active protection
                if (apRestoreTo == true)
                {
                    SetApEnabled(false);
                }

                HistoryFile = new HistoryFile();

                HistoryFile.ScanType = typeOfScan;
                HistoryFile.RunType = runType;
                HistoryFile.DefinitionsVersion = DefinitionsVersion();

                SavapiHelper.WasScanAborted = false;
                SavapiState = SavapiHelper.SavapiState.ScanStarted;
                OnSavapiStateChanged();

                using (Scanner scanner = Savapi.CreateScanner())
                {
                    CurrentScanner = scanner;
                    #region attach events
                    scanner.OnReportFileStatus += OnScannerReportFileStatusData;
                    scanner.OnPreScan += OnScannerPreScan;
                    scanner.OnArchiveOpen += OnScannerArchiveOpen;
                    #endregion
                    #region set scanner options
                    // Memory scans turn off archive scanning and heuristics; every other type
                    // copies Settings onto the scanner.
                    if (typeOfScan == TypeOfScan.Memory)
                    {
                        scanner.Options.ScanArchive = false;
                        scanner.Options.HeuristicLevel = HeuristicDetectionLevels.Disable;
                        scanner.Options.HeuristicMacroDetection = false;
                    }
                    else
                    {
                        SetOptions(scanner);
                    }
                    #endregion

                    // Memory and Full scans report only every 13th pre-scan item.
                    if (typeOfScan == TypeOfScan.Memory || typeOfScan == TypeOfScan.Full)
                    {
                        SkipCallback = true;
                    }


                    foreach (string folder in folders)
                    {
                        // An abort is only seen between folders here; inside a folder
                        // CurrentScanner.AbortScan stops the engine.
                        if (SavapiHelper.WasScanAborted)
                        {
                            break;
                        }

                        Log(String.Format("SUB: {0} FolderToScan: {1}", InstanceId, folder));

                        // An entry "D:\Data|x" scans "D:\Data" with "x" as the second
                        // ScanDirectory argument.
                        if (folder.Contains('|'))
                        {
                            scanner.ScanDirectory(folder.Remove(folder.IndexOf('|')), folder.Substring(folder.IndexOf('|') + 1));
                        }
                        else
                        {
                            scanner.ScanDirectory(folder.Split('"')[0], null); // a quick scan's drive entry ends in an exclude: C:\":\" -re \WINDOWS
                        }
                    }
                    CurrentScanner = null;
                }

                if (SavapiHelper.WasScanAborted)
                {
                    // After an abort AbortScan has already saved history and set the state, so
                    // this path returns without doing either; the finally block still runs.
                    return;
                }

                SavapiState = SavapiHelper.SavapiState.ScanFinished;
                // Duration is measured from the record's TimeStarted to now.
                HistoryFile.Duration = DateTime.Now - HistoryFile.TimeStarted;
                History.Add(HistoryFile);

                try
                {
                    History.Save();
                }
                catch (Exception e)
                {
                    Log("SCAN FOLDER(): FAILED TO SAVE HISTORY FILE: " + e.Message);
                }

                OnSavapiStateChanged();
            }
            catch (Exception e)
            {
                Log(String.Format("ScanFolder: {0}", e.Message));
                
                SavapiState = SavapiHelper.SavapiState.Error;
                OnSavapiStateChanged();
            }
            finally
            {
                SetApEnabled(apRestoreTo);

                SkipCallback = false;
            }
        }
        #endregion

        /// <summary>
        /// Sets the abort flag first, so ScanFolders stops at the next folder and skips its own
        /// save, then stops the engine if a folder scan is inside it. History and the finished
        /// state are saved and sent here instead.
        /// </summary>
        public void AbortScan()
        {
            Log("ABORTING SCAN");
            SavapiHelper.WasScanAborted = true;
            
            if (CurrentScanner != null) // a folder scan is outside the engine between two files
            {
                CurrentScanner.AbortScan();   
            }

            SavapiState = SavapiHelper.SavapiState.ScanFinished;

            if (HistoryFile != null)
            {
                HistoryFile.Duration = DateTime.Now - HistoryFile.TimeStarted;
                History.Add(HistoryFile);

                try
                {
                    History.Save();
                }
                catch (Exception e)
                {
                    Log("ABORT SCAN(): FAILED TO SAVE HISTORY FILE: " + e.Message);
                }
            }
            
            OnSavapiStateChanged();
        }

        /// <summary>
        /// Watchers are switched only when their state changes, judged by the first watcher, and
        /// each change is logged. The timers follow enable on every call, so paths still queued
        /// when protection goes off are scanned once it comes back on.
        /// </summary>
        public void SetApEnabled(bool enable)
        {
            if (enable && !FileWatchers[0].EnableRaisingEvents)
            {
                foreach (FileSystemWatcher watcher in FileWatchers)
                {
                    watcher.EnableRaisingEvents = true;
                }

                Log("ACTIVE PROTECTION ENABLED");
            }
            else if (!enable && FileWatchers[0].EnableRaisingEvents)
            {
                foreach (FileSystemWatcher watcher in FileWatchers)
                {
                    watcher.EnableRaisingEvents = false;
                }

                Log("ACTIVE PROTECTION DISABLED");
            }

            apTimer.Enabled = enable;
            apRepeatTimer.Enabled = enable;
        }

        /// <summary>
        /// Reports only whether a subscriber is set; it does not check the channel's state.
        /// </summary>
        public bool SubscriberStatus()
        {
            try
            {
                if (Subscriber == null)
                {
                    Log("NO SUBSCRIBER");
                    return false;
                }

                Log("SUBSCRIBER FOUND");

                return true;
            }
            catch
            {
                Log("SUBSCRIBER EXCEPTION");
                
                return false;
            }
        }

        /// <summary>
        /// Formats the definitions version as Major.Minor.Build, so 8.1.2 becomes "8.1.2"; any
        /// error returns an empty string.
        /// </summary>
        private string DefinitionsVersion()
        {
            try
            {
                return String.Format("{0}.{1}.{2}", SavapiHelper.Scanner.Options.VdfVersion.Major,
                    SavapiHelper.Scanner.Options.VdfVersion.Minor, SavapiHelper.Scanner.Options.VdfVersion.Build);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// After the reload the new version is copied into Settings, so scanners configured later
        /// report it too.
        /// </summary>
        public string ReloadEngine()
        {
            Savapi.ReloadEngine();
            Settings.VdfVersion = SavapiHelper.Scanner.Options.VdfVersion;
            return DefinitionsVersion();
        }

        #region options
        /// <summary>
        /// The subscriber is told the options were loaded before this call returns the text, so the
        /// callback can arrive ahead of the reply.
        /// </summary>
        public string GetOptions()
        {
            string settings = Settings.ToString();

            OnOptionsLoad();

            return settings;
        }

        /// <summary>
        /// Loads settings from the file at path, refreshes the extension filter, copies every
        /// differing option onto the shared scanner and applies the active-protection switch from
        /// the settings.
        /// </summary>
        public void SetOptions(string path)
        {
            Settings.Settings.Path = path;
            Settings.Settings.Load();
            ActiveExtensions = Settings.Extensions.ToStringArray(false);

            // The count and size limits are cast to long before comparing and assigning; the other
            // options are taken as they are.
            if (SavapiHelper.Scanner.Options.ArchiveMaxCount != (long)Settings.ArchiveMaxCount)
            {
                SavapiHelper.Scanner.Options.ArchiveMaxCount = (long)Settings.ArchiveMaxCount;
            }
            if (SavapiHelper.Scanner.Options.ArchiveMaxRatio != Settings.ArchiveMaxRatio)
            {
                SavapiHelper.Scanner.Options.ArchiveMaxRatio = Settings.ArchiveMaxRatio;
            }
            if (SavapiHelper.Scanner.Options.ArchiveMaxRecursion != Settings.ArchiveMaxRecursion)
            {
                SavapiHelper.Scanner.Options.ArchiveMaxRecursion = Settings.ArchiveMaxRecursion;
            }
            if (SavapiHelper.Scanner.Options.ArchiveMaxSize != (long)Settings.ArchiveMaxSize)
            {
                SavapiHelper.Scanner.Options.ArchiveMaxSize = (long)Settings.ArchiveMaxSize;
            }
            if (SavapiHelper.Scanner.Options.HeuristicLevel != Settings.HeuristicLevel)
            {
                SavapiHelper.Scanner.Options.HeuristicLevel = Settings.HeuristicLevel;
            }
            if (SavapiHelper.Scanner.Options.HeuristicMacroDetection != Settings.HeuristicMacroDetection)
            {
                SavapiHelper.Scanner.Options.HeuristicMacroDetection = Settings.HeuristicMacroDetection;
            }
            if (SavapiHelper.Scanner.Options.MailboxScan != Settings.MailboxScan)
            {
                SavapiHelper.Scanner.Options.MailboxScan = Settings.MailboxScan;
            }
            if (SavapiHelper.Scanner.Options.MimeScan != Settings.MimeScan)
            {
                SavapiHelper.Scanner.Options.MimeScan = Settings.MimeScan;
            }
            if (SavapiHelper.Scanner.Options.PgpScan != Settings.PgpScan)
            {
                SavapiHelper.Scanner.Options.PgpScan = Settings.PgpScan;
            }
            if (SavapiHelper.Scanner.Options.Repair != Settings.Repair)
            {
                SavapiHelper.Scanner.Options.Repair = Settings.Repair;
            }
            if (SavapiHelper.Scanner.Options.ReportEncryptedMime != Settings.ReportEncryptedMime)
            {
                SavapiHelper.Scanner.Options.ReportEncryptedMime = Settings.ReportEncryptedMime;
            }
            if (SavapiHelper.Scanner.Options.ScanArchive != Settings.ScanArchive)
            {
                SavapiHelper.Scanner.Options.ScanArchive = Settings.ScanArchive;
            }
            if (SavapiHelper.Scanner.Options.ScanMode != Settings.ScanMode)
            {
                SavapiHelper.Scanner.Options.ScanMode = Settings.ScanMode;
            }
            if (SavapiHelper.Scanner.Options.ScanProgress != Settings.ScanProgress)
            {
                SavapiHelper.Scanner.Options.ScanProgress = Settings.ScanProgress;
            }
            if (SavapiHelper.Scanner.Options.ScanTimeout != Settings.ScanTimeout)
            {
                SavapiHelper.Scanner.Options.ScanTimeout = Settings.ScanTimeout;
            }
            if (SavapiHelper.Scanner.Options.TempDirectory != Settings.TempDirectory)
            {
                SavapiHelper.Scanner.Options.TempDirectory = Settings.TempDirectory;
            }

            SetApEnabled(Settings.ApEnabled);
        }

        /// <summary>
        /// Applies the same option copy to the scanner passed in; it changes neither active
        /// protection nor the extension filter.
        /// </summary>
        public void SetOptions(Scanner scanner)
        {
            if (scanner.Options.ArchiveMaxCount != (long)Settings.ArchiveMaxCount)
            {
                scanner.Options.ArchiveMaxCount = (long)Settings.ArchiveMaxCount;
            }
            if (scanner.Options.ArchiveMaxRatio != Settings.ArchiveMaxRatio)
            {
                scanner.Options.ArchiveMaxRatio = Settings.ArchiveMaxRatio;
            }
            if (scanner.Options.ArchiveMaxRecursion != Settings.ArchiveMaxRecursion)
            {
                scanner.Options.ArchiveMaxRecursion = Settings.ArchiveMaxRecursion;
            }
            if (scanner.Options.ArchiveMaxSize != (long)Settings.ArchiveMaxSize)
            {
                scanner.Options.ArchiveMaxSize = (long)Settings.ArchiveMaxSize;
            }
            if (scanner.Options.HeuristicLevel != Settings.HeuristicLevel)
            {
                scanner.Options.HeuristicLevel = Settings.HeuristicLevel;
            }
            if (scanner.Options.HeuristicMacroDetection != Settings.HeuristicMacroDetection)
            {
                scanner.Options.HeuristicMacroDetection = Settings.HeuristicMacroDetection;
            }
            if (scanner.Options.MailboxScan != Settings.MailboxScan)
            {
                scanner.Options.MailboxScan = Settings.MailboxScan;
            }
            if (scanner.Options.MimeScan != Settings.MimeScan)
            {
                scanner.Options.MimeScan = Settings.MimeScan;
            }
            if (scanner.Options.PgpScan != Settings.PgpScan)
            {
                scanner.Options.PgpScan = Settings.PgpScan;
            }
            if (scanner.Options.Repair != Settings.Repair)
            {
                scanner.Options.Repair = Settings.Repair;
            }
            if (scanner.Options.ReportEncryptedMime != Settings.ReportEncryptedMime)
            {
                scanner.Options.ReportEncryptedMime = Settings.ReportEncryptedMime;
            }
            if (scanner.Options.ScanArchive != Settings.ScanArchive)
            {
                scanner.Options.ScanArchive = Settings.ScanArchive;
            }
            if (scanner.Options.ScanMode != Settings.ScanMode)
            {
                scanner.Options.ScanMode = Settings.ScanMode;
            }
            if (scanner.Options.ScanProgress != Settings.ScanProgress)
            {
                scanner.Options.ScanProgress = Settings.ScanProgress;
            }
            if (scanner.Options.ScanTimeout != Settings.ScanTimeout)
            {
                scanner.Options.ScanTimeout = Settings.ScanTimeout;
            }
            if (scanner.Options.TempDirectory != Settings.TempDirectory)
            {
                scanner.Options.TempDirectory = Settings.TempDirectory;
            }
        }
        #endregion
        #region quarantine
        /// <summary>
        /// The file at path lists quarantine ids, one per line. Active protection is off while
        /// files are restored, so the watchers do not queue them, and with moveToAlwaysAllowed each
        /// original path is added to the whitelist first.
        /// </summary>
        public void RestoreFromQuarantine(string path, bool moveToAlwaysAllowed)
        {
            bool apRestoreTo = FileWatchers[0].EnableRaisingEvents;
            try
            {
                //Disable active protection
                if (apRestoreTo == true)
                {
                    SetApEnabled(false);
                }

                string[] ids = File.ReadAllLines(path);
                QuarantineItem qi;

                foreach (string id in ids)
                {
                    qi = Quarantine.GetItem(id);

                    if (moveToAlwaysAllowed)
                    {
                        WhiteList.Items.Add(new ExcludedItem()
                        {
                            Value = qi.OriginalPath,
                            Type = AlwaysAllowedType.Path,
                            DateAdded = DateTime.Now
                        });
                    }

                    Quarantine.Restore(id);
                }

                // Saved once after the loop, even when no item was added.
                WhiteList.SaveContent();

                SetApEnabled(apRestoreTo);
                // Only a full run reaches this notice; an exception stops the remaining ids and
                // skips it, while the finally block still restores protection and deletes the
                // list.
                OnQuarantineOperationCompleted();
            }
            catch (Exception e)
            {
                Log("ERROR RESTORING FROM QUARANTINE: " + e.Message);
            }
            finally
            {
                SetApEnabled(apRestoreTo);

                try
                {
                    File.Delete(path);
                }
                catch (Exception e)
                {
                    Log("RESTORE FROM QUARANTINE: FAILED TO DELETE QUARANTINE LIST: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Deletes each listed id from quarantine. Reading the list and the deletes are not inside
        /// a try, so their exceptions reach the caller; only removing the list file is guarded.
        /// </summary>
        public void DeleteFromQuarantine(string path)
        {
            string[] ids = File.ReadAllLines(path);

            foreach (string id in ids)
            {
                Quarantine.Delete(id);
            }

            try
            {
                File.Delete(path);
            }
            catch (Exception e)
            {
                Log("FAILED TO DELETE QUARANTINE LIST: " + e.Message);
            }

            OnQuarantineOperationCompleted();
        }
        #endregion
        #region history
        /// <summary>
        /// Deletes each history id read line by line; unlike the quarantine lists, this list file
        /// is left on disk.
        /// </summary>
        public void DeleteFromHistory(string path)
        {
            using(StreamReader sr = new StreamReader(path))
            {
                string id = null;

                while ((id = sr.ReadLine()) != null)
                {
                    HistoryFile.Delete(id);
                }
            }

            OnHistoryOperationCompleted();
        }
        #endregion
        #region always allowed

        /// <summary>
        /// The value "NOALLOWED" clears the list in memory and erases it from disk; any other value
        /// is read as a path and the list is reloaded from it.
        /// </summary>
        public void UpdateAlwaysAllowed(string path)
        {
            if (path == "NOALLOWED")
            {
                //clear always allowed list and save to disk
                WhiteList.Items.Clear();

                // Because of ||, the second erase runs only when the first succeeds; either
                // failure is logged.
                if (!WhiteList.EraseFromDisk(path) || !WhiteList.EraseFromDisk(null))
                {
                    Log("FAILED TO REMOVE ALWAYS ALLOWED LIST FROM DISK");
                }
            }
            else
            {
                WhiteList = AlwaysAllowed.Load(path);
            }
        }
        #endregion
        #endregion

        #region SERIALIZE / DESERIALIZE

        public static List<FileStatusDataSer> DeserializeValues(string path)
        {
            object temp = null;
            // The formatter's Binder is AllowedTypesBinder.ScanData, which resolves the type names
            // read from the stream.
            IFormatter f = new BinaryFormatter { Binder = AllowedTypesBinder.ScanData };

            try
            {
                using (FileStream fs = new FileStream(path,FileMode.Open, FileAccess.Read))
                {
                    temp = f.Deserialize(fs);
                }
            }
            catch
            {
                // A missing or unreadable file gives null; a stream holding some other type throws
                // at the cast below instead.
                Log("Failed to deserialize values from: " + path);
                
                return null;
            }

            if (temp == null)
            {
                return null;
            }

            return (List<FileStatusDataSer>) temp;
        }

        public static void SerializeValues(string path, List<FileStatusDataSer> values)
        {
            // FileMode.Create overwrites the target; any failure is logged and not thrown.
            IFormatter f = new BinaryFormatter();

            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    f.Serialize(fs, values);
                }
            }
            catch
            {
                Log("Failed to serialize data to: " + path);
            }
        }

        #endregion

        /// <summary>
        /// Returns the last recorded state without contacting the engine.
        /// </summary>
        public SavapiHelper.SavapiState GetState()
        {
            return SavapiState;
        }
    }
}
