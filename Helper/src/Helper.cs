/*
 * Shared helpers of the window program, InstCtrl and Bo: the product's folders and files, version and
 * system facts, the installer's saved arguments and page flags, the chosen language, and the trial
 * bookkeeping. Per-user values live under HKCU\Software\<LabelNameNoSpace>; the trial's first and last
 * run are kept in two files outside every product folder (the user's config and data folders), so a
 * new install folder, an uninstall or a setting doesn't reset them. Their earliest first run and latest
 * last run count, so removing one file or moving its first run later changes nothing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace Helper
{
    public static class Helper
    {
        static string SubKey { get { return @"Software\" + Setup.LabelSetup.LabelNameNoSpace; } }
        static string RegKey { get { return @"HKEY_CURRENT_USER\" + SubKey; } }

        /// <summary>
        /// Changes the product's key (or another key under HKCU), created when missing, and writes it
        /// out at once, so a process started next sees the change.
        /// </summary>
        static void ChangeKey(Action<RegistryKey> change, string subKey = null)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(subKey ?? SubKey))
            {
                change(key);
                key.Flush();
            }
        }

        #region folders and files

        /// <summary>
        /// The user's product folder (Options.xml, logs, caches, lists); created when missing.
        /// </summary>
        public static string AppData
        {
            get { return Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Setup.LabelSetup.LabelName)).FullName; }
        }

        /// <summary>
        /// The service's data folder (quarantine, history, service logs), the same one the service uses.
        /// </summary>
        public static string ProgramDataFolder
        {
            get { return AvSrvEngine.SavapiHelper.ProgramDataFolder; }
        }

        /// <summary>
        /// Folder list of the custom scan; a scheduled custom scan appends its Guid to the prefix.
        /// </summary>
        public static string ScanFolderListFile { get { return Path.Combine(AppData, "ScanFolders.txt"); } }
        public static string ScanFolderListFileSchedulerPrefix { get { return Path.Combine(AppData, "ScanFolders_"); } }
        public static string MasterTaskFilePath { get { return Path.Combine(AppData, "MasterTask.xml"); } }
        public static string LogonTaskDelayFilePath { get { return Path.Combine(AppData, "LogonTaskDelay.txt"); } }
        static string VarsFile { get { return Path.Combine(AppData, "vars.txt"); } }

        public static void DeleteFile(string path)
        {
            try { File.Delete(path); }
            catch (Exception exc) { Logger.AppendLine(exc.Message, "DeleteFile", true); }
        }

        /// <summary>
        /// Uninstall: removes the user's product folder and the service's data folder. The trial files
        /// are outside both and stay.
        /// </summary>
        public static void DeleteFolders()
        {
            foreach (var folder in new[] { AppData, ProgramDataFolder })
                try { Directory.Delete(folder, true); }
                catch (Exception exc) { Logger.AppendLine(exc.Message, "DeleteFolders", true); }
        }

        /// <summary>
        /// Uninstall: removes the product's registry values and its start-up entry.
        /// </summary>
        public static void DeleteRegistryValues()
        {
            ChangeKey(key => { foreach (var name in key.GetValueNames()) key.DeleteValue(name); });
            ChangeKey(run => run.DeleteValue(Setup.LabelSetup.LabelNameNoSpace, false), @"Software\Microsoft\Windows\CurrentVersion\Run");
        }

        #endregion

        #region version and system

        public static Version ApplicationVersion
        {
            get { return (Assembly.GetEntryAssembly() ?? typeof(Helper).Assembly).GetName().Version; }
        }

        public static string ApplicationVersionStr { get { return ApplicationVersion.ToString(3); } }
        public static Version OsVersion { get { return Environment.OSVersion.Version; } }
        public static bool Is64BitOS { get { return Environment.Is64BitOperatingSystem; } }

        /// <summary>
        /// Windows Vista or later, or any non-Windows system (whose version numbers are the kernel's).
        /// </summary>
        public static bool VistaAndAbove
        {
            get { return Environment.OSVersion.Platform == PlatformID.Unix || OsVersion.Major >= 6; }
        }

        public static bool IsAdmin
        {
            get { return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator); }
        }

        /// <summary>
        /// Address of the first working network card that isn't the loopback, as hex digits; empty if none.
        /// </summary>
        public static string GetMacAddress()
        {
            var nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            return nic == null ? string.Empty : nic.GetPhysicalAddress().ToString();
        }

        /// <summary>
        /// Escapes text for a quoted SQL string value the way MySQL does (backslash before \ ' " and
        /// control characters); null stays null.
        /// </summary>
        public static string MySqlEscape(string text)
        {
            if (text == null) return null;
            var sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                switch (c)
                {
                    case '\0': sb.Append(@"\0"); break;
                    case '\n': sb.Append(@"\n"); break;
                    case '\r': sb.Append(@"\r"); break;
                    case '\x1a': sb.Append(@"\Z"); break;
                    case '\\': case '\'': case '"': sb.Append('\\').Append(c); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The label's tracking mark (the one the engine sends as Savapi.Mark), null when there is none.
        /// </summary>
        public static int? GetMark()
        {
            return Setup.LabelSetup.GetCustom1Key();
        }

        /// <summary>
        /// Typed extension without its dot: 1 to 10 letters or digits.
        /// </summary>
        public static bool IsFileExtensionValid(string extension)
        {
            return !string.IsNullOrEmpty(extension) && extension.Length <= 10 && extension.All(char.IsLetterOrDigit);
        }

        /// <summary>
        /// Windows leaves icons of ended programs in the tray until the mouse passes over them; other
        /// systems' trays drop them themselves, so there is nothing to do here.
        /// </summary>
        public static void RefreshTrayArea()
        {
        }

        #endregion

        #region language

        static readonly string[] Languages = { "en", "de", "es", "fr", "nl", "pt", "ru", "ja", "da" };

        /// <summary>
        /// The saved language code, else the system's language when the program has it, else "en".
        /// </summary>
        public static string MyCultureInfo()
        {
            var saved = Registry.GetValue(RegKey, "Lang", null) as string;
            if (!string.IsNullOrEmpty(saved)) return saved;
            var system = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            return Languages.Contains(system) ? system : "en";
        }

        public static void SaveLang(string code)
        {
            ChangeKey(key => key.SetValue("Lang", code));
        }

        #endregion

        #region installer arguments and pages

        /// <summary>
        /// The installer's arguments (value Args: several strings, or one string split on spaces);
        /// null when none were saved.
        /// </summary>
        public static string[] ReadArgsFromRegistry()
        {
            var value = Registry.GetValue(RegKey, "Args", null);
            var text = value as string;
            return value as string[] ?? (text == null ? null : text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Drops the start delay (ds#N) from the saved arguments, so it delays one start only.
        /// </summary>
        public static void DeleteDelayFromRegistry()
        {
            var args = ReadArgsFromRegistry();
            if (args != null)
                ChangeKey(key => key.SetValue("Args", args.Where(a => !a.Contains("ds#")).ToArray(), RegistryValueKind.MultiString));
        }

        public static void SaveVarsToFile(CommandArguments cmd)
        {
            File.WriteAllText(VarsFile, cmd.Vars ?? string.Empty);
        }

        /// <summary>
        /// The vars saved at install time; null when none were saved.
        /// </summary>
        public static string ReadVarsFromFile()
        {
            return File.Exists(VarsFile) ? File.ReadAllText(VarsFile) : null;
        }

        public static void SaveCancelUninstallPage()
        {
            ChangeKey(key => key.SetValue("CancelUninstallPage", 1));
        }

        public static bool ReadCancelUninstallPage()
        {
            return Registry.GetValue(RegKey, "CancelUninstallPage", null) != null;
        }

        public static void DeleteCancelUninstallPage()
        {
            ChangeKey(key => key.DeleteValue("CancelUninstallPage", false));
        }

        /// <summary>
        /// Opens the address in the default browser; a failure is logged. Mono's shell execute can't
        /// open addresses, so other systems than Windows use xdg-open (which honours BROWSER), given a
        /// few seconds to hand the address over.
        /// </summary>
        public static void GotoWeb(string url)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start("xdg-open", "\"" + url + "\"").WaitForExit(5000);
                else
                    Process.Start(url);
            }
            catch (Exception exc) { Logger.AppendLine(exc.Message, "GotoWeb " + url, true); }
        }

        /// <summary>
        /// Opens the address after the given minutes, from a foreground thread that keeps the process
        /// alive until then.
        /// </summary>
        public static void OpenPageWithDelay(string url, int minutes)
        {
            new Thread(() => { Thread.Sleep(TimeSpan.FromMinutes(Math.Max(0, minutes))); GotoWeb(url); }).Start();
        }

        #endregion

        #region trial

        static string[] TrialFiles
        {
            get
            {
                var name = "." + Setup.LabelSetup.LabelNameNoSpace;
                return new[] {
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), name),
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), name) };
            }
        }

        /// <summary>
        /// Earliest first run and latest last run over the trial files; MinValue for what none holds.
        /// </summary>
        static void ReadTrial(out DateTime firstRun, out DateTime lastRun)
        {
            firstRun = DateTime.MaxValue;
            lastRun = DateTime.MinValue;
            foreach (var file in TrialFiles)
            {
                try
                {
                    var parts = File.ReadAllText(file).Split('|');
                    var first = DateTime.FromBinary(long.Parse(parts[0]));
                    var last = DateTime.FromBinary(long.Parse(parts[1]));
                    if (first != DateTime.MinValue && first < firstRun) firstRun = first;
                    if (last > lastRun) lastRun = last;
                }
                catch { }
            }
            if (firstRun == DateTime.MaxValue) firstRun = DateTime.MinValue;
        }

        static void WriteTrial(DateTime firstRun, DateTime lastRun)
        {
            foreach (var file in TrialFiles)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.WriteAllText(file, firstRun.ToBinary() + "|" + lastRun.ToBinary());
                }
                catch (Exception exc) { Logger.AppendLine(exc.Message, "WriteTrial", true); }
            }
        }

        /// <summary>
        /// The recorded first run; MinValue before the first run.
        /// </summary>
        public static DateTime FirstRunDate()
        {
            DateTime first, last;
            ReadTrial(out first, out last);
            return first;
        }

        /// <summary>
        /// Records a run at date: it becomes the first run only when none is recorded yet.
        /// </summary>
        public static void AddTrial(DateTime date)
        {
            DateTime first, last;
            ReadTrial(out first, out last);
            WriteTrial(first == DateTime.MinValue ? date : first, date > last ? date : last);
        }

        /// <summary>
        /// Whole days since the first run; -1 when no first run is recorded or the clock is earlier
        /// than the first or last recorded run (set back).
        /// </summary>
        public static int TrialDays()
        {
            DateTime first, last;
            ReadTrial(out first, out last);
            var now = DateTime.Now;
            if (first == DateTime.MinValue || now < first || now < last) return -1;
            return (int)(now - first).TotalDays;
        }

        public static DateTime LastRunTime()
        {
            DateTime first, last;
            ReadTrial(out first, out last);
            return last;
        }

        /// <summary>
        /// Records now as the last run; a later recorded run (clock set back) is kept.
        /// </summary>
        public static void WriteLastRunTime()
        {
            DateTime first, last;
            ReadTrial(out first, out last);
            WriteTrial(first, DateTime.Now > last ? DateTime.Now : last);
        }

        #endregion
    }
}
