/*
 * Runs the launcher's start-up sequence in Main: an optional delay read from registry arguments, a
 * one-off definition update and service restart after install, then a named mutex that both waits
 * for setup and detects a second instance. A second instance turns its arguments into a command
 * through CommandWatcher and exits. The first instance makes sure the AvSrv service is running,
 * checks for updates, works out registration and trial state, connects the proxy and runs
 * BaseForm. Two ManualResetEvents tie the flow to callbacks: UpdateEvent is set by
 * OnUpdateFinished and ManualEvent by OnOptionsLoaded. Where the service cannot be started or
 * reached, Send posts a report and the program either relaunches itself elevated or exits.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Principal;
using Helper;
using SavapiNET;
using AvSrvEngine;
using Setup;
using System.Net;
using System.Text;
using Bo;
using Global = Helper.Global;
namespace AV {
    static class Program {
        /// <summary>
        /// Holds the elevated copy last started from StartService; the failure path there kills it
        /// if it is set.
        /// </summary>
        static Process _process;
        /// <summary>
        /// Keeps Main's arguments so the elevated relaunches in RestartService and StartService can
        /// pass them on after /minimize.
        /// </summary>
        static string[] _args = null;
        [STAThread]
        static void Main(string[] args) {
            _args = args;

            Logger.OpenLog();
            Logger.AppendLine("", "", false);

            // CheckForStartDelay returns a minute count or -1, so a value of 0 still enters the
            // delay branch but leaves the loop after about one 100 ms sleep.
            int delayStart = CheckForStartDelay();

            if (delayStart > -1) {
                Logger.AppendLine(String.Format("Delaying application start by: {0} minutes", delayStart), "", false);

                Helper.Helper.DeleteDelayFromRegistry();

                var sTime = DateTime.Now;
                // Polls the clock every 100 ms instead of one long Sleep; for a delay of 2 the
                // loop runs until 120 seconds have passed.
                while ((DateTime.Now.Subtract(sTime)).TotalSeconds <= 60 * delayStart) {
                    Thread.Sleep(100);
                }
            }
            else {
                Logger.AppendLine("No start delay", "", false);
            }

			Logger.AppendLine("STARTED WITH ARGUMENTS: " + ((args != null && args.Length > 0) ? string.Join(" ", args) : "EMPTY"), "Program.Main", false);
			Logger.AppendLine(LabelSetup.LabelName + " " + Helper.Helper.ApplicationVersion, "", false);
			bool admin = IsUserAdministrator;
			Logger.AppendLine("Run as administrator: "+admin, "", false);

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// Add the event handler for handling UI thread exceptions to the event
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			// ThreadException covers exceptions on the Windows Forms UI thread, while the
			// AppDomain handler receives the rest; both log and open CrashReporter.
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

			// After installation, definitions are downloaded and the service restarted only when
			// the idx folder under the SDK bin path is missing or holds no files and no folders. A
			// false result from RestartService means it has already tried an elevated relaunch, so
			// Main ends.
			if (args != null && args.Contains("afterinstallrun"))
			{
				var idxPath = Path.Combine(Savapi.SavapiSdkBinPath, "idx");
                if (!Directory.Exists(idxPath) || (Directory.GetFiles(idxPath).Length == 0 && Directory.GetDirectories(idxPath).Length == 0))
                {
                    UpdateDefs();
                    try {
                        if (!RestartService())
                            return;
                    }
                    catch (Exception e) {
                        Logger.AppendLine("Failed to restart service: "+e.Message, "Program.Main", true);
                        Send(false);
                        ShowServiceNotRunning();
                        return;
                    }
                }
			}

			// Tries for up to 10 seconds to delete the lock file, retrying every 100 ms while
			// deletion fails. fileExists records whether it was there before the loop, which
			// decides the wait below.
			var today = DateTime.Now;
			var lockPath = Path.Combine(Helper.Helper.AppData, "lock");
			var fileExists = File.Exists(lockPath);
			while (File.Exists(lockPath) && (DateTime.Now - today).TotalSeconds < 10)
			{
				try
				{
					File.Delete(lockPath);
				}
				catch (Exception)
				{
					Thread.Sleep(100);
				}
			}
			// A lock file means setup was under way, so this waits up to 5 seconds for the mutex
			// named after the label; an abandoned mutex is only logged.
			if (fileExists)
			{
				// Wait for the setup to finish
				using (Mutex mutex = new Mutex(false, LabelSetup.LabelNameNoSpace))
				{
					try
					{
						mutex.WaitOne(5000, true);
					}
					catch (AbandonedMutexException)
					{
						Logger.AppendLine("Mutex abandoned.", "Program.Main()", false);
					}
				}
			}
			// The same mutex name serves as the single-instance check below, and this handle stays
			// open for the whole run of the main form inside the using block.
			using (Mutex mutex = new Mutex(false, LabelSetup.LabelNameNoSpace))
			{
				// Initialize the service
                if (!StartService().GetValueOrDefault())
                {
					Send(false);
					return;
                }

                // UpdateFinished is handled by OnUpdateFinished, which stores the result and sets
                // UpdateEvent; the UpdateEvent waits below depend on this handler being attached
                // first.
                Updater engineUpdater = new Updater();

                // Register Event
                engineUpdater.UpdateFinished += new EventHandler<UpdateFinishedEventArgs>(OnUpdateFinished);

                if (args != null && args.Contains("updatedefsscheduler"))
                {
                    // Returns at once when OnlyOneProcess gives true, that is when at most one
                    // process has the label name, so the scheduled update runs only next to
                    // another instance. That instance is then told through an updatedefsscheduler
                    // command.
                    if (OnlyOneProcess()) 
                    {
                        return;
                    }
                    Logger.AppendLine(String.Format("Scheduler: {0}", args[0]), "", false);
                    engineUpdater.UpdateEngine();
                    UpdateEvent.WaitOne();
                    CommandWatcher.CreateCommand("updatedefsscheduler");
                    return;
                }
				// Check if it's already running
				if (!mutex.WaitOne(0, false) || !OnlyOneProcess()) // a named mutex is seen only in its own process under Mono
				{
					Logger.AppendLine("APPLICATION IS ALREADY RUNNING", "", false);
					if (args != null && args.Contains("scheduler"))
					{
						// A scheduler argument is followed by two more values that become the scan
						// command, e.g. "scheduler A B" yields "scan|A|B".
						for (int i = 0; i < args.Length; ++i)
						{
							if (String.Equals(args[i], "scheduler", StringComparison.InvariantCultureIgnoreCase))
							{
								Logger.AppendLine(String.Format("Scheduler: {0} {1} {2}", args[i], args[i + 1], args[i + 2]), "", false);
								CommandWatcher.CreateCommand(String.Format("scan|{0}|{1}", args[i + 1], args[i + 2]));
								return;
							}
						}
					}
					if (args != null && args.Contains("showregisterscreen")) {
						Logger.AppendLine(String.Format("From popup: {0}", args[0]), "", false);
						CommandWatcher.CreateCommand("fromPopup");
						return;
					}
                    // With no arguments the running instance is sent "show"; otherwise the first
                    // argument is passed on as the command.
                    CommandWatcher.CreateCommand((args.Length == 0) ? "show" : args[0]);
                    return;
				}

				// Writes the current user's Run entry so later logons start the program with
				// /minimize.
				RegisterInStartup(true);

				Logger.AppendLine("RUNON USER: " + WindowsIdentity.GetCurrent().Name, "Program.Program", false);
				Logger.AppendLine("LOGGED USER: " + SystemInformation.UserName, "Program.Program", false);
				Logger.AppendLine("PROCESS USER: " + Environment.UserName, "Program.Program", false);

				Global.MachineId = FingerPrint.MachineId;

				// Any failure while loading the settings or converting
				// CheckForUpdatesOnServiceStart leaves checkForUpdatesOnStart false.
				AvSrvEngine.Settings settings = new AvSrvEngine.Settings( Global.Settings.Path );
				bool checkForUpdatesOnStart = false;
				try {
					settings.Load();
					checkForUpdatesOnStart = Convert.ToBoolean( settings.Get( "CheckForUpdatesOnServiceStart" ) );
				}
				catch {}

				// Mono's WinForms context posts through a control made by the first thread that uses it: this one, not the splash's.
				SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
				// A normal start shows the splash screen on a background thread. A /minimize start
				// without scheduler and with update-on-start set runs a full engine update and
				// blocks until OnUpdateFinished sets UpdateEvent; Reset first makes sure only that
				// completion releases the wait.
				if (!args.Contains("/minimize") && !args.Contains("scheduler")) {
					Thread splashThread = new Thread(SplashScreen.ShowSplashScreen);
		            splashThread.IsBackground = true;
		            splashThread.Start();
				} else if (args.Contains("/minimize")) {
					if (checkForUpdatesOnStart && !args.Contains("scheduler")) {
						UpdateEvent.Reset();
                        engineUpdater.UpdateEngine();
						UpdateEvent.WaitOne();
					}
				}
				// When updates are not run on start, CheckOnly runs instead, for minimized and
				// scheduler starts as well.
				if (!checkForUpdatesOnStart)
					engineUpdater.CheckOnly();

				Backoffice bs = new Backoffice(null, true);
				string backofficeMessage = "";
                // A registered copy records its expiration date. An unregistered one records its
                // first run date, and on a first run it also stores trial data starting now.
                Global.IsRegistered = Registration.CheckIfRegistered(true, out backofficeMessage );
				if (Global.IsRegistered) {
                    Global.ExpirationDate = Registration.ExpirationDate();
				} else {
					Global.FirstRunDate = Helper.Helper.FirstRunDate();
					Logger.AppendLine( String.Format( "FIRST RUN DATE: {0}", Global.FirstRunDate ), "Program.Main", false );
					if (Global.IsFirstRun) {
						Logger.AppendLine("FIRST RUN, ADDING DATA", "Program.Program", false);
						Helper.Helper.AddTrial(DateTime.Now);
					}
				}
				Logger.AppendLine( String.Format( "IS REGISTERED: {0}", Global.IsRegistered ), "Program.Program", false );

				int trialDays = Helper.Helper.TrialDays();
				DateTime lastRun = Helper.Helper.LastRunTime();
					Logger.AppendLine(String.Format("TRIAL DAYS SO FAR: {0}", trialDays), "Program.Program", false);
					Logger.AppendLine(String.Format("LAST RUN: {0}", lastRun), "Program.Program", false);				
				// The trial counts as expired when TrialDays gives -1, when the stored last run
				// lies in the future or when none is stored (MinValue). Only otherwise is expiry
				// judged from the day count and the last run time refreshed, e.g. with
				// TrialWillLastDays 30 it expires once trialDays reaches 30.
				if (trialDays == -1 || DateTime.Now < lastRun || lastRun == DateTime.MinValue)
				{
					Logger.AppendLine(String.Format("TRIAL EXPIRED FIRST CHANCE: {0}", Global.TrialExpired), "Program.Program", false);
					Global.TrialExpired = true;
				}
				else
				{
                    Global.TrialExpired = (Global.TrialWillLastDays <= trialDays);
					Helper.Helper.WriteLastRunTime();
				}

				Logger.AppendLine( String.Format( "TRIAL EXPIRED SECOND CHANCE: {0}", Global.TrialExpired ), "Program.Program", false );
				Logger.AppendLine( "INSTANTIATE BASE", "Program.Program", false );
				// CreateProxy connects to the service and later calls OnOptionsLoaded. On failure
				// the service is restarted once and the connection tried again; a second failure,
				// or a failing restart, sends a report, shows an error and ends.
				if (!Global.CreateProxy( OnOptionsLoaded )) {
					Logger.AppendLine("Failed to connect, restarting service and try again...", "Program.Main", false);
					try {
						if (!RestartService())
							return;
					}
					catch (Exception e) {
						Logger.AppendLine("Failed to restart service: "+e.Message, "Program.Main", true);
						Send(false);
						ShowServiceNotRunning();
						return;
					}
					if (!Global.CreateProxy(OnOptionsLoaded)) {
						Send(false);
						ShowServiceNotRunning();
						return;
					}
				}

                // block everythign until OnOptionsLoaded triggers
                ManualEvent.WaitOne(20000);
				// The wait above lasts at most 20 seconds and start-up goes on after a timeout.
				// ManualEvent serves this single wait only, so it is disposed once the wait ends.
				ManualEvent.Dispose();

				// Options are pushed to the service before the form is built. For an unregistered
				// copy with an expired trial, SetApEnable(false) and ApEnabled = false are applied
				// before the message loop starts.
				Global.Proxy.SetOptions( Global.Settings.Path );
				BaseForm mainForm = new BaseForm( args );
				if (!Global.IsRegistered && Global.TrialExpired) {
					Global.Proxy.SetApEnable( false );
					Global.Settings.ApEnabled = false;
				}
				Application.Run( mainForm );
			}
		}

        /// <summary>
        /// Scans the arguments stored in the registry for the first one containing ds# and returns
        /// the number after # with any .exe removed, e.g. "ds#5.exe" gives 5. No stored arguments,
        /// no match, more than one # or a non-integer all give -1.
        /// </summary>
        private static int CheckForStartDelay() {
            string[] args = Helper.Helper.ReadArgsFromRegistry();
            if (args == null) {
                return -1;
            }

            foreach (string arg in args) {
                if (arg.Contains("ds#")) {
                    string[] splitted = arg.Split('#');
                    if (splitted.Length != 2) {
                        return -1; // invalid arg
                    }
                    string minutes = splitted[1].Replace(".exe", "");
                    int minuteCount;
                    if (!Int32.TryParse(minutes, out minuteCount))
                        return -1; // not an int
                    return minuteCount;
                }
            }

            return -1; // never found
        }

		/// <summary>
		/// Counts processes named after the label. Returns false only when more than one exists; a
		/// single process or an error while listing gives true.
		/// </summary>
		private static bool OnlyOneProcess() {
			try {
				// Under Mono only the own process bears the label name; another copy is named after the runtime (mono-sgen) and its command line names the program.
				// The copy that started this one (BaseForm.Restart after a language change) is ending: it does not count.
				int parent = ParentId();
				Process[] process = Process.GetProcesses().Where(p => p.Id != parent && (p.ProcessName == LabelSetup.LabelNameNoSpace || (p.ProcessName.StartsWith("mono") && RunsProgram(p.Id)))).ToArray();
				Logger.AppendLine(process.Count().ToString(), "Processes number", false);
				if (process.Count() > 1)
					return false;
			} catch (Exception e) {
				Logger.AppendLine(e.Message, "Processes Unknown", true);
				return true;
			}
			return true;
		}

		private static int ParentId() {
			try { return int.Parse(File.ReadAllLines("/proc/self/status").First(l => l.StartsWith("PPid:")).Substring(5).Trim()); }
			catch { return -1; }
		}

		private static bool RunsProgram(int pid) {
			try { return File.ReadAllText("/proc/" + pid + "/cmdline").Contains(LabelSetup.LabelNameNoSpace + ".exe"); }
			catch { return false; }
		}

		/// <summary>
		/// Stops AvSrv if it is not already stopped, starts it and waits with no time limit for
		/// each state, then removes the restart marker. A missing service raises ArgumentException
		/// to the caller. An InvalidOperationException leads to one elevated relaunch: the marker
		/// records that attempt, and finding it already present throws instead. Returns false
		/// whenever a relaunch was attempted.
		/// </summary>
		private static bool RestartService() {
			try {
				var serv = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == "AvSrv");
				if (serv == null)
					throw new ArgumentException("Service is not installed.");
				if (serv.Status != ServiceControllerStatus.Stopped) {
					serv.Stop();
					serv.WaitForStatus(ServiceControllerStatus.Stopped);
				}
				serv.Start();
				serv.WaitForStatus(ServiceControllerStatus.Running);
				File.Delete(RestartPath);
				return true;
			}
			catch (InvalidOperationException e) {
				Logger.AppendLine("Failed to restart service: ", e.Message, false);
				if (File.Exists(RestartPath))
					throw new InvalidOperationException("Program is already restarted");
				string path = String.Format("{0}\\{1}.exe", Path.GetDirectoryName(Application.ExecutablePath), LabelSetup.LabelNameNoSpace);
				try {
					File.WriteAllText(RestartPath, String.Empty);
					Logger.AppendLine("Restarting program as admin...", "", false);

					ProcessStartInfo psi = new ProcessStartInfo(path);
			        psi.Verb = "runas";
					psi.Arguments = "/minimize " + String.Join(" ", _args);
			        Process.Start(psi);
				}
				catch(Exception pex)
				{
					Logger.AppendLine("RestartService(): Failed to create process: " + pex.Message, "", false);
				}
				return false;
			}
		}

		private static void ShowServiceNotRunning() {
			MessageBox.Show("Failed to connect to the service. Please make sure that the service is installed and running.", LabelSetup.LabelName + " " + Helper.Helper.ApplicationVersion + " cannot start", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// ShowDialog is modal, so the post-install path waits for the update window to close
		/// before restarting the service.
		/// </summary>
		private static void UpdateDefs()
		{
			PopUpdate popUpdate = new PopUpdate(true);
			popUpdate.ShowDialog();
		}

		/// <summary>
		/// Returns true once AvSrv is running, false when it is not installed or never reaches
		/// Running, and null after handing over to an elevated copy or failing to start one. It
		/// first waits up to 60 seconds. Then it makes up to 30 passes, starting a stopped service
		/// or awaiting a pending one for up to 180 seconds, each pass then waiting a further 20
		/// seconds and logging the status.
		/// </summary>
		private static bool? StartService() {
			var serv = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == "AvSrv");
			if (serv == null) {
				Logger.AppendLine("AvSrv; not installed", "Program.Program", false);
				Send(false);
				return false;
			}
			int wait = 30;
			TimeSpan timeout = TimeSpan.FromSeconds(60);
			try {
				serv.WaitForStatus(ServiceControllerStatus.Running, timeout);
			}
			catch { }
			string path = Process.GetCurrentProcess().MainModule.FileName;
			while (wait > 0 && serv.Status != ServiceControllerStatus.Running) {
				try {
					if (serv.Status == ServiceControllerStatus.Stopped) {
						TimeSpan startTimeout = TimeSpan.FromSeconds(180);
						serv.Start();
						try {
							serv.WaitForStatus(ServiceControllerStatus.Running, startTimeout);
						}
						catch {}
					}
					else if (serv.Status == ServiceControllerStatus.StartPending) {
						TimeSpan startTimeout = TimeSpan.FromSeconds(180);
						try {
							serv.WaitForStatus(ServiceControllerStatus.Running, startTimeout);
						}
						catch {}
					}
			   	}

				catch (InvalidOperationException e) {
					if (!Helper.Helper.IsAdmin) {
						Logger.AppendLine(String.Format("AvSrv:{0}", e.Message), "Program.InvalidOperationException", false);
						try {
							ProcessStartInfo psi = new ProcessStartInfo(path);
							psi.Verb = "runas";
							psi.Arguments = "/minimize " + String.Join(" ", _args);
							_process = Process.Start(psi);
						}
						catch (Exception ee) {
							Logger.AppendLine(String.Format("PSI:{0}", ee.Message), "Program.InvalidOperationException", false);
							Application.ExitThread();
							if (_process != null)
								_process.Kill();
							return null;
						}
						Application.ExitThread();
						return null;
					}
				}

				catch (System.ComponentModel.Win32Exception e) {
					Logger.AppendLine(String.Format("AvSrv:{0}", e.Message), "Program.Win32Exception", false);
					if (!Helper.Helper.IsAdmin) {
						try {
							ProcessStartInfo psi = new ProcessStartInfo(path);
							psi.Verb = "runas";
							psi.Arguments = "/minimize " + String.Join(" ", _args);
							_process = Process.Start(psi);
						}
						catch (Exception ee) {
							Logger.AppendLine(String.Format("PSI:{0}", ee.Message), "Program.Win32Exception", false);
							Application.ExitThread();
							if (_process != null)
								_process.Kill();
							return null;
						}
						Application.ExitThread();
						return null;
					}
				}
				catch(Exception e)
				{
					Logger.AppendLine(String.Format("AvSrv:{0},{1}", e.Message, e.StackTrace), "Program.Exception", false);
				}
				try
				{
					TimeSpan passTimeout = TimeSpan.FromSeconds(20);
					serv.WaitForStatus(ServiceControllerStatus.Running, passTimeout);
				}
				catch {}
				Logger.AppendLine(String.Format("AvSrv Status:{0},{1}", wait, serv.Status), "Program.StatusFinal", false);
				wait--;
			}
			if (serv.Status == ServiceControllerStatus.Running)
				return true;
			return false;
		}

		/// <summary>
		/// Stores the update result and, unless the update failed with a connection error, saves
		/// the current time as UpdateDate in binary form, ignoring errors while saving. UpdateEvent
		/// is set in every case so a waiting Main always continues.
		/// </summary>
		private static void OnUpdateFinished(object sender, UpdateFinishedEventArgs e) {
			Global.UpdateResult = e.UpdateResult;
			if (e.UpdateResult != UpdateResult.ConnectionError) {
				try {
                    AvSrvEngine.Settings settings = new AvSrvEngine.Settings(Global.Settings.Path);
                    settings.Load();
					settings.Set("UpdateDate", DateTime.Now.ToBinary());
				}
				catch {}
			}
            UpdateEvent.Set();
		}

		/// <summary>
		/// Receives exceptions from any thread, logs them with the full exception text and shows
		/// CrashReporter modally.
		/// </summary>
		static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
			Exception ex = (Exception)e.ExceptionObject;
			Logger.AppendLine("UNHANDLED EXCEPTION: " + ex, "CurrentDomainExceptionHandler", true);

			CrashReporter cr = new CrashReporter(ex);
			cr.ShowDialog();
		}

		static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
			Logger.AppendLine("UNHANDLED EXCEPTION: " + e.Exception, "ThreadException", true);
			CrashReporter cr = new CrashReporter(e.Exception);
			cr.ShowDialog();
		}

        /// <summary>
        /// With true, writes the quoted executable path plus /minimize under LabelNameNoSpace in
        /// the current user's Run key (created when absent); false deletes that value. Any error is
        /// shown in a message box.
        /// </summary>
        private static void RegisterInStartup(bool isChecked) {
            try {
                RegistryKey registryKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                if (isChecked) {
                    registryKey.SetValue(LabelSetup.LabelNameNoSpace, String.Format("\"{0}\" {1}", Application.ExecutablePath, "/minimize"));
                }
                else {
                    registryKey.DeleteValue(LabelSetup.LabelNameNoSpace, false);
                }
                registryKey.Close();
            }
            catch (Exception ex) {
                MessageBox.Show(ex.ToString());
            }
        }

		/// <summary>
		/// Marker written before an elevated relaunch in RestartService; its presence on a later
		/// failure stops a second relaunch.
		/// </summary>
		private static readonly string RestartPath = Path.Combine(Helper.Helper.AppData, "service_restart");
		/// <summary>
		/// ManualEvent is set by OnOptionsLoaded once the proxy has loaded options, and UpdateEvent
		/// by OnUpdateFinished; both start unsignalled.
		/// </summary>
		static ManualResetEvent ManualEvent = new ManualResetEvent(false);
		static ManualResetEvent UpdateEvent = new ManualResetEvent(false);

		private static void OnOptionsLoaded() {
			try {
				ManualEvent.Set();
			}
			catch (ObjectDisposedException) { }
		}

		/// <summary>
		/// Checks the current Windows identity for the built-in Administrators role; any exception
		/// counts as not admin.
		/// </summary>
		public static bool IsUserAdministrator {
			get {
				bool isAdmin;
				try {
					WindowsIdentity user = WindowsIdentity.GetCurrent();
					WindowsPrincipal principal = new WindowsPrincipal(user);
					isAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
				}
				catch (UnauthorizedAccessException) {
					isAdmin = false;
				}
				catch (Exception) {
					isAdmin = false;
				}
				return isAdmin;
			}
		}

		/// <summary>
		/// Posts the form-encoded text from Report to the bug report link with a 10 second timeout
		/// and reads the response to its end. On any failure it retries once with second set to
		/// true, so the retry cannot recurse further; each failure is logged after its retry.
		/// </summary>
		public static void Send(bool second) {
			string report = Report();
			WebRequest request = WebRequest.Create( LabelSetup.BugReportLink );
			byte[] byteArray = Encoding.UTF8.GetBytes( report );
			request.Method = "POST";
			request.Timeout = 10000;
			request.ContentType = "application/x-www-form-urlencoded";
			request.ContentLength = byteArray.Length;
			try {
				using (Stream dataStream = request.GetRequestStream()) {
					dataStream.Write( byteArray, 0, byteArray.Length );
				}
				using (WebResponse response = request.GetResponse()) {
					using (Stream stream = response.GetResponseStream()) {
						using (StreamReader sr = new StreamReader( stream )) {
							sr.ReadToEnd();
						}
					}
				}
			}
			catch ( Exception ex ) {
				if ( !second )
					Send( true );
				Logger.AppendLine( ex.Message, "SendFromProgram.cs", true );
			}
		}

		/// <summary>
		/// Builds the report body. A missing registration key or hash becomes "unknown", the
		/// generated hash is computed from the key and MAC address, and the body also carries
		/// system details, the last 200 log lines, a 1 or 0 for whether the settings file exists
		/// and the full log text. Only some fields pass through MySqlEscape.
		/// </summary>
		private static string Report() {
			object reg = Registration.RegisteredKey;
			if ( reg == null )
				reg = "unknown";
			object regHash = Registration.RegisteredHash;
			if ( regHash == null )
				regHash = "unknown";
			string mac = Helper.Helper.GetMacAddress();
			byte[] bytes = Registration.CreateHash(reg.ToString(), mac);
			string hash = Registration.ByteArrToString(bytes);

			string postData = String.Format(
					"{0}=1&key={1}&reghash={2}&genhash={3}&mac={4}&language={5}&encoding={6}&labelid={7}&osver={8}&sixfour={9}&appver={10}&reason={11}&machineid={12}&registered={13}&log={14}",
					"bugreport", // 0
                    reg, // 1
                    Helper.Helper.MySqlEscape( regHash.ToString() ), // 2
                    hash == "24121719145182112214247227371141711511624221218561452619335158" ? "" : hash, // 3
                    mac, // 4
                    Helper.Helper.MyCultureInfo(), // 5
                    Helper.Helper.MySqlEscape( System.Text.Encoding.Default.EncodingName ), // 6
                    1035, // 7
                    Environment.OSVersion.Version, // 8
                    BoolToString( Helper.Helper.Is64BitOS ), // 9
                    Helper.Helper.ApplicationVersionStr, // 10
                    WebUtility.UrlEncode( "ServiceLog:" + Logger.GetLastLogLines( 200 ) + "AvSvcSettings:" + SettingsExists() ), // 11
                    Helper.Helper.MySqlEscape( FingerPrint.MachineId ), // 12
                    BoolToString( Global.IsRegistered ), // 13
                    WebUtility.UrlEncode( Logger.LogText ) // 14
            );
			return postData;
		}
		private static string BoolToString(bool isTrue) {
			return (isTrue) ? "1" : "0";
		}
		/// <summary>
		/// Path of the options file (Options.xml), used here only to report whether that file exists.
		/// </summary>
		private static string LocationSettings
		{
			get { return Global.Settings.Path; }
		}
		private static string SettingsExists()
		{
			return (File.Exists(LocationSettings)) ? "1" : "0";
		}
	}
}
