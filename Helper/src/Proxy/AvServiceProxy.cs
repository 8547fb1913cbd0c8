/*
 * Client side of a duplex WCF connection to a local antivirus engine service. Commands such as
 * scan, clean, option and quarantine changes go to the service, and its callbacks come back as
 * .NET events for the front end. Connect builds a channel factory around this instance,
 * subscribes, and loads options once per process. Most command methods call the service and, on
 * any exception, reconnect and repeat the call once. Collections are handed over as file paths
 * written under Helper.AppData. A one-second watchdog timer counts down and reconnects unless the
 * service's OnWatchdogReset callback keeps restoring the counter.
 */
namespace Helper.Proxy
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using SavapiNET;
    using System.Timers;
    using AvSrvEngine;
    using Global = global::Helper.Global;

    /// <summary>
    /// Client proxy to connect to the service
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    [CallbackBehavior(UseSynchronizationContext = false)]
    public class AvServiceProxy : IServiceCallback, IDisposable
    {
        /// <summary>
        /// Last engine state reported through OnSavapiStateChanged, either by a service callback or
        /// by Connect when subscribing fails.
        /// </summary>
        public SavapiHelper.SavapiState SavapiState;
        /// <summary>
        /// Issues kept for Clean, which serializes this whole list; Scan empties it before each new
        /// scan with at least one folder.
        /// </summary>
        public List<FileStatusDataSer> FoundIssues = new List<FileStatusDataSer>();

        /// <summary>
        /// Hand-off files: Restore and DeleteFromQuarantine share quarantine.txt, so each call
        /// overwrites the list the previous one wrote.
        /// </summary>
        private static readonly string QuarantineFile = Path.Combine(Helper.AppData, "quarantine.txt");
        private static readonly string HistoryFile    = Path.Combine(Helper.AppData, "history.txt");
        private static readonly string AllowedFile    = Path.Combine(Helper.AppData, "always_allowed.txt");
        private IAvServiceEng                 avService;
        private DuplexChannelFactory<IAvServiceEng> channelFactory;
        
        /// <summary>
        /// Watchdog countdown in timer ticks (about seconds); OnWatchdogReset puts it back to 30,
        /// and Elapsed reconnects once it drops below zero.
        /// </summary>
        private int watchdogWait = 30;

        public event ReportPreScanFileData        OnPreScan;
        public event ReportFileStatusData         OnReportFileStatusData;
        public event ReportFileStatusData         OnReportApFileStatusData;
        public event SavapiChangedState           OnSavapiChangedState;
        public event ReportProgress               OnReportProgress;
        public event CleanCompleted               OnCleanCompleted;
        public event CleanFileCompleted           OnCleanFileCompleted;
        public event Action                       OnOptionsLoad;
        public event Action                       OnQuarantineComplete;
        public event Action                       OnHistoryComplete;

        /// <summary>
        /// Interval is 1000 ms, so each Elapsed tick lowers watchdogWait by one until a reconnect
        /// is due.
        /// </summary>
        private Timer watchdogTimer = new Timer(1000);

        /// <summary>
        /// Initializes a new instance of the <see cref="AvServiceProxy" /> class
        /// </summary>
        public AvServiceProxy()
        {
            //
            // Setup the timer to check the connection state. Normally this is not
            // needed, not sure why it loses the connection sometimes.
            //
            watchdogTimer.Elapsed += (s,e) =>
                {
                    // Trace from 30: ticks 1 to 31 lower it to -1, and tick 32 sees -1 and
                    // reconnects, so about 32 seconds without a reset callback trigger a
                    // reconnect.
                    if(watchdogWait < 0)
                    {
                        // Stopped while Connect runs so further ticks cannot start overlapping
                        // reconnects; the counter is restored before restarting.
                        watchdogTimer.Stop();
                        Log("Checking connection..." + watchdogWait);
                        Connect();
                        watchdogWait = 30;
                        watchdogTimer.Start();
                    }
                    else
                    {
                        watchdogWait--;
                    }
                };

            // Enabling here starts the watchdog as soon as the object exists, even before the
            // first explicit Connect.
            watchdogTimer.Enabled = true;
        }

        /// <summary>
        /// Shortcut that always writes to the normal front-end log rather than the internal one.
        /// </summary>
        void Log(string log)
        {
            Log(log, false);
        }

        /// <summary>
        /// Each call opens the file in append mode, writes one line as "[date::time] message" and
        /// closes it again.
        /// </summary>
        void Log(string log, bool isInternal=false)
        {
            // isInternal picks frontend_internal.log, which only OnSavapiStateChanged uses here;
            // all other messages go to frontend.log.
            string logPath = isInternal ? Helper.ProgramDataFolder+"\\frontend_internal.log" : Helper.ProgramDataFolder+"\\frontend.log";

            try
            {
                using (TextWriter writer = new StreamWriter(logPath, true))
                {
                    writer.WriteLine("[{0}::{1}] {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), log);
                }
            }
            catch
            {
                // Logging failures such as a locked file are swallowed so they never reach the
                // caller.
                ;
            }
        }

        /// <summary>
        /// Connects to the service
        /// </summary>
        /// <returns>False if connection to the service cannot be established.</returns>
        public bool Connect()
        {
            bool result;
            // Aborts the previous factory and channel first, so each reconnect starts from a fresh
            // factory.
            CloseChannel();
            Log("Creating cf");

            //
            // Connect to the service over a named pipe
            //
            channelFactory = new DuplexChannelFactory<IAvServiceEng>(
                new InstanceContext(this),
                new NetTcpBinding(SecurityMode.None),
                new EndpointAddress("net.tcp://localhost:8766/AvServiceEng"));

            // A faulted factory triggers OnPipeFaulted, which may reconnect on its own.
            channelFactory.Faulted += OnPipeFaulted;

            try
            {
                Log("Creating channel");
                avService = channelFactory.CreateChannel();
                Log("Subscribing..");
                // Each subscription uses a new random Guid, so a reconnect subscribes under a
                // different identifier than before.
                result    = Subscribe();

                Log(result ? "Subscribed!" : "Not subscribed!");
                if(!result)
                {
                    // When subscription is refused, the service is still asked for its state so
                    // listeners learn why; the method then reports failure.
                    OnSavapiStateChanged(avService.GetState());
                    return false;
                }

                // Options come from the service only once per process; later reconnects keep the
                // settings already loaded.
                if(!Global.Settings.IsLoaded)
                {
                    Log("Loading options");
                    Global.Settings.Load(avService.GetOptions());
                }
                else
                {
                    Log("Options already loaded");
                }
            }
            catch (Exception ex)
            {
                // Any failure while creating the channel, subscribing, reading the state or
                // loading options lands here and yields false.
                Log("Error connecting: " + ex.Message);
                return false;
            }

            return true;
        }

        void OnPipeFaulted(object sender, EventArgs e)
        {
            Log("Connection faulted!");
            // Skips the reconnect while the channel itself still reports Opened or Opening; any
            // other state leads to Connect.
            var channel = (IClientChannel)avService;
            if(channel.State == CommunicationState.Opened || channel.State == CommunicationState.Opening)
                return;

            Connect();
        }

        private void CloseChannel()
        {
            if (channelFactory == null)
                return;

            // The fault handler is detached before aborting, so the discarded factory can no
            // longer call OnPipeFaulted.
            channelFactory.Faulted -= OnPipeFaulted;
            if (avService != null)
                ((IClientChannel)avService).Abort();
            channelFactory.Abort();
        }

        public CommunicationState PipeState
        {
            get
            {
                // Reads the state of the current channel created by Connect.
                return ((IClientChannel)avService).State;
            }
        }

        /// <summary>
        /// Subscribes this instance.
        /// </summary>
        /// <returns>False on error subscribing</returns>
        public bool Subscribe()
        {
            // Unlike the command methods, a failure here is only logged and returned as false,
            // with no reconnect.
            try   { return avService.Subscribe(Guid.NewGuid()); }
            catch (Exception ex) { Log("Error subscribing: " + ex.Message); return false;}
        }

        /// <summary>
        /// Sets if ap should be enabled
        /// </summary>
        /// <param name="enable">ap enabled</param>
        public void SetApEnable(bool enable)
        {
            try
            {
                // Same pattern as the other commands: one attempt, then on any exception a
                // reconnect and a second attempt outside the try, so a second failure reaches the
                // caller.
                avService.SetApEnabled(enable);
            }
            catch
            {
                if (Connect())
                    avService.SetApEnabled(enable);
            }
        }

        public void Clean()
        {
            var tmpFile = Path.Combine(Helper.AppData, "CleanIssues.tmp");

            // The issue list reaches the service as a serialized file path rather than as a call
            // argument.
            AvServiceEng.SerializeValues(tmpFile, FoundIssues);
            try
            {
                avService.Clean(tmpFile);
            }
            catch
            {
                if (Connect())
                    avService.Clean(tmpFile);
            }   
        }

        public void CleanFile(FileStatusDataSer data)
        {
            try
            {
                avService.CleanFile(data);
            }
            catch 
            {
                if (Connect())
                    avService.CleanFile(data);
            }   
        }

        /// <summary>
        /// Begins a scan
        /// </summary>
        /// <param name="scanType">Folders to scan and scan type</param>
        /// <param name="runType">Run type</param>
        public void Scan(ScanType scanType, RunType runType)
        {
            // An empty folder list returns at once and leaves FoundIssues untouched.
            if(scanType.Folders.Count == 0)
                return;

            FoundIssues.Clear();

            try
            {
                avService.ScanFolder(scanType.Folders, scanType.ScanToPerform, runType);
            }
            catch
            {
                if (Connect())
                    avService.ScanFolder(scanType.Folders, scanType.ScanToPerform, runType);
            }
        }

        /// <summary>
        /// Unsubscribes this instance.
        /// </summary>
        public void Unsubscribe()
        {
            try
            {
                avService.UnSubscribe();
            }
            catch
            {
                if (Connect())
                    avService.UnSubscribe();
            }
        }

        /// <summary>
        /// Aborts any ongoing scan.
        /// </summary>
        public void AbortScan()
        {
            try
            {
                avService.AbortScan();
            }
            catch
            {
                if (Connect())
                    avService.AbortScan();
            }
        }

        public void Dispose()
        {
            // The watchdog stops before unsubscribing so it cannot reconnect during teardown;
            // Unsubscribe can still reconnect once itself if its first call fails.
            watchdogTimer.Stop();
            watchdogTimer.Dispose();
            Unsubscribe();
        }

        public string DefinitionsVersion
        {
            get
            {
                try
                {
                    return String.Format("VDF: {0}.{1}.{2}",
                        Global.Settings.VdfVersion.Major,
                        Global.Settings.VdfVersion.Minor,
                        Global.Settings.VdfVersion.Build);
                }
                catch
                {
                    // Any exception while reading the version, for instance when VdfVersion is
                    // null, gives an empty string.
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Returns all options in .corp format
        /// </summary>
        /// <returns>A .corp file data</returns>
        public string GetOptions()
        {
            try
            {
                return avService.GetOptions();
            }
            catch
            {
                if (Connect())
                    return avService.GetOptions();
            }
            
            // Reached only when the first call failed and reconnecting also failed.
            return null;
        }

        /// <summary>
        /// After an update installed by the window: the service reloads its engine, and the new version is kept.
        /// </summary>
        public void ReloadEngine()
        {
            try
            {
                // The service returns the engine version as text, which is parsed into a Version;
                // a string that does not parse throws and ends in the catch.
                Global.Settings.VdfVersion = new Version(avService.ReloadEngine());
            }
            catch
            {
                // Failures of the retry are swallowed too, leaving VdfVersion at its previous
                // value.
                try { if (Connect()) Global.Settings.VdfVersion = new Version(avService.ReloadEngine()); }
                catch { }
            }
        }

        /// <summary>
        /// Sets the options.
        /// </summary>
        /// <param name="path">
        /// The path.
        /// Set to string.empty to restore defaults.
        /// </param>
        public void SetOptions(string path)
        {
            try
            {
                avService.SetOptions(path);
            }
            catch
            {
                if (Connect())
                    avService.SetOptions(path);
            }       
        }

        /// <summary>
        /// Updates the always allowed.
        /// </summary>
        /// <param name="items">The items.</param>
        public void UpdateAlwaysAllowed(List<ExcludedItem> items)
        {
            // No always allowed items
            if (items.Count == 0)
            {
            	try
            	{
                    // With no items, the fixed marker "NOALLOWED" is sent instead of a file path,
                    // and the allowed file is not rewritten.
                    avService.UpdateAlwaysAllowed("NOALLOWED");
            	}
            	catch
            	{
            	    if (Connect())
                    avService.UpdateAlwaysAllowed("NOALLOWED");
            	}       
                
                return;
            }

            // The list is written with BinaryFormatter and FileMode.Create, so always_allowed.txt
            // is replaced with exactly the current items.
            var b = new BinaryFormatter();

            try
            {
                using (var f = new FileStream(AllowedFile, FileMode.Create, FileAccess.Write))
                    b.Serialize(f, items);
            }
            catch (IOException io)
            {
                // When the file cannot be written, the service is not called, so it keeps its
                // previous allowed list.
                Log("Could not open file: " + io.Message);
                return;
            }
            catch (Exception ex)
            {
                Log(ex.ToString());
                return;
            }

            try
            {
                avService.UpdateAlwaysAllowed(AllowedFile);
            }
            catch
            {
                if (Connect())
                    avService.UpdateAlwaysAllowed(AllowedFile);
            }       
        }

        /// <summary>
        /// Restores the from quarantine.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="moveToAlwaysAllowed">if set to <c>true</c> [move to always allowed].</param>
        public void RestoreFromQuarantine(IEnumerable<string> items, bool moveToAlwaysAllowed)
        {
            // save selected items to file
            try
            {
                // StreamWriter without an append flag overwrites the file, one item per line.
                using (var w = new StreamWriter(QuarantineFile))
                {
                    foreach (var item in items)
                        w.WriteLine(item);
                }
            }
            catch (Exception ex)
            {
                Log("Error writing to quarantine file: " + ex.Message);
                // If the file cannot be written, the restore is not requested from the service at
                // all.
                return;
            }

            try
            {
                avService.RestoreFromQuarantine(QuarantineFile, moveToAlwaysAllowed);
            }
            catch
            {
                if (Connect())
                    avService.RestoreFromQuarantine(QuarantineFile, moveToAlwaysAllowed);
            }   
        }

        /// <summary>
        /// Deletes the from quarantine.
        /// </summary>
        /// <param name="items">The items.</param>
        public void DeleteFromQuarantine(IEnumerable<string> items)
        {
            // save selected items to file
            try
            {
                // The file is the same one RestoreFromQuarantine uses, rewritten with the items to
                // delete.
                using (var w = new StreamWriter(QuarantineFile))
                {
                    foreach (var item in items)
                        w.WriteLine(item);
                }
            }
            catch (Exception ex)
            {
                Log("Error writing to quarantine file: " + ex.Message);
                return;
            }

            try
            {
                avService.DeleteFromQuarantine(QuarantineFile);
            }
            catch 
            {
                if (Connect())
                    avService.DeleteFromQuarantine(QuarantineFile);
            }   
        }

        /// <summary>
        /// Deletes from history.
        /// </summary>
        /// <param name="items">The items.</param>
        public void DeleteFromHistory(IEnumerable<string> items)
        {
            // save selected items to file
            try
            {
                // Items go to history.txt one per line, replacing its previous content.
                using (var w = new StreamWriter(HistoryFile))
                {
                    foreach (var item in items)
                        w.WriteLine(item);
                }
            }
            catch (Exception ex)
            {
                Log("Error writing to history file:" + ex.Message);
                return;
            }

            try
            {
                avService.DeleteFromHistory(HistoryFile);
            }
            catch
            {
                if (Connect())
                    avService.DeleteFromHistory(HistoryFile);
            }
        }

        /// <summary>
        /// Callbacks from the service arrive here; with UseSynchronizationContext set to false they
        /// do not run on the UI thread, so handlers that touch the UI must marshal themselves.
        /// </summary>
        public void OnSavapiPreScan(PreScanFileData data)
        {
            if (OnPreScan != null)
                OnPreScan(data);
        }

        public void OnSavapiReportFileStatusData(FileStatusDataSer fileStatus)
        {
            if (OnReportFileStatusData != null)
                OnReportFileStatusData(fileStatus);

            // Every status other than Ok is also written to frontend.log with the file name and
            // the answer.
            if (fileStatus.ScanAnswer != ScanStatus.Ok)
                Log(String.Format("Found suspicous file {0}, status: {1}",
                    fileStatus.FileDetails.Name,
                    fileStatus.ScanAnswer));
        }

        /// <summary>
        /// Same as the scan report but raised on the separate event set by SetGlobalEvent.
        /// </summary>
        public void OnSavapiApReportFileStatusData(FileStatusDataSer fileStatus)
        {
            if (OnReportApFileStatusData != null)
                OnReportApFileStatusData(fileStatus);

            if (fileStatus.ScanAnswer != ScanStatus.Ok)
                Log(String.Format("Found suspicous file {0}, status: {1}",
                    fileStatus.FileDetails.Name,
                    fileStatus.ScanAnswer));
        }

        public void OnOptionsLoaded()
        {
            if (OnOptionsLoad != null)
                OnOptionsLoad();
        }

        public void OnQuarantineCompleted()
        {
            if (OnQuarantineComplete != null)
                OnQuarantineComplete();
        }

        public void OnHistoryCompleted()
        {
            if (OnHistoryComplete != null)
                OnHistoryComplete();
        }

        public void OnWatchdogReset()
        {
            // Called by the service to keep the connection counted as alive; restores the full
            // countdown so the watchdog does not reconnect.
            watchdogWait = 30;
        }

        public void OnSavapiStateChanged(SavapiHelper.SavapiState state)
        {
            // Stored before listeners are told, so handlers reading SavapiState already see the
            // new value.
            SavapiState = state;
            Log("Service state: " + state, true);

            if (OnSavapiChangedState != null)
                OnSavapiChangedState(state);
        }

        public void OnSavapiReportProgress(string file, int percentCompleted)
        {
            if (OnReportProgress != null)
                OnReportProgress(file, percentCompleted);
        }

        public void OnSavapiCleanCompleted(string path)
        {
            if (OnCleanCompleted != null)
                OnCleanCompleted(path);
        }

        public void OnSavapiCleanFileCompleted()
        {
            if (OnCleanFileCompleted != null)
                OnCleanFileCompleted();
        }

        /// <summary>
        /// Clears the five scan and clean events only; OnPreScan, OnReportApFileStatusData and the
        /// options, quarantine and history events keep their handlers.
        /// </summary>
        public void ResetEvents()
        {
            OnReportFileStatusData = null;
            OnSavapiChangedState   = null;
            OnReportProgress       = null;
            OnCleanCompleted       = null;
            OnCleanFileCompleted   = null;
        }

        public void SetGlobalEvent(ReportFileStatusData reportData)
        {
            // Plain assignment replaces every existing handler, so this delegate becomes the only
            // listener for background file reports.
            OnReportApFileStatusData = reportData;
        }

        /// <summary>
        /// Signatures for the events above; they match the arguments the service's callback methods
        /// forward.
        /// </summary>
        public delegate void ReportFileStatusData(FileStatusDataSer data);
        public delegate void ReportPreScanFileData(PreScanFileData data);

        public delegate void SavapiChangedState(SavapiHelper.SavapiState state);

        public delegate void ReportProgress(string file, int percentCompleted);

        public delegate void CleanCompleted(string file);

        public delegate void CleanFileCompleted();
    }

}
