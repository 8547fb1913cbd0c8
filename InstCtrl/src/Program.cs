/*
 * Dispatches a single command-line verb in args[0] to one installer chore and then exits. The
 * stats verbs build a form-encoded body and POST it to LabelSetup.BackofficeLink. The page verbs
 * save or read the install query string through Helper, send an optional GET postback, then open a
 * link taken from Backoffice. The updatedefs verb blocks the main thread until the Updater's
 * finished event sets ShouldCloseUpdate, logging progress to update.log meanwhile. Diagnostics go
 * to net.log under %AppData%\AvSetup through WriteLog, which swallows its own errors, and any
 * exception escaping a verb is caught once in Main and logged there.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using Bo;
using Helper;
using SavapiNET;
using Setup;

namespace InstCtrl
{
    static class Program
    {
        /// <summary>
        /// Shared log for every WriteLog call; it is opened in append mode each time, so entries
        /// build up across runs and verbs.
        /// </summary>
        static string _logpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"AvSetup\net.log");
        /// <summary>
        /// Progress lines from updatedefs; DeleteUpdateLogs clears it at the start of each update
        /// run, and each progress event appends to it.
        /// </summary>
        static string _updatepath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"AvSetup\update.log");
        /// <summary>
        /// Marker written when an update ends, holding the numeric result on the first line and the
        /// result text on the second; it is deleted before each new run, so its presence means this
        /// run finished.
        /// </summary>
        static string _updatedonepath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"AvSetup\updatedone");
        /// <summary>
        /// Empty marker file created by the sbamdone verb; only its existence carries meaning.
        /// </summary>
        static string _sbamdonepath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"AvSetup\sbamdone");
        static string _stoppath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"AvSetup\stop");
        /// <summary>
        /// Base URLs for the GET postback; SendPostback sends nothing while the matching one is
        /// null.
        /// </summary>
        static string PostbackUrlInstall = null;
        static string PostbackUrlUninstall = null;

        /// <summary>
        /// Main polls this every 50 ms during updatedefs and Up_UpdateFinished sets it; it is the
        /// only thing that ends that wait.
        /// </summary>
        static bool ShouldCloseUpdate = false;

        /// <summary>
        /// Handle of the elevated installutil process started by RemoveService.
        /// </summary>
        static Process _process;
              
        /// <summary>
        /// Single-threaded apartment for the Windows Forms pieces used here, such as NotifyIcon and
        /// InputLanguage.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // With no verb the helper exits silently, without touching net.log.
                if (args == null || args.Length == 0)
                    return;

                // Only args[0] is read; the branches are not chained with else, but since the
                // verbs all differ, at most one runs per call.
                if (args[0] == "startstopstats")
                {
                    WriteLog("START/STOP INSTALL:", null);
                    SendStartStop();
                }

                if (args[0] == "mastertask")
                    ScheduledTasks.MasterTask();
                if (args[0] == "modifytask")
                    ScheduledTasks.ExecuteMasterTaskAction();
                if (args[0] == "popuptask")
                    ScheduledTasks.CreatePopupTask(DateTime.MinValue, null);
                if (args[0] == "removealltasks")
                {
                    // Scheduled tasks go first, then registry values, then product folders; a
                    // throw at any step skips the rest and lands in the outer catch.
                    ScheduledTasks.RemoveAllTasks();

                    // Remove Registry
                    Helper.Helper.DeleteRegistryValues();
                    // Remove Product Folders
                    Helper.Helper.DeleteFolders();
                }
                if (args[0] == "defaultschedule")
                {
                    // Existing tasks are loaded first so FindNextId can pick an ID that is not
                    // already taken.
                    List<ScanTask> tasks = ScheduledTasks.LoadScanTasksAndPerformCleanup();
                    ScanTask task = new ScanTask(true)
                    {
                        ScheduleID = ScheduledTasks.FindNextId(tasks),
                        StartDt = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day, 6, 27, 0),
                        Enabled = true,
                        Sunday = false,
                        Monday = true,
                        Tuesday = true,
                        Wednesday = false,
                        Thursday = false,
                        Friday = false,
                        Saturday = true
                    };
                    ScheduledTasks.SaveScanTask(task);
                    // The auto-update schedule is created only after the scan task is saved; a
                    // throw in SaveScanTask skips it.
                    ScheduledTasks.CreateAutoUpdateSchedule();
                }

                if (args[0] == "installstats" || args[0] == "uninstallstats")
                {
                    WriteLog("STATS:", args[0]);
                    // installstats becomes isinstall=1 in the posted body and uninstallstats
                    // becomes 0.
                    int install = args[0] == "installstats" ? 1 : 0;
                    Send(install);
                }

                if (args[0] == "sbamdone")
                {
                    WriteLog("Writing sbamdone", null);
                    // StreamWriter creates or truncates the marker; it throws if the AvSetup
                    // folder is missing, and the outer catch logs that.
                    using (var writer = new StreamWriter(_sbamdonepath))
                    {
                        writer.Write("");
                    }
                }

                if (args[0] == "uninstallpage")
                {
                    // Errors are logged with message and stack trace here and do not reach Main.
                    try
                    {
                        WriteLog("Uninstall page", null);
                        OpenUrl(false);
                    }
                    catch (Exception ex)
                    {
                        WriteLog(ex.Message, ex.StackTrace);
                    }
                }

                if (args[0] == "installpage")
                {
                    try
                    {
                        WriteLog("Install page", null);
                        OpenUrl(true);
                    }
                    catch (Exception ex)
                    {
                        WriteLog(ex.Message, ex.StackTrace);
                    }
                }

                if (args[0] == "updatedefs")
                {                    
                    // Both old files go first, because WriteUpdateLog appends and a leftover
                    // updatedone would look as if this run had already finished.
                    DeleteUpdateLogs();

                    WriteUpdateLog("start", null);

                    Updater updater = new Updater();
                    // Handlers are attached before UpdateEngineCustomAction is called, so any
                    // event it raises reaches them.
                    updater.OnUpdateProgress += new Updater.UpdateProgress(Up_OnUpdateProgress);
                    updater.UpdateFinished += new EventHandler<UpdateFinishedEventArgs>(Up_UpdateFinished);
                    updater.UpdateEngineCustomAction();

                    // Busy-wait in 50 ms steps; the finished handler is the only exit, so if it
                    // never fires the process keeps running.
                    while (!ShouldCloseUpdate)
                        Thread.Sleep(50);
                }

                if (args[0] == "startservice")
                    StartService();

                if (args[0] == "notify")
                {
                    // ShowNotify shows the balloon until it closes, then disposes the icon; Main returns right
                    // after.
                    var balloon = new NotifyBaloon();
                    balloon.ShowNotify();
                }

                if (args[0] == "removeservice")
                    RemoveService();

            }
            catch (Exception ex)
            {
                WriteLog(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens the install or uninstall landing page with the saved query string appended. The
        /// install path parses registry arguments and saves their vars and the cancel-uninstall
        /// flag for later, while the uninstall path consumes that flag. Both paths send the
        /// postback before deciding whether to open a page.
        /// </summary>
        private static void OpenUrl(bool isInstall)
        {           
            bool uninstallCancelInstall = false;
            CommandArguments cmd = null;

            if (isInstall)
            {
                var parameters = Helper.Helper.ReadArgsFromRegistry();
                cmd = new CommandArguments(parameters);
                // The null check runs after the constructor, so CommandArguments must accept null;
                // on failure the bare default link opens without vars and without a postback.
                if (parameters == null || !cmd.ParseArguments())
                {
                    // Invalid arguments, goto default link
                    Console.WriteLine("Invalid arguments");
                    string invalidlink = GetLink(isInstall);
                    if (String.IsNullOrEmpty(invalidlink))
                        return;

                    Helper.Helper.GotoWeb(String.Format("{0}", invalidlink));

                    return;
                }

                // SendPostback and the later uninstall page read these saved vars back.
                Helper.Helper.SaveVarsToFile(cmd);

                if (cmd.CancelUninstallPage)
                    Helper.Helper.SaveCancelUninstallPage();
            }
            else
            {
                // Check if install had Cancel uninstall page request                
                if (Helper.Helper.ReadCancelUninstallPage())
                {
                    uninstallCancelInstall = true;
                    // The flag is deleted once read, so it suppresses only one uninstall page.
                    Helper.Helper.DeleteCancelUninstallPage();
                }
            }

            // The postback is sent even when the page is then cancelled.
            SendPostback(isInstall);

            // On the install path cmd is non-null here, because the invalid-argument branch has
            // already returned.
            if (isInstall && cmd.CancelInstallPage)
                return;

            if (!isInstall && uninstallCancelInstall)
                return;

            string link = GetLink(isInstall);
            // An empty link from Backoffice means no page opens and, for install, no delay is
            // scheduled.
            if (String.IsNullOrEmpty(link))
                return;

            if (isInstall)
            {
                // A link L with Vars V opens L followed directly by V with no separator added;
                // null Vars append nothing.
                if (cmd.DelayPage)
                    Helper.Helper.OpenPageWithDelay(
                        String.Format("{0}{1}", link, cmd.Vars != null ? cmd.Vars : ""),
                        cmd.DelayPageMinutes);
                else
                    Helper.Helper.GotoWeb(
                        String.Format("{0}{1}", link, cmd.Vars != null ? cmd.Vars : ""));
            }
            else
            {
                // The uninstall page reuses the vars saved at install time; if none were saved,
                // the bare link opens.
                var vars = Helper.Helper.ReadVarsFromFile();
                Helper.Helper.GotoWeb(
                    String.Format("{0}{1}", link, vars != null ? vars : ""));
            }
        }

        private static string GetLink(bool isInstall)
        {
            // A fresh Backoffice is built on each call, and the chosen link is logged even when it
            // is empty.
            var backoffice = new Backoffice(null, false);

            string link = isInstall ? backoffice.InstallLink : backoffice.UninstallLink;
            WriteLog("Found: " + link, null);

            return link;
        }

        private static void SendPostback(bool isInstall)
        {
            // Fire-and-forget GET to the postback URL plus the saved vars; any failure is
            // swallowed so page opening continues.
            try
            {
                var vars = Helper.Helper.ReadVarsFromFile();
                // With no saved vars there is nothing to report, so nothing is sent.
                if (vars == null)
                    return;

                string postbackUrl;
                if (isInstall)
                {
                    if (PostbackUrlInstall == null)
                        return;
                    postbackUrl = String.Format("{0}{1}", PostbackUrlInstall, vars);
                }
                else
                {
                    if (PostbackUrlUninstall == null)
                        return;
                    postbackUrl = String.Format("{0}{1}", PostbackUrlUninstall, vars);
                }

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(postbackUrl);
                req.Method = "GET";

                HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
                StreamReader sr = new StreamReader(resp.GetResponseStream());
                // The body is read and discarded; only the request itself matters.
                string res = sr.ReadToEnd();

            }
            catch (Exception)
            {
            }
        }

        private static void RemoveService()
        {
            // Lookup is by exact service name; if the service is absent, this logs and returns
            // without starting any process.
            var service = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == "AvSrv");
            if (service == null)
            {
                WriteLog("RemoveService", "AvSrv was already removed");
                return;
            }

            // installutil.exe is taken from the directory of the running CLR, so it matches the
            // framework the helper runs on.
            var runtimeDir = RuntimeEnvironment.GetRuntimeDirectory();

            try
            {
                _process = Process.Start(new ProcessStartInfo
                {
                    Verb = "runas",
                    Arguments = "-u \"" + GetAssemblyPath() + "\"",
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true,
                    FileName = Path.Combine(runtimeDir, "installutil.exe")
                });
                // Process.Start returns null when no new process was started.
                if (_process == null)
                    return;

                // Waits at most 10 seconds; after that the handle is closed even if installutil is
                // still running.
                _process.WaitForExit(10000);
                WriteLog("RemoveService", _process.HasExited ? "installutil exit code " + _process.ExitCode : "installutil still running");
                _process.Close();
                

            }
            catch{ }
        }

        private static string GetAssemblyPath()
        {
            // Returns the full path of ServiceInstaller.exe beside this executable, or null when
            // the folder is unknown or the file is absent.
            string assemblyFolder = GetAssemblyFolder();
            if (assemblyFolder == null)
                return null;

            var serviceInstaller = Path.Combine(assemblyFolder, String.Format(@"ServiceInstaller.exe"));
            if (File.Exists(serviceInstaller))
                return serviceInstaller;

            return null;
        }

        private static string GetAssemblyFolder()
        {
            // Location is the loaded file's path; a null or empty directory from GetDirectoryName
            // is mapped to null here.
            string codeBase = Assembly.GetExecutingAssembly().Location;
            string path = Path.GetDirectoryName(codeBase);
            
            if (!String.IsNullOrEmpty(path))
                return path;

            return null;
        }

        private static void DeleteUpdateLogs()
        {            
            // Each delete is guarded on its own, so a locked update.log does not stop updatedone
            // from being removed.
            if (File.Exists(_updatepath))
            {
                try
                {
                    File.Delete(_updatepath);
                }
                catch { }
            }
            if (File.Exists(_updatedonepath))
            {
                try
                {
                    File.Delete(_updatedonepath);
                }
                catch { }
            }
        }

        static void Up_UpdateFinished(object sender, UpdateFinishedEventArgs e)
        {
            // Records today as the last update date, writes the result marker, then releases
            // Main's wait.
            Helper.Global.Settings.UpdateDate = DateTime.Today.Date;
            using (var writer = new StreamWriter(_updatedonepath))
            {
                // The numeric result goes on the first line and the text on the second, with no
                // trailing newline.
                writer.WriteLine(e.UpdateResultAsInt);
                writer.Write(e.UpdateResult);
            }
            ShouldCloseUpdate = true;
        }

        static void Up_OnUpdateProgress(SavapiUpdateProgress progress)
        {
            const string separator = "*";
            // {0} is the separator and {1} to {8} are the fields, so PercentDone 40, file 3 of 10
            // named f, 75 percent of that file, speed 120 KB/s and remaining time r give
            // 40*3*10*f*75*120*KB/s*r.
            WriteUpdateLog(String.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}{0}{8}",
                separator, progress.PercentDone, progress.FilenumberCurrent, progress.FilenumberOutOf, 
                progress.Filename, progress.PercentCurrentFile, progress.Speed, progress.SpeedUnit, 
                progress.RemainingTime), null);
        }

        static void Send(int install)
        {
            // POSTs one install or uninstall statistic (MAC address, culture tag, input language
            // name, app version and machine ID), form-encoded in UTF-8.
            try
            {
                string isOLang = Thread.CurrentThread.CurrentCulture.IetfLanguageTag;
                string langStr = Helper.Helper.MySqlEscape(InputLanguage.CurrentInputLanguage.Culture.NativeName);
                String mac = Helper.Helper.GetMacAddress();
                String appVer = Helper.Helper.ApplicationVersionStr;

                String machineId = Helper.Helper.MySqlEscape(FingerPrint.MachineId);
                int? mark = Helper.Helper.GetMark();

                // The placeholders are out of order: {4} is the fixed labelid 1035 and {0} is the
                // MAC, so the body begins avr=1&labelid=1035&installstats=1&mac=...
                string data = String.Format("avr=1&" +
                                                   "labelid={4}&" + 
                                                   "installstats=1&" + 
                                                   "mac={0}&" + 
                                                   "isolang={1}&" + 
                                                   "isinstall={2}&" +
                                                   "langstr={3}&" +
                                                   "appver={5}&" + 
                                                   "machineid={6}",
                                                    mac,
                                                    isOLang,
                                                    install,
                                                    langStr,
                                                    1035,
                                                    appVer,
                                                    machineId);

                // mark is appended only when GetMark returns a value; for example, 7 adds &mark=7.
                if (mark != null)
                    data = String.Format("{0}&mark={1}", data, mark);

                WebRequest request = WebRequest.Create(LabelSetup.BackofficeLink);

                // Create POST data and convert it to a byte array.
                byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(data);

                // Set the ContentType property of the WebRequest.
                request.Method = "POST";                              
                request.ContentType = "application/x-www-form-urlencoded";
                // ContentLength must equal the byte count, not the string length, because UTF-8
                // can use several bytes per character.
                request.ContentLength = byteArray.Length;
                
                // Network errors are logged here with the install flag as the second line; the
                // outer catch covers failures while the values are gathered.
                try
                {                
                    // Write the data to the request stream.
                    Stream stream = request.GetRequestStream();
                    stream.Write(byteArray, 0, byteArray.Length);

                    // Get the response.
                    using (WebResponse response = request.GetResponse())
                    {
                        // Get the stream containing content returned by the server.
                        stream = response.GetResponseStream();
                        if (stream == null)
                            return;
                        // Open the stream using a StreamReader for easy access.
                        using (var reader = new StreamReader(stream))
                        {
                            // Read the content.
                            string responseFromServer = reader.ReadToEnd();
                            // Clean up the streams.
                            stream.Close();

                            // The server reply is only echoed to the console; nothing checks its
                            // content.
                            Console.WriteLine(responseFromServer);
                        }
                    }
                    
                }
                catch (Exception ex)
                {
                    WriteLog(ex.Message, install.ToString());
                }
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message, install.ToString());
            }
        }

        static void SendStartStop()
        {
            // POSTs the install start time, read from startinstall.txt, together with the current
            // time as the stop time, both in UTC.
            try
            {
                // Read start install time
                string startInstallStr = "";
                try
                {
                    WriteLog("READING START INSTALL TIME", null);
                    // The path is relative, so the file is looked up in the current working
                    // directory; any read error is logged and startInstallStr stays empty.
                    using (TextReader reader = new StreamReader("startinstall.txt"))
                        startInstallStr = reader.ReadToEnd();
                    WriteLog("START TIME STR: ", startInstallStr);
                }
                catch (Exception ex)
                {
                    WriteLog(ex.Message, null);
                }

                DateTime startInstall = DateTime.MinValue;
                // A failed parse leaves startInstall at DateTime.MinValue, which is sent as an empty
                // start value.
                DateTime.TryParse(startInstallStr, out startInstall);

                string mac = Helper.Helper.GetMacAddress();
                string appVer = Helper.Helper.ApplicationVersionStr;
                string machineId = Helper.Helper.MySqlEscape(FingerPrint.MachineId);



                // Local times are converted to UTC; for example, a start of 10:00 local at UTC+2
                // is sent as 08:00:00 in yyyy-MM-dd HH:mm:ss form.
                string data = String.Format("startstop=1&start={0}&stop={1}&mac={2}&appver={3}&machineid={4}&labelid={5}",
                                            startInstall == DateTime.MinValue ? "" : startInstall.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss"),
                                            DateTime.Now.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss"),
                                            mac,
                                            appVer,
                                            machineId,
                                            1035);

                // Create a request using a URL that can receive a post. 
                WebRequest request = WebRequest.Create(LabelSetup.BackofficeLink);

                // Create POST data and convert it to a byte array.
                byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(data);

                // Set the ContentType property of the WebRequest.
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = byteArray.Length;

                try
                {
                    // Write the data to the request stream.
                    Stream stream = request.GetRequestStream();
                    stream.Write(byteArray, 0, byteArray.Length);

                    // Get the response.
                    using (WebResponse response = request.GetResponse())
                    {
                        // Get the stream containing content returned by the server.
                        stream = response.GetResponseStream();
                        if (stream == null)
                            return;
                        // Open the stream using a StreamReader for easy access.
                        using (var reader = new StreamReader(stream))
                        {
                            // Read the content.
                            string responseFromServer = reader.ReadToEnd();
                            // Clean up the streams.
                            stream.Close();

                            Console.WriteLine(responseFromServer);
                        }
                    }
                    
                }
                catch (Exception ex)
                {
                    WriteLog(ex.Message, null);
                }            
                
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message, null);
            }
        }

       

        static void WriteLog(string text, string detail)
        {
            // Appends the short local time and text, then detail on its own line when it is not
            // empty; every error is swallowed, so logging cannot break a verb, and nothing is
            // written if AvSetup does not exist.
            try
            {
                using (StreamWriter w = new StreamWriter(_logpath, true))
                {
                    w.Write(DateTime.Now.ToShortTimeString() + " ");
                    w.WriteLine(text);
                    if (!String.IsNullOrEmpty(detail))
                        w.WriteLine(detail);
                }                
            }
            catch
            {
            }
        }

        static void WriteUpdateLog(string progress, string message)
        {
            try
            {
                // Appends progress, then a space and the message with a newline when a message is
                // given, then one more newline; ("start", null) writes start and one line break,
                // while a message leaves a blank line after it.
                using (StreamWriter w = new StreamWriter(_updatepath, true))
                {
                    w.Write(progress);
                    if (!String.IsNullOrEmpty(message))
                        w.WriteLine(" {0}", message);

                    w.Write(Environment.NewLine);
                    
                }
            }
            catch
            {
            }
        }

        static void StartService()
        {
            // Starts AvSrv when it exists and is not running, using up to three rounds of
            // start-and-wait and logging the status after each round.
            var service = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == "AvSrv");
            if (service == null)
            {
                WriteLog("AvSrv", "not installed");
                return;
            }

            if (service.Status != ServiceControllerStatus.Running)
            {
                int iterations = 3;
                // Each round rechecks Status; if the service is pending rather than Stopped, Start
                // is skipped and the round only waits.
                while (iterations > 0 && service.Status != ServiceControllerStatus.Running)
                {
                    var wait = TimeSpan.FromSeconds(60.0);

                    if (service.Status == ServiceControllerStatus.Stopped)
                    {
                        try
                        {
                            service.Start();
                            service.WaitForStatus(ServiceControllerStatus.Running, wait);
                        }
                        catch (Exception ex)
                        {
                            // Start errors are logged, and the round then continues to the second
                            // wait.
                            WriteLog(ex.Message, ex.StackTrace);
                        }
                    }

                    // WaitForStatus throws System.ServiceProcess.TimeoutException after 60 seconds
                    // without reaching Running; that exception leaves the loop and Main's catch
                    // logs it.
                    service.WaitForStatus(ServiceControllerStatus.Running, wait);

                    WriteLog(String.Format("Status{0}", iterations), service.Status.ToString());
                    iterations--;
                }

                // Reached only when all three rounds ran; the service may still have reached
                // Running in the last round.
                if (iterations == 0)
                {
                    WriteLog("AvSrv", "installed");
                    WriteLog("Status", service.Status.ToString());
                }
            }
        }
    }
}
