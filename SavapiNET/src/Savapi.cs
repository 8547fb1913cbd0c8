/*
 * Static entry point for the native SAVAPI engine: Initialize optionally preloads savapi.dll from
 * SavapiSdkBinPath, initializes the library and, when asked, Protection Cloud, and must come
 * before ReloadEngine, which reads the stored init properties. SavapiSdkBinPath is derived when
 * the type loads, from a registry value, and SavapiGlobalInitProperties takes its path defaults
 * from it, so any change to that path has to happen before those properties are built. Engine log
 * entries reach OnLoggerMessage through one native callback, registered with the current LogLevel
 * when the first handler is added. Reloads swap the native engine and then raise EngineReloaded.
 * Uninitialize shuts down the cloud, then the library, then the loaded module.
 */
using System;
using System.Threading;
using Microsoft.Win32;

namespace SavapiNET
{
    /// <summary>
    /// Provides access to the static methods of Savapi, for example creating a Savapi.Scanner
    /// </summary>
    public static class Savapi
    {
        /// <summary>
        /// Event handler which is called from the Savapi-engine if a logging entry is available.
        /// </summary>
        public static event EventHandler<LoggerEventArgs> OnLoggerMessage
        {
            // Adding goes through AddLoggerEventHandler, so the first subscription registers the
            // native callback; removing only detaches the handler from the managed delegate.
            add { AddLoggerEventHandler(value); }
            remove { RemoveLoggerEventHandler(value); }
        }

        /// <summary>
        /// This handler will be invoked if the engine has been reloaded (see also EngineReloadHandling)
        /// </summary>
        public static EventHandler<EventArgs> EngineReloaded;

        /// <summary>
        /// The mode in which the engine is reloaded if a new engine is added
        /// </summary>
        public static EngineReloadHandling EngineReloadHandling { get; private set;}
        
        /// <summary>
        /// The logging level (default: Warning)
        /// </summary>
        public static LoggingLevel LogLevel
        {
            get { return logLevel; }
            set
            {
                // An unchanged level skips the native call; otherwise the callback is registered
                // again, because in this class the level reaches the engine only through
                // SAVAPI_set_log_callback, together with logCallback, which stays null until the
                // first handler is added.
                if (logLevel == value) return;
                logLevel = value;
                RegisterLoggerCallback();
            }
        }

        /// <summary>
        /// Indicates whether Savapi has been initialized or not.
        /// </summary>
        public static bool IsInitialized
        {
            // True once Initialize has stored its properties; the field is set before any native
            // call is made.
            get { return globalInitProperties != null; }
        }

        /// <summary>
        /// <para>Used for initializing Protection Cloud.</para>
        /// <para>Initialization is only performed if <see cref="Initialize()" /> was called with <see cref="ProtectionCloud.Enabled" />.</para>
        /// </summary>
        public static ApcInitData ApcInitData 
        {
            get
            {
                // Created lazily and kept, so callers can fill in this same instance before
                // Initialize, which then hands it to SAVAPI_APC_initialize.
                var result = apcInitData ?? new ApcInitData();
                apcInitData = result;
                return result;
            }
        }

        /// <summary>
        /// Properties required for initializing Savapi.
        /// </summary>
        public static SavapiGlobalInitProperties GlobalInitProperties
        {
            get { return globalInitProperties; }
        }

        /// <summary>
        /// SavapiGlobalInitProperties instances read this folder when they are constructed, so
        /// changing it afterwards does not touch properties already created; Initialize also reads
        /// it to decide whether to preload savapi.dll.
        /// </summary>
        public static string SavapiSdkBinPath
        {
            get { return savapiSdkBinPath; }
            set { savapiSdkBinPath = value; }
        }

        /// <summary>
        /// Returns the version of the Savapi-library.
        /// </summary>
        public static Version Version
        {
            get
            {
                var savapiVersion = default(SAVAPI_version);
                // A non-success status throws SavapiException; the native build_major and
                // build_minor become Build and Revision of the returned Version.
                var status = NativeMethods.SAVAPI_get_version(ref savapiVersion);
                CheckResult(status);
                return new Version((int)savapiVersion.major, (int)savapiVersion.minor, (int)savapiVersion.build_major, (int)savapiVersion.build_minor);
            }
        }

        /// <summary>
        /// Returns an instance holding information about the available updates.
        /// </summary>
        public static Updater Updater
        {
            get { return updater; }
            internal set { updater = value; }
        }

        /// <summary>
        /// All of these come straight from Setup.LabelSetup, except LabelId, which is a fixed
        /// number.
        /// </summary>
        public static string BackofficeLink { get { return Setup.LabelSetup.BackofficeLink; } }
        public static string LicenseLink { get { return Setup.LabelSetup.LicenseLink; } }
        public static int LabelId { get { return 1035; } }
        public static string DescriptionName { get { return Setup.LabelSetup.LabelName; } }

        /// <summary>
        /// Reads the AppDataPath value under HKLM\Software\&lt;CompanyName&gt;\&lt;LabelName&gt;. A
        /// missing key, a missing value, a non-string value (the cast throws) or any registry error
        /// all give an empty string.
        /// </summary>
        private static string GetAppDataPath()
        {
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(String.Format(@"Software\{0}\{1}", Setup.LabelSetup.CompanyName, Setup.LabelSetup.LabelName)))
                    if (key != null) return (string)key.GetValue("AppDataPath", string.Empty);
            }
            catch { }
            return string.Empty;
        }

        public static string ApplicationDataPath { get { return AppDataPath; } }

        private static LoggingLevel logLevel = LoggingLevel.Warning;
        private static Updater updater = new Updater();
        /// <summary>
        /// Static initializers run in textual order, so this field must stay above
        /// savapiSdkBinPath, whose initializer reads it through ApplicationDataPath; in the other
        /// order that read would see null and the path would lose its registry prefix.
        /// </summary>
        private static string AppDataPath = GetAppDataPath();

        /// <summary>
        /// No separator is inserted between the registry path and the label name, so the registry
        /// value needs its own trailing separator: "D:\Data\" with label "Lbl" gives
        /// "D:\Data\Lbl\MotifLib", and an empty registry value gives the relative "Lbl\MotifLib".
        /// </summary>
        private static string savapiSdkBinPath =
            String.Format(@"{0}{1}\MotifLib", ApplicationDataPath, Setup.LabelSetup.LabelName);

        /// <summary>
        /// Stays zero unless Initialize loaded savapi.dll explicitly; FreeLibrary releases only a
        /// non-zero handle.
        /// </summary>
        private static IntPtr savapiModuleHandle = IntPtr.Zero;

        public static int Mark
        {
            get
            {
                // -1 stands for a missing custom key; otherwise the nullable value is returned as
                // is.
                var custom1Key = Setup.LabelSetup.GetCustom1Key();
                return custom1Key.HasValue ? custom1Key.Value : -1;
            }
        }

        public static string AppVer
        {
            get
            {
                var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                return string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
            }
        }

        /// <summary>
        /// Initializes the global properties and hooks the logging callback.
        /// </summary>
        /// <param name="productId">The id of the SAVAPI project. This is not your API Id!</param>
        public static void Initialize(uint productId, ProtectionCloud protectionCloud = ProtectionCloud.Disabled, EngineReloadHandling engineReloadHandling = SavapiNET.EngineReloadHandling.Automatic)
        {
            // The product id is wrapped in a SavapiGlobalInitProperties whose other fields take
            // their defaults from SavapiSdkBinPath as it is at this moment.
            Initialize(new SavapiGlobalInitProperties { ProductId = productId }, protectionCloud, engineReloadHandling);
        }

        /// <summary>
        /// Initializes the global properties and hooks the logging callback.
        /// </summary>
        /// <param name="globalInitProps">The properties used for initializing SAVAPI.</param>
        public static void Initialize(SavapiGlobalInitProperties globalInitProps, ProtectionCloud protectionCloud, EngineReloadHandling engineReloadHandling)
        {
            // Stored first, so IsInitialized and ReloadEngine see these properties even before the
            // native calls below have finished.
            globalInitProperties = globalInitProps;

            // Init props for libSAVAPI
            var initProps = new GlobalInitProperties
            {
                ProgramType = globalInitProps.ProductId,
                ApiMajorVersion = globalInitProps.ApiMajorVersion,
                ApiMinorVersion = globalInitProps.ApiMinorVersion,
                EngineDirectoryPath = globalInitProps.EngineDirectoryPath,
                VdfDirectoryPath = globalInitProps.VdfsDirectoryPath,
                KeyFileName = globalInitProps.KeyFileName
            };

            // This is an exact string comparison, so a different case or a trailing separator
            // counts as a separate folder. When the paths differ, savapi.dll is loaded by full
            // path and its handle is kept for FreeLibrary; a null handle aborts with
            // FileNotFoundException before any native initialization.
            if (savapiSdkBinPath != AppDomain.CurrentDomain.BaseDirectory)
            {
                var savapiPath = System.IO.Path.Combine(savapiSdkBinPath, "savapi.dll");
                savapiModuleHandle = NativeMethods.LoadLibrary(savapiPath);
                if (savapiModuleHandle == IntPtr.Zero) throw new System.IO.FileNotFoundException("The SAVAPI binary could not be loaded", savapiPath);
            }

            // A failure throws here, leaving cloud protection and EngineReloadHandling untouched.
            var status = NativeMethods.SAVAPI_initialize(ref initProps);
            CheckResult(status);

            if (protectionCloud == ProtectionCloud.Enabled)
            {
                // Reuses any instance the caller already filled through the ApcInitData property.
                apcInitData = apcInitData ?? new ApcInitData();
                status = NativeMethods.SAVAPI_APC_initialize(ref apcInitData);
                CheckResult(status);
                // Recorded so that Uninitialize also shuts Protection Cloud down.
                apcInitialized = true;
            }

            // Assigned only after every native initialization step has succeeded.
            EngineReloadHandling = engineReloadHandling;
        }

        /// <summary>
        /// Reloads the engine causing the engine to be reloaded if new engine files are available (such as with Www-Update). Check the Savapi-Library version after this call. Please note that Scanner and ScanJobs have to be recreated.
        /// </summary>
        public static void ReloadEngine()
        {
            // Needs Initialize to have stored globalInitProperties. The helper is disposed once
            // the reload completes or throws.
            using (var helper = new EngineReloadHelper(globalInitProperties.EngineDirectoryPath))
            {
                helper.MoveEngineFiles();

                // MemberwiseClone of strings and numbers, so pointing the engine and VDF paths of
                // the copy at helper.MovedDirectory leaves the stored globalInitProperties
                // unchanged.
                var tempGlobalInitProps = globalInitProperties.Clone();
                tempGlobalInitProps.EngineDirectoryPath = helper.MovedDirectory;
                tempGlobalInitProps.VdfsDirectoryPath = helper.MovedDirectory;

                ReloadEngine(tempGlobalInitProps);
            }
        }

        /// <summary>
        /// Reloads the engine causing the engine to be reloaded if new engine files are available (such as with Www-Update). Check the Savapi-Library version after this call. Please note that Scanner and ScanJobs have to be recreated.
        /// 
        /// This method should only be used if new information about engine- and vdf-paths is available. Otherwise, please use ReloadEngine().
        /// </summary>
        public static void ReloadEngine(SavapiGlobalInitProperties globalInitProps)
        {
            //that means the engine was updated.
            var initProps = new GlobalInitProperties
            {
                ProgramType = globalInitProps.ProductId,
                ApiMajorVersion = 0,
                ApiMinorVersion = 0,
                EngineDirectoryPath = globalInitProps.EngineDirectoryPath,
                VdfDirectoryPath = globalInitProps.VdfsDirectoryPath,
                KeyFileName = globalInitProps.KeyFileName
            };
            // The API version fields are sent as 0 here, whereas Initialize passes ApiMajorVersion
            // and ApiMinorVersion. EngineReloaded fires only after success, because CheckResult
            // throws first.
            var status = NativeMethods.SAVAPI_reload_engine_ex(ref initProps);
            CheckResult(status);
            EngineReloaded.SafeInvoke(null, new EventArgs());
        }

        public static void RestartEngine()
        {
            // Reloads without passing any paths, unlike ReloadEngine, which calls
            // SAVAPI_reload_engine_ex with explicit directories.
            var status = NativeMethods.SAVAPI_reload_engine();
            CheckResult(status);
            EngineReloaded.SafeInvoke(null, new EventArgs());
        }

        /// <summary>
        /// Releases and deletes all globally allocated objects and resources.
        /// </summary>
        public static void Uninitialize()
        {
            // Starts as Success so that the final check passes when Protection Cloud was never
            // initialized.
            Status apcUninitializeStatus = Status.Success;
            if (apcInitialized)
            {
                apcUninitializeStatus = NativeMethods.SAVAPI_APC_uninitialize();
                apcInitialized = false;
            }

            // Both native shutdowns and FreeLibrary run before any status is checked, so the
            // module is released even when a shutdown fails. If both fail, the SAVAPI status is
            // thrown and the cloud status is lost.
            var status = NativeMethods.SAVAPI_uninitialize();

            FreeLibrary();

            CheckResult(status);
            CheckResult(apcUninitializeStatus);
        }

        public static void FreeLibrary()
        {
            if (savapiModuleHandle != IntPtr.Zero)
            {
                NativeMethods.FreeLibrary(savapiModuleHandle);
                savapiModuleHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Creates a Scanner Instance
        /// </summary>
        /// <returns>Returns a new Scanner instance</returns>
        public static Scanner CreateScanner()
        {
            // Retries while the Scanner constructor reports NotInitialized: up to 20 attempts, 300
            // ms apart, about 6 seconds in all. Any other SavapiException propagates at once.
            // Running out of attempts returns null instead of throwing, so callers must check for
            // null.
            var count = 20;
            while (count > 0)
            {
                try
                {
                    return new Scanner();
                }
                catch (SavapiException ex)
                {
                    if (ex.Code == Status.NotInitialized)
                    {
                        count--;
                        Thread.Sleep(300);
                        continue;
                    }
                    throw ex;
                }
            }
            return null;
        }

        /// <summary>
        /// apcInitialized is set only by Initialize with cloud enabled; apcInitData is created
        /// lazily by the ApcInitData property or by Initialize.
        /// </summary>
        private static bool apcInitialized;
        private static ApcInitData apcInitData;
        private static SavapiGlobalInitProperties globalInitProperties;

        #region Logger

        private static EventHandler<LoggerEventArgs> onLoggerMessage;
        /// <summary>
        /// The delegate handed to native code is kept in a static field, so the garbage collector
        /// cannot collect it while the engine may still call it.
        /// </summary>
        private static LogCallback logCallback;

        private static void RegisterLoggerCallback()
        {
            // Passes the current LogLevel and a zero user-data pointer; LoggerCallback ignores
            // that pointer.
            var status = NativeMethods.SAVAPI_set_log_callback(logCallback, LogLevel, new IntPtr());
            CheckResult(status);
        }

        /// <summary>
        /// Called by the engine for each entry; it raises OnLoggerMessage with a null sender, since
        /// there is no instance.
        /// </summary>
        private static void LoggerCallback(LoggingLevel loggingLevel, string loggingMessage, IntPtr userData)
        {
            onLoggerMessage.SafeInvoke(null, new LoggerEventArgs(loggingLevel, loggingMessage));
        }

        private static void RemoveLoggerEventHandler(EventHandler<LoggerEventArgs> value)
        {
            // The native callback is not unregistered here, even when the last handler is removed.
            if (onLoggerMessage != null)
            {
                onLoggerMessage -= value;
            }
        }

        private static void AddLoggerEventHandler(EventHandler<LoggerEventArgs> value)
        {
            // Only the first subscription, or the first one after all handlers were removed,
            // registers the native callback; later subscriptions only join the managed delegate.
            if (onLoggerMessage == null)
            {
                logCallback = LoggerCallback;
                RegisterLoggerCallback();
            }

            onLoggerMessage += value;
        }

        #endregion

        #region Helper functions

        /// <summary>
        /// Throws a SavapiException with the right status code, if statusCode is not Status.Success.
        /// </summary>
        /// <param name="status">The status code to check.</param>
        internal static void CheckResult(Status status)
        {
            // Any status other than Success throws, carrying that status in SavapiException.Code.
            if (status != Status.Success)
            {
                throw new SavapiException(status);
            }
        }

        #endregion

        /// <summary>
        /// Call this method on debug to write MalFinder msgs of exceptions to file. (Call before scan)
        /// </summary>
        /// <param name="directory">The Directory that will be written in.</param>
        public static void ExtractMalwareNames(string directory)
        {
            // A native failure throws SavapiException.
            var status = NativeMethods.SAVAPI_extract_malware_names(directory);
            CheckResult(status);
        }

        /// <summary>
        /// Get the full path to the MlwNameDB.db file. Should be called after scan.
        /// </summary>
        /// <returns>Path to the file</returns>
        public static string GetMalwareNamesFile()
        {
            // Borrows a short-lived scanner only to read the option. If CreateScanner returns null
            // after its retries, the result is null; a failed native read gives an empty string.
            using (var scanner = CreateScanner())
            {
                return scanner != null ? scanner.Options.SavapiGetString(Options.SAVAPI_OPTION_MALWARE_NAMES_FILE) : null;
            }
        }
    }
}
