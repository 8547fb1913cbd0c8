/*
 * Drives the antivirus app's Manage/Tools pages and its service dialogs under xunit by reaching
 * their private fields and handlers through reflection, then checks the files, registry values,
 * scheduled tasks and settings those handlers leave behind. Small helpers find a private field up
 * the base-type chain, invoke a private handler with a null sender and empty arguments, press a
 * dialog's first image button, and close any popPlease notice that a call raises. The first class
 * shares a BackofficeServer fixture whose Logged method wraps an action and returns text the tests
 * search. The second class shares a MainWindowFixture and builds BaseForm windows after clearing a
 * static tray instance. Most tests put back the registry values, files and global settings they
 * change in finally blocks, which keeps later tests independent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AvSrvEngine;
using Global = Helper.Global;
using AV;
using AV.History;
using ComponentFactory.Krypton.Toolkit;
using ComponentOwl.BetterListView;
using Helper;
using Microsoft.Win32;
using SavapiNET;
using Xunit;

namespace Tests
{
    /// <summary>The Manage/Tools pages and their dialogs, driven through their own handlers.</summary>
    public class AVPagesTests : IClassFixture<BackofficeServer>
    {
        /// <summary>
        /// The per-user Run key that the startup page reads; the tests add and remove their own
        /// values under it.
        /// </summary>
        const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        /// <summary>
        /// Under HKLM, each subkey here stands for one entry MSConfig disabled, carrying key, hkey,
        /// item and command values as the startup test writes them.
        /// </summary>
        const string MsConfigKey = @"SOFTWARE\Microsoft\Shared Tools\MSConfig\startupreg";

        /// <summary>
        /// Walks up BaseType until some type declares a non-public instance field of that name,
        /// because GetField on a derived type does not return private fields declared by its base
        /// classes. A name no type declares runs type to null, and the next GetField call then
        /// throws NullReferenceException.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            var type = owner.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null) type = type.BaseType;
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        static void Click(object owner, string handler)
        {
            // Calls a private event handler with the (sender, EventArgs) pair WinForms passes,
            // using a null sender. Only methods the runtime type can see are found here; if
            // GetMethod returns null, Invoke throws NullReferenceException.
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        static void Call(object owner, string method)
        {
            // Invoke with null arguments fits only a method that takes no parameters.
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, null);
        }

        /// <summary>Runs the action; a notice (popPlease) it shows is answered at once.</summary>
        static bool AnswersNotice(Action action)
        {
            // Set from the timer's Tick and read after the action returns. The timer is a WinForms
            // Timer, so Tick runs on this thread only while the action is pumping messages, as it
            // does while a modal notice is open.
            bool shown = false;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // ToList copies OpenForms first, because closing a form changes that collection
                // during the loop.
                foreach (var notice in Application.OpenForms.OfType<popPlease>().ToList()) { shown = true; notice.Close(); }
            };
            timer.Start();
            // Disposing in finally stops the timer even if the action throws, so no later Tick can
            // close a notice that another test opens.
            try { action(); } finally { timer.Dispose(); }
            return shown;
        }

        /// <summary>Clicks the parent's first image button (a dialog's OK).</summary>
        internal static void PressFirst(Control parent)
        {
            // First throws when the parent has no TabSettings child; otherwise it takes the first
            // one in Controls order.
            var button = parent.Controls.OfType<AV.Buttons.TabSettings>().First();
            // Control.OnClick is protected, so it is invoked by reflection on the inner
            // KryptonButton, raising Click as a user's click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Field<KryptonButton>(button, "btn"), new object[] { EventArgs.Empty });
        }

        static popScheduler NewSchedule(int id, DateTime time)
        {
            // The id becomes the schedule's ID, which the scheduler test reads back.
            var pop = new popScheduler(id, null);
            // Deep scan here is saved as TypeOfScan.Full, as the scheduler test asserts.
            Field<KryptonCheckBox>(pop, "_rbDeep").Checked = true;
            // Index 2 is the day read back as Wednesday, with Monday left unchecked.
            Field<KryptonCheckBox[]>(pop, "_days")[2].Checked = true;
            Field<DateTimePicker>(pop, "_time").Value = time;
            return pop;
        }

        [Fact]
        public void HistoryCleanerRemovesDayOldTempFilesOnly()
        {
            // test.sh gives the run a temp folder of its own (TMPDIR), so nothing else is cleaned.
            string temp = Path.GetTempPath();
            Assert.NotEqual("/tmp/", temp);
            string old = Path.Combine(temp, "avpages-old.tmp"), fresh = Path.Combine(temp, "avpages-fresh.tmp");
            File.WriteAllText(old, "x");
            File.WriteAllText(fresh, "x");
            // Backdating by two days puts this file past the one-day age the test name gives,
            // while the fresh file keeps the current time.
            File.SetLastWriteTime(old, DateTime.Now.AddDays(-2));

            var scanner = new AppTempFiles(new BackgroundWorker());
            var found = new List<string>();
            scanner.ItemFound += (path, s) => found.Add(path);
            // GetItems raises ItemFound once for each temp file it finds.
            Assert.True(scanner.GetItems());
            Assert.Contains(old, found);
            Assert.DoesNotContain(fresh, found);

            scanner.Delete();
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(fresh));
            // Count is zero after Delete, so Delete also clears the scanner's own list.
            Assert.Equal(0, scanner.Count);
            File.Delete(fresh);
        }

        [Fact]
        public void HistoryCleanerClearsRunBoxHistory()
        {
            // RunMRU holds the Run box history: one lettered value per command, plus MRUList
            // giving their order.
            const string mru = @"Software\Microsoft\Windows\CurrentVersion\Explorer\RunMRU";
            using (var key = Registry.CurrentUser.CreateSubKey(mru))
            {
                key.SetValue("a", @"notepad\1");
                key.SetValue("MRUList", "a");
            }
            var scanner = new StartRun(new BackgroundWorker());
            var deleted = new List<string>();
            scanner.ItemDeleted += (path, s) => deleted.Add(path);

            Assert.True(scanner.GetItems());
            // Two items are found: the command value "a" and MRUList itself.
            Assert.Equal(2, scanner.Count);
            scanner.Delete();
            // Deleted items are reported as full key paths ending in the value name.
            Assert.Contains(deleted, path => path.EndsWith(@"\RunMRU\MRUList", StringComparison.OrdinalIgnoreCase));
            using (var key = Registry.CurrentUser.OpenSubKey(mru))
                Assert.Empty(key.GetValueNames());
        }

        [Fact]
        public void StartupManagerDisablesAndEnablesRunEntry()
        {
            // A quoted program path followed by an argument.
            const string command = "\"/bin/ls\" -l";
            using (var key = Registry.CurrentUser.CreateSubKey(RunKey))
                key.SetValue("AvPagesEntry", command);
            // An item that MSConfig disabled comes back into the Run key, disabled.
            using (var key = Registry.LocalMachine.CreateSubKey(MsConfigKey + @"\AvPagesStored"))
            {
                // The stored entry names the Run key and the HKCU hive as the place the item is
                // returned to.
                key.SetValue("key", RunKey);
                key.SetValue("hkey", "HKCU");
                key.SetValue("item", "AvPagesStored");
                key.SetValue("command", command);
            }
            try
            {
                var page = new ToolsStartUp();
                var list = Field<BetterListView>(page, "listHistory");
                Func<BetterListViewItem> row = () => list.Items.Single(i => i.Text == "AvPagesEntry");

                // The first read puts the MSConfig-stored item back into the Run key with a ":"
                // prefix, which the page treats as a disabled entry.
                page.UpdateValues();
                Assert.True(row().Checked);
                Assert.Equal(":" + command, Registry.CurrentUser.OpenSubKey(RunKey).GetValue("AvPagesStored"));

                // Unchecking the row and clicking Enable rewrites the value as ":" + command;
                // rechecking it below strips the prefix again.
                row().Checked = false;
                Click(page, "bnEnable_BtnClick");
                Assert.Equal(":" + command, Registry.CurrentUser.OpenSubKey(RunKey).GetValue("AvPagesEntry"));
                page.UpdateValues();
                Assert.False(row().Checked);

                row().Checked = true;
                Click(page, "bnEnable_BtnClick");
                Assert.Equal(command, Registry.CurrentUser.OpenSubKey(RunKey).GetValue("AvPagesEntry"));
            }
            finally
            {
                using (var key = Registry.CurrentUser.CreateSubKey(RunKey))
                {
                    key.DeleteValue("AvPagesEntry", false);
                    key.DeleteValue("AvPagesStored", false);
                }
                // The false argument keeps DeleteSubKeyTree from throwing if the subkey is already
                // gone.
                Registry.LocalMachine.DeleteSubKeyTree(MsConfigKey + @"\AvPagesStored", false);
            }
        }

        [Fact]
        public void StartupManagerSwitchesStartupShortcutAndLogonTask()
        {
            Global.TrialExpired = false;
            // The shortcut and the program both go in an autostart folder under ApplicationData,
            // which the page lists as startup items.
            string shortcut = Path.Combine(Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "autostart")).FullName, "AvPagesLink.lnk");
            File.WriteAllText(shortcut, "");
            string program = Path.Combine(Path.GetDirectoryName(shortcut), "AvPagesTool.exe");
            File.WriteAllText(program, "");
            // Registers a logon-triggered task in the root folder so it appears as a third startup
            // row.
            using (var ts = new Microsoft.Win32.TaskScheduler.TaskService())
            {
                var task = ts.NewTask();
                task.Triggers.Add(new Microsoft.Win32.TaskScheduler.LogonTrigger());
                task.Actions.Add(new Microsoft.Win32.TaskScheduler.ExecAction("/bin/date"));
                ts.RootFolder.RegisterTaskDefinition("AvPagesLogon", task);
            }
            try
            {
                var page = new ToolsStartUp();
                var list = Field<BetterListView>(page, "listHistory");
                Func<string, BetterListViewItem> row = name => list.Items.Single(i => i.Text == name);
                // Under xunit the program's folder is the runner's, so the page's TaskTool.exe step is run here on the file the page wrote.
                string tasks = Path.Combine(Helper.Helper.AppData, "tasks.txt");
                // ExecuteAssembly runs TaskTool.exe's entry point inside this process with the
                // tasks file path as its argument and returns its exit code.
                Func<int> taskTool = () => AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(Path.GetDirectoryName(typeof(ToolsStartUp).Assembly.Location), "TaskTool.exe"), new[] { tasks });
                page.UpdateValues();
                // All three rows start checked, so the first pass disables them and the second
                // enables them again.
                foreach (bool enable in new[] { false, true })
                {
                    Assert.True(row("AvPagesLink").Checked != enable && row("AvPagesTool").Checked != enable && row("AvPagesLogon").Checked != enable);
                    row("AvPagesLink").Checked = row("AvPagesTool").Checked = row("AvPagesLogon").Checked = enable;
                    Click(page, "bnEnable_BtnClick");
                    // Once disabled, neither file exists under its original name; enabling brings
                    // both back.
                    Assert.Equal(enable, File.Exists(shortcut));
                    Assert.Equal(enable, File.Exists(program));
                    Assert.Equal(enable + "/AvPagesLogon", File.ReadAllText(tasks));
                    Assert.Equal(0, taskTool());
                    // Rereading the page shows each row's state came from the system, not from the
                    // list's checkbox alone.
                    page.UpdateValues();
                    Assert.True(row("AvPagesLink").Checked == enable && row("AvPagesTool").Checked == enable && row("AvPagesLogon").Checked == enable);
                }
            }
            finally
            {
                File.Delete(shortcut);
                File.Delete(program);
                using (var ts = new Microsoft.Win32.TaskScheduler.TaskService())
                    ts.RootFolder.DeleteTask("AvPagesLogon", false);
            }
        }

        [Fact]
        public void ExtensionsEditorRefusesBadExtensionAddsDeletesAndResets()
        {
            var pop = new popExtensions(new Extensions());
            pop.Show();
            var list = Field<BetterListView>(pop, "listExtensions");
            var box = Field<KryptonTextBox>(pop, "tbExt");
            int defaults = list.Items.Count;
            // A "*" in the text keeps the Add button disabled.
            box.Text = "a*b";
            Assert.False(Field<AV.Buttons.TabSettings>(pop, "btnAdd").Enabled);
            box.Text = "xyz";
            // "xyz" is stored as ".XYZ" and inserted at the top: a dot added, upper-cased, at
            // index 0.
            Click(pop, "btnAdd_BtnClick");
            Assert.Equal(".XYZ", list.Items[0].Text);
            // With ".XYZ" at index 0 the list holds defaults + 1 items, so deleting the item at
            // index 1 brings the count back to defaults.
            list.Items[1].Selected = true;
            Click(pop, "btnDelete_BtnClick");
            Assert.Equal(defaults, list.Items.Count);
            // Reset restores the default list, which drops the added ".XYZ".
            Click(pop, "btnDefault_BtnClick");
            Assert.DoesNotContain(list.Items, i => i.Text == ".XYZ");
            box.Text = "xyz";
            Click(pop, "btnAdd_BtnClick");
            Click(pop, "btnOK_BtnClick");
            Assert.Equal(DialogResult.OK, pop.DialogResult);
            // OK hands the edited list back through pop.Extensions, here the defaults plus ".XYZ"
            // first.
            Assert.Equal(".XYZ", pop.Extensions.Items[0].Name);
            Assert.Equal(defaults + 1, pop.Extensions.Items.Count);
            pop.Close();
        }

        [Fact]
        public void StartupEntryFindsProgramAndState()
        {
            var entry = new StartupEntree(EntreeLocation.Registry);
            // The program path ends at ".exe" even with a space inside it, and the "/background"
            // argument is dropped.
            entry.CompleteCommand(@"C:\Program Files\App\app.exe /background");
            Assert.Equal(@"C:\Program Files\App\app.exe", entry.FilePath);
            Assert.True(entry.Enabled);
            Assert.Null(entry.FileIcon);

            // A leading ":" marks the command as disabled, and the bare program name "ls" becomes
            // a rooted path ending in "/ls".
            entry.CompleteCommand(":ls -l");
            Assert.True(Path.IsPathRooted(entry.FilePath) && entry.FilePath.EndsWith("/ls"));
            Assert.False(entry.Enabled);
            Assert.NotNull(entry.FileIcon);

            // For a folder entry the ".disabled" extension marks it off: FilePath keeps the full
            // name, while Description drops the extension.
            string off = Path.Combine(Path.GetTempPath(), "avpages tool.disabled");
            File.WriteAllText(off, "");
            entry = new StartupEntree(EntreeLocation.Folder);
            entry.CompleteCommand(off);
            Assert.Equal(off, entry.FilePath);
            Assert.Equal("avpages tool", entry.Description);
            Assert.False(entry.Enabled);
            File.Delete(off);
        }

        [Fact]
        public void SchedulerSavesAScheduleAndRefusesATakenTime()
        {
            // 03:17 today; only the time of day is compared once it is saved.
            DateTime time = DateTime.Today.AddHours(3).AddMinutes(17);
            // FindNextId picks an ID that no loaded task uses, so this test's task cannot
            // overwrite another one.
            int id = ScheduledTasks.FindNextId(ScheduledTasks.LoadScanTasksAndPerformCleanup());
            var pop = NewSchedule(id, time);
            // Ok builds pop.Task and sets DialogResult to OK.
            Call(pop, "Ok");
            Assert.Equal(DialogResult.OK, pop.DialogResult);
            ScheduledTasks.SaveScanTask(pop.Task);
            try
            {
                var saved = ScheduledTasks.LoadScanTasksAndPerformCleanup().Single(t => t.ScheduleID == id);
                Assert.Equal(AvSrvEngine.TypeOfScan.Full, saved.ScanType.ScanToPerform);
                Assert.True(saved.Wednesday && !saved.Monday);
                Assert.Equal(time.TimeOfDay, saved.StartDt.TimeOfDay);

                // Same start time under the next ID, which the scheduler refuses.
                var clash = NewSchedule(id + 1, time);
                // The refusal opens a popPlease notice; AnswersNotice closes it so the call can
                // return.
                Assert.True(AnswersNotice(() => Call(clash, "Ok")));
                Assert.True(clash.CancelIfStartTime);
                Assert.Null(clash.Task);
            }
            finally
            {
                // Removing the saved task in finally keeps it from clashing with later runs even
                // if an assertion fails.
                ScheduledTasks.RemoveScanTask(pop.Task);
            }
        }

        [Fact]
        public void AlwaysAllowedDialogTellsFolderFileAndPattern()
        {
            // Each call builds a fresh dialog, sets the path text, runs Add and returns the item
            // it made.
            Func<string, ExcludedItem> add = text =>
            {
                var pop = new popAddAllowed();
                Field<KryptonTextBox>(pop, "_tbPath").Text = text;
                Call(pop, "Add");
                return pop.Item;
            };
            // An existing folder gives Folder, a wildcard path gives Path, and a padded file name
            // gives File with the spaces trimmed.
            Assert.Equal(AlwaysAllowedType.Folder, add(Path.GetTempPath()).Type);
            Assert.Equal(AlwaysAllowedType.Path, add("/data/*.exe").Type);
            var file = add(" tool.exe ");
            Assert.Equal(AlwaysAllowedType.File, file.Type);
            Assert.Equal("tool.exe", file.Value);
            // A dialog on which Add never ran has no item.
            Assert.Null(new popAddAllowed().Item);
        }

        [Fact]
        public void RetentionDialogStoresDaysOrNever()
        {
            var pop = new popHistoryOptions();
            Field<KryptonCheckBox>(pop, "_cbNever").Checked = false;
            Field<KryptonNumericUpDown>(pop, "_numDays").Value = 7;
            // Pressing OK writes the day count into the global settings.
            PressFirst(pop);
            Assert.Equal(7, Helper.Global.Settings.DaysToKeepHistoryItems);

            pop = new popHistoryOptions();
            Field<KryptonCheckBox>(pop, "_cbNever").Checked = true;
            PressFirst(pop);
            // With Never checked the stored day count is 0.
            Assert.Equal(0, Helper.Global.Settings.DaysToKeepHistoryItems);
            // Sets the retention to 30 days once both checks have passed.
            Helper.Global.Settings.DaysToKeepHistoryItems = 30;
        }

        [Fact]
        public void SettingsReadBackAsSaved()
        {
            var settings = Helper.Global.Settings;
            settings.Load(null);
            var level = settings.HeuristicLevel;
            var action = settings.CleanAction;
            int interval = settings.DefinitionsUpdateInterval;
            bool allFiles = settings.ScanAllFiles;
            try
            {
                // No Save call follows these setters, yet a fresh SavapiOptions loads the new
                // values, so each setter persists by itself.
                settings.HeuristicLevel = HeuristicDetectionLevels.Lazy;
                settings.CleanAction = AvSrvEngine.SavapiHelper.CleanAction.Delete;
                settings.DefinitionsUpdateInterval = 12;
                settings.ScanAllFiles = false;

                var saved = new Helper.SavapiOptions();
                saved.Load(null);
                Assert.Equal(HeuristicDetectionLevels.Lazy, saved.HeuristicLevel);
                Assert.Equal(AvSrvEngine.SavapiHelper.CleanAction.Delete, saved.CleanAction);
                Assert.Equal(12, saved.DefinitionsUpdateInterval);
                Assert.False(saved.ScanAllFiles);
            }
            finally
            {
                settings.HeuristicLevel = level;
                settings.CleanAction = action;
                settings.DefinitionsUpdateInterval = interval;
                settings.ScanAllFiles = allFiles;
            }
        }

        [Fact]
        public void ProgramUpdateCheckAsksTheOnlineConfiguration()
        {
            // Starting at true means the false check below proves UpdateAvailable returned false.
            bool available = true;
            Assert.Contains("online configuration", BackofficeServer.Logged(() => available = LocalSettings.UpdateAvailable()));
            Assert.False(available);
        }

        [Fact]
        public void TrialMailPostsOnlyAValidAddress()
        {
            var pop = new popSendMail();
            var box = Field<KryptonTextBox>(pop, "txEmail");

            box.Text = "not an address";
            Assert.DoesNotContain("trial mail", BackofficeServer.Logged(() => Click(pop, "bnSend_BtnClick")));
            // An invalid address leaves an error message on the text box.
            Assert.NotEqual("", Field<ErrorProvider>(pop, "errorProvider").GetError(box));

            box.Text = "";
            Assert.DoesNotContain("trial mail", BackofficeServer.Logged(() => Click(pop, "bnSend_BtnClick")));

            box.Text = "user@example.com";
            string logged = BackofficeServer.Logged(() => Click(pop, "bnSend_BtnClick"));
            Assert.Contains("trial mail", logged);
            // The @ in the address is sent URL-encoded as %40.
            Assert.Contains("mail=user%40example.com", logged);
        }
    }
}

namespace Tests
{
    /// <summary>The dialogs that reach the running service, with the main window's proxy.</summary>
    public class AVServiceDialogsTests : IClassFixture<MainWindowFixture>
    {
        /// <summary>
        /// The standard antivirus test string, which the engine reports as the Eicar test
        /// signature.
        /// </summary>
        const string Eicar = @"X5O!P%@AP[4\PZX54(P^)7CC)7}$EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*";
        /// <summary>
        /// Also matches public members, which the first class's helpers do not.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        static T Field<T>(object owner, string name)
        {
            // Looks only on the runtime type, without walking base types as the first class's
            // Field does.
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, Any).Invoke(owner, args);
        }

        static AvSrvEngine.FileStatusDataSer Issue(string file, bool chosen)
        {
            // A found-issue record whose CleanResult of -1 stays on an issue the dialog does not
            // clean; Action asks for quarantine, and chosen sets Checked.
            return new AvSrvEngine.FileStatusDataSer
            {
                FileDetails = new SavapiNET.FileDetails { Name = file }, Checked = chosen, CleanResult = -1,
                MalwareInfo = new SavapiNET.MalwareInfo { Name = "Eicar-Test-Signature", Type = "virus" },
                Action = (int)AvSrvEngine.SavapiHelper.CleanAction.Quarantine
            };
        }

        [Fact]
        public void CleaningDialogQuarantinesCheckedIssuesAndReadsResultsBack()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "avpages-clean")).FullName;
            string chosen = Path.Combine(dir, "chosen.com"), left = Path.Combine(dir, "left.com");
            File.WriteAllText(chosen, Eicar);
            File.WriteAllText(left, Eicar);
            // FoundIssues belongs to the shared proxy, so it is cleared to leave only these two
            // issues.
            var issues = Global.Proxy.FoundIssues;
            issues.Clear();
            issues.Add(Issue(chosen, true));
            issues.Add(Issue(left, false));
            using (var pop = new popCleaning())
            using (var timeout = new System.Windows.Forms.Timer { Interval = 30000 })
            {
                // Closes the dialog after 30 seconds, so ShowDialog returns even if cleaning never
                // finishes.
                timeout.Tick += (s, e) => pop.Close();
                timeout.Start();
                pop.ShowDialog();
            }
            // Only the checked issue is cleaned: its result becomes 0 and its file is gone, while
            // the unchecked one keeps -1 and its file.
            Assert.Equal(0, issues[0].CleanResult);
            Assert.Equal(-1, issues[1].CleanResult);
            Assert.False(File.Exists(chosen));
            Assert.True(File.Exists(left));
            Directory.Delete(dir, true);
        }

        static BaseForm NewMain(bool registered)
        {
            Global.IsRegistered = registered;
            // Clears the private static tray field so the new BaseForm does not find the instance
            // a previous window left behind.
            typeof(BaseForm).Assembly.GetType("AV.FormlessTray").GetField("_formlessTray", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return new BaseForm(new string[0]);
        }

        [Fact]
        public void ResultsPageOffersTrialRegistrationWhenTheOnlineConfigurationSaysSo()
        {
            bool was = Global.Trialenabled, registered = Global.IsRegistered;
            var main = NewMain(false);
            Action closeOffers = () => { foreach (var pop in Application.OpenForms.OfType<popSendMail>().ToList()) pop.Close(); };
            // Closing leftover offers first lets the Any check below count only offers this page
            // opens.
            closeOffers();
            try
            {
                // With the user unregistered, the results page opens the trial offer exactly when
                // Trialenabled is set.
                foreach (bool enabled in new[] { false, true })
                {
                    Global.Trialenabled = enabled;
                    main.ShowPage(Page.ScanFinished);
                    Assert.Equal(enabled, Application.OpenForms.OfType<popSendMail>().Any());
                }
            }
            finally
            {
                closeOffers();
                Global.Trialenabled = was;
                Global.IsRegistered = registered;
                main.CloseFromTray();
            }
        }

        [Fact]
        public void EachPagesHelpLinkLiesAboveTheHeader()
        {
            var main = NewMain(true);
            try
            {
                foreach (var page in new[] { Page.Overview, Page.Scan, Page.ScanInProgress, Page.ScanFinished, Page.Manage, Page.ManageAlwaysAllowed })
                {
                    main.ShowPage(page);
                    var shown = Field<UserControl>(main, "_shown");
                    var help = shown.Controls.OfType<KryptonWrapLabel>().Single(l => l.Text == AV.Translation.Strings.btnHelp);
                    // A point inside the label, such as (15, 28) for a label at Left 10, Top 20,
                    // Height 16, must hit the label itself, so no sibling control covers it.
                    Assert.Same(help, shown.GetChildAtPoint(new System.Drawing.Point(help.Left + 5, help.Top + help.Height / 2)));
                }
            }
            finally
            {
                main.CloseFromTray();
            }
        }

        [Fact]
        public void ScheduledDefinitionsUpdateCommandLetsTheServiceFindTheNewSignature()
        {
            // A definitions file written into the engine's MotifLib folder and deleted again after
            // the test.
            string vdf = Path.Combine(AvSrvEngine.SavapiHelper.ProgramDataFolder, "MotifLib", "avpages.vdf");
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "avpages-defs")).FullName;
            File.WriteAllText(Path.Combine(dir, "new.txt"), "AVPAGES-NEW-SIGNATURE");
            // The custom scan reads its folders from this file, one per line.
            File.WriteAllText(Helper.Helper.ScanFolderListFile, dir + Environment.NewLine);
            var main = NewMain(true);
            try
            {
                // What the second start's update lands in the engine folder before it leaves the command.
                File.WriteAllText(vdf, "version 8.1.9.1\nTest.AvPages.A virus 0 415650414745532d4e45572d5349474e4154555245\n");
                main.RunCommand("updatedefsscheduler");
                // Starts a custom scan of the listed folder, which holds the text the new
                // signature matches.
                main.PgScanInProgress.StartScan(new Helper.ScanType(TypeOfScan.Custom), RunType.Manual);
                main.ShowPage(Page.ScanInProgress);
                // Pump waits up to 30000 ms for the window to reach the results page.
                Assert.True(AVTests.Pump(() => main.CurrentPage == Page.ScanFinished, 30000));
                Assert.Contains(Global.Proxy.FoundIssues, i => i.MalwareInfo.Name == "Test.AvPages.A");
            }
            finally
            {
                File.Delete(vdf);
                // Reloading after deleting the file makes the service drop the test signature
                // before later tests scan.
                Global.Proxy.ReloadEngine();
                File.Delete(Helper.Helper.ScanFolderListFile);
                Directory.Delete(dir, true);
                main.CloseFromTray();
            }
        }

        [Fact]
        public void SettingsFromScanPageShowScanOptionsAndCancelSavesNothing()
        {
            var main = NewMain(true);
            // The settings file text is kept so that a cancelled dialog can be shown to have left
            // it unchanged.
            string saved = File.ReadAllText(Global.Settings.Path);
            try
            {
                var pop = new popSettings(main.PgScan, main);
                // Opened from the scan page, the dialog starts on the scan options tab.
                Assert.Same(Field<TabPage>(pop, "tabScanOptions"), Field<TabControl>(pop, "tabSettings").SelectedTab);
                Field<KryptonCheckBox>(pop, "cbHeuristicEnable").Checked = !Field<KryptonCheckBox>(pop, "cbHeuristicEnable").Checked;
                // Toggling a box and restoring defaults both change only the dialog; Cancel then
                // writes nothing.
                Call(pop, "btnRestoreDefaults_BtnClick", null, EventArgs.Empty);
                Call(pop, "btnCancel_BtnClick", null, EventArgs.Empty);
                Assert.Equal(saved, File.ReadAllText(Global.Settings.Path));
            }
            finally
            {
                main.CloseFromTray();
            }
        }

        [Fact]
        public void SettingsDialogSavesWhatItShowsAndTheServiceLoadsIt()
        {
            Global.IsRegistered = true;
            // Same preparation as NewMain: registered user, tray instance cleared.
            typeof(BaseForm).Assembly.GetType("AV.FormlessTray").GetField("_formlessTray", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            var main = new BaseForm(new string[0]);
            var settings = Global.Settings;
            var level = settings.HeuristicLevel;
            var action = settings.CleanAction;
            int interval = settings.DefinitionsUpdateInterval;
            try
            {
                var pop = new popSettings(null, main);
                Field<KryptonCheckBox>(pop, "cbHeuristicEnable").Checked = true;
                Field<KryptonCheckBox>(pop, "cbHeuristicDetectionLow").Checked = true;
                Field<KryptonCheckBox>(pop, "cbHeuristicDetectionHigh").Checked = true;
                // Checking High unchecks Low, so only one heuristic level stays chosen.
                Assert.False(Field<KryptonCheckBox>(pop, "cbHeuristicDetectionLow").Checked);
                Field<KryptonCheckBox>(pop, "cbActionAutomatic").Checked = true;
                // The clean action and update interval are chosen by setting the drop buttons'
                // text to the dialog's own labels.
                Field<KryptonDropButton>(pop, "cActionDrop").Text = ScanFinished.GetActionText(AvSrvEngine.SavapiHelper.CleanAction.Delete);
                Field<KryptonDropButton>(pop, "dropBtnUpdates").Text = (string)Call(pop, "PickIntervalText", 12);
                // ValidateApply is true while the dialog shows changes not yet saved, and false
                // right after Apply.
                Assert.True((bool)Call(pop, "ValidateApply"));

                Call(pop, "btnApply_BtnClick", null, EventArgs.Empty);
                Assert.False((bool)Call(pop, "ValidateApply"));
                var saved = new Helper.SavapiOptions();
                saved.Load(null);
                Assert.Equal(HeuristicDetectionLevels.High, saved.HeuristicLevel);
                Assert.Equal(AvSrvEngine.SavapiHelper.CleanAction.Delete, saved.CleanAction);
                Assert.Equal(12, saved.DefinitionsUpdateInterval);
                // The service's options now report the High level, so the service loaded the saved
                // file.
                Assert.Contains("HeuristicLevel = High", Global.Proxy.GetOptions());
            }
            finally
            {
                settings.HeuristicLevel = level;
                settings.CleanAction = action;
                settings.DefinitionsUpdateInterval = interval;
                // Pushes the restored settings file to the service so later tests see the original
                // options.
                Global.Proxy.SetOptions(settings.Path);
                main.CloseFromTray();
            }
        }
    }
}
