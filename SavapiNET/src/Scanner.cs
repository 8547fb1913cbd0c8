/*
 * Wraps one native SAVAPI instance. The constructor creates the instance, binds options to its
 * handle and registers seven native callbacks, each of which raises a matching .NET event.
 * ScanFile passes one path to the native scan and returns its status, while ScanDirectory walks a
 * folder and calls ScanFile for each match. After the static Savapi.EngineReloaded event fires,
 * and if handling is ReloadBeforeNextScan, the next ScanFile rebuilds the instance before it
 * scans. Dispose reverses setup by unregistering the callbacks before it releases the instance.
 */
using SavapiNET.Exceptions.ScanExceptions;
using SavapiNET.Events;
using SavapiNET.Helpers;
using SavapiNET.Results;
using System;
using System.Collections.Concurrent;

namespace SavapiNET
{
    public class Scanner : IScanner, IDisposable
    {
        /// <summary>
        /// Native handle written by SAVAPI_create_instance. Reinitialization replaces it, so every
        /// native call reads the field at call time.
        /// </summary>
        private IntPtr savapiInstance;
        private readonly FileSystemEnumerator fileSystemEnumerator;

        /// <summary>
        /// The delegates live in fields so they stay reachable while native code holds their
        /// function pointers. The same delegate objects are passed again when unregistering.
        /// </summary>
        private Callback reportFileStatusCallback;
        private Callback reportErrorCallback;
        private Callback preScanCallback;
        private Callback archiveOpenCallback;
        private Callback reportProgressCallback;
        private Callback reportContentCallback;
        private Callback reportScanDetailsCallback;

        /// <summary>
        /// Set only for the duration of the native scan call in ScanFile.
        /// </summary>
        private bool isScanning;

        public SavapiOptions Options { get; set; }

        internal bool EngineReloaded { get; set; }

        public Scanner()
        {
            // The order matters: the handle must exist before Options and the callbacks can use
            // it, and the callback fields must be filled before RegisterCallbacks passes them.
            CreateSavapiInstance();
            Options = new SavapiOptions(savapiInstance);
            InitializeCallbackFunctions();
            RegisterCallbacks();

            fileSystemEnumerator = new FileSystemEnumerator();
            // Only raises the flag; the instance is rebuilt later, at the start of the next
            // ScanFile. The static event holds this scanner only weakly, so an instance nobody
            // uses can be collected (and finalized); its handler leaves at the next reload.
            var self = new WeakReference<Scanner>(this);
            EventHandler<EventArgs> onReloaded = null;
            onReloaded = (sender, args) => { Scanner scanner; if (self.TryGetTarget(out scanner)) scanner.EngineReloaded = true; else Savapi.EngineReloaded -= onReloaded; };
            Savapi.EngineReloaded += onReloaded;
        }

        public Status ScanFile(string filePath)
        {
            // Under any other handling mode the flag stays set and the current instance keeps
            // being used.
            if (EngineReloaded && Savapi.EngineReloadHandling == EngineReloadHandling.ReloadBeforeNextScan)
            {
                ReinitializeScanner();
                EngineReloaded = false;
            }

            try
            {
                isScanning = true;
                return NativeMethods.SAVAPI_scan(savapiInstance, filePath);
            }
            catch
            {
                return Status.Unknown;
            }
            finally
            {
                // Clears the flag on both the normal and the exception path.
                isScanning = false;
            }
        }

        public void ScanDirectory(string directoryPath, string searchPattern)
        {
            try
            {
                // ScanFile's status is discarded for each path, and errors reported by the
                // enumerator go to OnReportError.
                fileSystemEnumerator.Enumerate(directoryPath, path => ScanFile(path), TriggerReportError, searchPattern);
            }
            catch (Exception exception)
            {
                // A failure of the enumeration itself is reported the same way, so ScanDirectory
                // does not throw.
                TriggerReportError(exception);
            }
        }

        public void AbortScan()
        {
            // Signals the native instance first, then tells the enumerator to stop handing out
            // further files.
            var signalData = new SAVAPI_signal_data();
            var result = NativeMethods.SAVAPI_send_signal(savapiInstance, 1, ref signalData);
            Savapi.CheckResult(result);
            fileSystemEnumerator.AbortEnumerating();
        }

        private void TriggerReportError(Exception exception)
        {
            // Wraps a managed exception as a generic error, so ErrorData.ErrorCode will return the
            // exception's message.
            OnReportError.SafeInvoke(this, new ErrorEventArgs(new ErrorData
            {
                Category = ErrorCategory.Generic,
                ErrorLevel = ErrorLevel.Error,
                Exception = exception
            }));
        }

        private void ReinitializeScanner()
        {
            // Callbacks are unregistered before the old handle is released. Options.Reload then
            // rebinds to the new handle, and the same delegates are registered on it.
            UnregisterCallbacks();
            ReleaseSavapiInstance();
            CreateSavapiInstance();
            Options.Reload(savapiInstance);
            RegisterCallbacks();
        }

        private void CreateSavapiInstance()
        {
            // The default-initialized init struct is passed, and the new handle is written into
            // savapiInstance through ref.
            var savapiInstanceData = new SAVAPI_instance_init();
            Status status = NativeMethods.SAVAPI_create_instance(ref savapiInstanceData, ref savapiInstance);
            Savapi.CheckResult(status);
        }

        private void ReleaseSavapiInstance()
        {
            Status status = NativeMethods.SAVAPI_release_instance(ref savapiInstance);
            Savapi.CheckResult(status);
        }

        private void RegisterCallbacks()
        {
            RegisterCallback(CallbackTypes.FileStatusReport, reportFileStatusCallback);
            RegisterCallback(CallbackTypes.ErrorReport, reportErrorCallback);
            RegisterCallback(CallbackTypes.PreScan, preScanCallback);
            RegisterCallback(CallbackTypes.ArchiveOpen, archiveOpenCallback);
            RegisterCallback(CallbackTypes.ProgressReport, reportProgressCallback);
            RegisterCallback(CallbackTypes.ContentReport, reportContentCallback);
            RegisterCallback(CallbackTypes.ScanDetailsReport, reportScanDetailsCallback);
        }

        private void UnregisterCallbacks()
        {
            UnregisterCallback(CallbackTypes.FileStatusReport, reportFileStatusCallback);
            UnregisterCallback(CallbackTypes.ErrorReport, reportErrorCallback);
            UnregisterCallback(CallbackTypes.PreScan, preScanCallback);
            UnregisterCallback(CallbackTypes.ArchiveOpen, archiveOpenCallback);
            UnregisterCallback(CallbackTypes.ProgressReport, reportProgressCallback);
            UnregisterCallback(CallbackTypes.ContentReport, reportContentCallback);
            UnregisterCallback(CallbackTypes.ScanDetailsReport, reportScanDetailsCallback);
        }

        private void InitializeCallbackFunctions()
        {
            reportFileStatusCallback = ReportFileStatusCallback;
            reportErrorCallback = ReportErrorCallback;
            preScanCallback = PreScanCallback;
            archiveOpenCallback = ArchiveOpenCallback;
            reportProgressCallback = ReportProgressCallback;
            reportContentCallback = ReportContentCallback;
            reportScanDetailsCallback = ReportScanDetailsCallback;
        }

        private void RegisterCallback(CallbackTypes callbackName, Callback callback)
        {
            Status status = NativeMethods.SAVAPI_register_callback(savapiInstance, callbackName, callback);
            Savapi.CheckResult(status);
        }

        private void UnregisterCallback(CallbackTypes callbackName, Callback callback)
        {
            Status status = NativeMethods.SAVAPI_unregister_callback(savapiInstance, callbackName, callback);
            Savapi.CheckResult(status);
        }

        /// <summary>
        /// Notification callbacks always return 0 to the native side.
        /// </summary>
        private int ReportFileStatusCallback(ref CallbackData data)
        {
            OnReportFileStatus.SafeInvoke(this, new FileStatusEventArgs(data));
            return 0;
        }

        private int ReportErrorCallback(ref CallbackData data)
        {
            OnReportError.SafeInvoke(this, new ErrorEventArgs(data));
            return 0;
        }

        private int PreScanCallback(ref CallbackData data)
        {
            // Cancel starts false, so with no handler changing it the callback returns 0. A
            // handler setting true makes it return 1.
            var eventArgs = new PreScanEventArgs(data)
            {
                Cancel = false
            };

            OnPreScan.SafeInvoke(this, eventArgs);
            return Convert.ToInt32(eventArgs.Cancel);
        }

        private int ArchiveOpenCallback(ref CallbackData data)
        {
            // Same cancel scheme as PreScanCallback: 1 when a handler sets Cancel, otherwise 0.
            var eventArgs = new OpenArchiveEventArgs(data)
            {
                Cancel = false
            };

            OnArchiveOpen.SafeInvoke(this, eventArgs);
            return Convert.ToInt32(eventArgs.Cancel);
        }

        private int ReportProgressCallback(ref CallbackData data)
        {
            OnReportProgress.SafeInvoke(this, new ReportProgressEventArgs(data));
            return 0;
        }

        private int ReportScanDetailsCallback(ref CallbackData data)
        {
            OnReportScanDetails.SafeInvoke(this, new ReportScanDetailsEventArgs(data));
            return 0;
        }

        private int ReportContentCallback(ref CallbackData data)
        {
            OnReportContent.SafeInvoke(this, new ReportContentEventArgs(data));
            return 0;
        }

        public bool IsScanning()
        {
            return isScanning;
        }

        public void Dispose()
        {
            // Unregisters before releasing, mirroring the constructor's order. SuppressFinalize
            // stops the finalizer from repeating this teardown; a released instance is left alone.
            if (savapiInstance == IntPtr.Zero) return;
            UnregisterCallbacks();
            ReleaseSavapiInstance();
            GC.SuppressFinalize(this);
        }

        ~Scanner()
        {
            // Runs the same teardown when Dispose was never called; nothing may escape the finalizer thread.
            try { Dispose(); } catch { }
        }

        /// <summary>
        /// Raised through SafeInvoke from the native callbacks. Handlers of OnPreScan and
        /// OnArchiveOpen can set Cancel to change the value returned to native code.
        /// </summary>
        public event EventHandler<FileStatusEventArgs> OnReportFileStatus;
        public event EventHandler<ErrorEventArgs> OnReportError;
        public event EventHandler<PreScanEventArgs> OnPreScan;
        public event EventHandler<OpenArchiveEventArgs> OnArchiveOpen;
        public event EventHandler<ReportProgressEventArgs> OnReportProgress;
        public event EventHandler<ReportContentEventArgs> OnReportContent;
        public event EventHandler<ReportScanDetailsEventArgs> OnReportScanDetails;
    }
}
