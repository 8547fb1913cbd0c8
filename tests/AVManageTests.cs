/*
 * The five Manage pages in the main window, against the running service (MainWindowFixture): quarantine,
 * history, always allowed, scheduled scans and definitions updates. Each dialog a handler opens is
 * answered from a timer as a user would.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AV;
using AV.Translation;
using AvSrvEngine;
using ComponentFactory.Krypton.Toolkit;
using ComponentOwl.BetterListView;
using Helper;
using Helper.Proxy;
using Xunit;
using Global = Helper.Global;

namespace Tests
{
    public class AVManageTests : IClassFixture<MainWindowFixture>
    {
        /// <summary>
        /// The standard EICAR test content; a scanner reports a file holding it as a detection, so
        /// each file written with it shows up as one issue.
        /// </summary>
        const string Eicar = @"X5O!P%@AP[4\PZX54(P^)7CC)7}$EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*";

        static T Field<T>(object owner, string name) { return AVPagesTests.Field<T>(owner, name); }

        static void Handler(object owner, string name) { AVTests.Handler(owner, name); }

        /// <summary>
        /// Invokes a non-public instance method that takes no arguments, such as a dialog's own Add
        /// or Ok. If no such method exists, GetMethod gives null and the Invoke call throws
        /// NullReferenceException.
        /// </summary>
        static void Call(object owner, string name)
        {
            owner.GetType().GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(owner, null);
        }

        /// <summary>Runs the action; each T window it opens gets the answer once.</summary>
        static void Answering<T>(Action<T> answer, Action action) where T : Form
        {
            var answered = new HashSet<T>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.OfType<T>().Where(f => f.Visible && answered.Add(f)).ToList())
                        answer(form);
                };
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// Rows whose Tag is null are skipped. When no row matches, the result is null, which the
        /// tests use to check that a row is gone.
        /// </summary>
        static BetterListViewItem Row(BetterListView list, Func<object, bool> tag)
        {
            return list.Items.FirstOrDefault(i => i.Tag != null && tag(i.Tag));
        }

        /// <summary>Scans a new folder holding the named test files; returns the folder and the issues found.</summary>
        static List<FileStatusDataSer> Scan(string dir, params string[] names)
        {
            Directory.CreateDirectory(dir);
            foreach (var name in names)
                File.WriteAllText(Path.Combine(dir, name), Eicar);
            var found = new List<FileStatusDataSer>();
            var finished = new ManualResetEvent(false);
            AvServiceProxy.ReportFileStatusData report = data => { if (data.ScanAnswer != SavapiNET.ScanStatus.Ok) lock (found) found.Add(data); };
            var last = SavapiHelper.SavapiState.Unknown;
            AvServiceProxy.SavapiChangedState state = s => { last = s; if (s == SavapiHelper.SavapiState.ScanFinished || s == SavapiHelper.SavapiState.Error) finished.Set(); };
            Global.Proxy.OnReportFileStatusData += report;
            Global.Proxy.OnSavapiChangedState += state;
            try
            {
                Global.Proxy.Scan(new ScanType(TypeOfScan.Custom) { Folders = new List<string> { dir } }, RunType.Manual);
                Assert.True(finished.WaitOne(60000));
                Assert.Equal(SavapiHelper.SavapiState.ScanFinished, last);
            }
            finally
            {
                Global.Proxy.OnReportFileStatusData -= report;
                Global.Proxy.OnSavapiChangedState -= state;
            }
            Assert.Equal(names.Length, found.Count);
            return found;
        }

        static string NewDir(string name)
        {
            // A fresh GUID adds six hex digits to the name, so runs do not share a folder. The
            // folder is not created here.
            string dir = Path.Combine(Path.GetTempPath(), name + Guid.NewGuid().ToString("N").Substring(0, 6));
            return dir;
        }

        /// <summary>
        /// Sets the never checkbox and the number of days on the options dialog, then has
        /// AVPagesTests.PressFirst act on the dialog.
        /// </summary>
        static void SetDays(Form pop, bool never, int days)
        {
            Field<KryptonCheckBox>(pop, "_cbNever").Checked = never;
            Field<KryptonNumericUpDown>(pop, "_numDays").Value = days;
            AVPagesTests.PressFirst(pop);
        }

        [Fact]
        public void QuarantineListsDetailsRestoresDeletesAndDropsOldItems()
        {
            string dir = NewDir("avmanage-q");
            string[] names = { "a.com", "b.com", "c.com", "d.com" };
            // Each issue is marked checked and given the quarantine action before being sent to
            // the service, so the service moves all four files away.
            foreach (var issue in Scan(dir, names))
            {
                issue.Checked = true;
                issue.Action = (int)SavapiHelper.CleanAction.Quarantine;
                Global.Proxy.CleanFile(issue);
            }
            // The files leave the scanned folder only once the service has quarantined them; this
            // waits up to 30 seconds.
            Assert.True(AVTests.Pump(() => names.All(n => !File.Exists(Path.Combine(dir, n))), 30000));
            var form = AVTests.NewWindow();
            try
            {
                form.ShowPage(Page.ManageQuarantine);
                var page = Field<ManageQuarantine>(form, "_shown");
                var list = Field<BetterListView>(page, "listQuarantine");
                // The folder name is matched followed by either a '/' or a '\', so the lookup
                // works whichever separator the stored original path uses.
                Func<string, BetterListViewItem> row = name => Row(list, t => ((QuarantineItem)t).OriginalPath.EndsWith(Path.GetFileName(dir) + "/" + name)
                    || ((QuarantineItem)t).OriginalPath.EndsWith(Path.GetFileName(dir) + "\\" + name));
                Assert.All(names, n => Assert.NotNull(row(n)));

                // Only the selected row is used for the risk details. It is unselected again so
                // that the restore below works only on the checked row.
                row("a.com").Selected = true;
                Assert.True(AVTests.Opens<RiskDetailsQuarantine>(() => Handler(page, "btnRiskDetails_BtnClick")));
                row("a.com").Selected = false;

                // Restore a into always allowed, then b alone, each after confirming.
                foreach (var name in new[] { "a.com", "b.com" })
                {
                    row(name).Checked = true;
                    // With chMove checked, a.com is restored and also put on the always-allowed
                    // list; b.com is restored without it. The two assertions after the loop check
                    // both outcomes.
                    bool allow = name == "a.com";
                    Answering<PopUnquarantine>(p => { Field<KryptonCheckBox>(p, "chMove").Checked = allow; Handler(p, "bnYes_BtnClick"); },
                        () => Handler(page, "btnRestoreQ_BtnClick"));
                    // The row goes away at once, while the file comes back in its folder through
                    // the service; the Pump waits up to 20 seconds for it.
                    Assert.Null(row(name));
                    Assert.True(AVTests.Pump(() => File.Exists(Path.Combine(dir, name)), 20000));
                }
                Assert.True(AVTests.Pump(() => AlwaysAllowed.Load(null).Items.Any(i => i.Value.EndsWith("a.com")), 10000));
                Assert.DoesNotContain(AlwaysAllowed.Load(null).Items, i => i.Value.EndsWith("b.com"));

                // The tag is kept before the delete, because the row is gone afterwards and its
                // QuarantinePath is still needed to check that the file is removed.
                var c = (QuarantineItem)row("c.com").Tag;
                row("c.com").Checked = true;
                Handler(page, "btnDeleteQ_BtnClick");
                Assert.Null(row("c.com"));
                Assert.True(AVTests.Pump(() => !File.Exists(c.QuarantinePath), 10000));

                // An item older than the days chosen goes at once.
                var d = (QuarantineItem)row("d.com").Tag;
                // Age is set on the item object the list shows. Forty days is more than the 30
                // chosen next, so saving the options drops d.com at once.
                d.Age = 40;
                Answering<popQuarantineOptions>(p => SetDays(p, false, 30), () => Handler(page, "lbChange_Click"));
                Assert.Equal(30, Global.Settings.DaysToKeepQuarantinedItems);
                Assert.Null(row("d.com"));
                Assert.True(AVTests.Pump(() => !File.Exists(d.QuarantinePath), 10000));
            }
            finally
            {
                // The always-allowed list is emptied even on failure, so files that a.com's
                // restore put on it are reported again by later scans.
                Global.Proxy.UpdateAlwaysAllowed(new List<ExcludedItem>());
                AVTests.Shutdown(form);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void HistoryListsScansOpensReportDeletesAndDropsOldEntries()
        {
            string dir = NewDir("avmanage-h");
            // One second earlier than now, so both scans below count as this test's own even
            // though the history also holds older entries.
            DateTime start = DateTime.Now.AddSeconds(-1);
            Scan(dir, "one.com");
            // Two scans of the same one-file folder give two history entries with one risk each.
            Scan(dir, "one.com");
            var form = AVTests.NewWindow();
            try
            {
                form.ShowPage(Page.ManageHistory);
                var page = Field<ManageHistory>(form, "_shown");
                var list = Field<BetterListView>(page, "list");
                Func<HistoryFile[]> ours = () => list.Items.Select(i => i.Tag as HistoryFile).Where(h => h != null && h.TimeStarted >= start).OrderBy(h => h.TimeStarted).ToArray();
                // Waits until both entries are listed and the page's background loader has
                // stopped, so the wait dialog must already be hidden.
                Assert.True(AVTests.Pump(() => ours().Length == 2 && !Field<System.ComponentModel.BackgroundWorker>(page, "bgScanHistory").IsBusy, 20000));
                Assert.DoesNotContain(Application.OpenForms.OfType<popPleaseWait>(), w => w.Visible);
                var first = ours()[0];
                var second = ours()[1];

                Row(list, t => t == first).Selected = true;
                Assert.True(AVTests.Opens<popScanReport>(() => Handler(page, "btnDetails_BtnClick")));
                // A report window is built here straight from the first entry, so that its risk
                // list can be used directly. Double-click runs before any row is selected, and
                // then the risk details open for the selected risk.
                using (var report = new popScanReport(first))
                {
                    report.Show();
                    var risks = Field<BetterListView>(report, "list");
                    Assert.Single(risks.Items);
                    Handler(report, "lista_DoubleClick");
                    risks.Items[0].Selected = true;
                    Assert.True(AVTests.Opens<PopRiskDetails>(() => Handler(report, "btnRiskDetails_BtnClick")));
                }
                Row(list, t => t == first).Selected = false;

                // The second entry is deleted by checking its row; its history file must then go
                // from disk.
                Row(list, t => t == second).Checked = true;
                Handler(page, "btnDelete_BtnClick");
                Assert.Null(Row(list, t => t == second));
                Assert.True(AVTests.Pump(() => !File.Exists(second.FilePath), 10000));

                // Forty days back is older than the 30 set next, so choosing 30 days removes the
                // first entry and its file.
                first.TimeStarted = DateTime.Now.AddDays(-40);
                Answering<popHistoryOptions>(p => SetDays(p, false, 30), () => Handler(page, "lbChange_Click"));
                Assert.Equal(30, Global.Settings.DaysToKeepHistoryItems);
                Assert.Null(Row(list, t => t == first));
                Assert.True(AVTests.Pump(() => !File.Exists(first.FilePath), 10000));
            }
            finally
            {
                AVTests.Shutdown(form);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AlwaysAllowedFileAddedByItsPathIsNoLongerReported()
        {
            // a.com holds the test content but is put on the always-allowed list before any scan.
            string dir = NewDir("avmanage-f"), file = Path.Combine(dir, "a.com");
            Directory.CreateDirectory(dir);
            File.WriteAllText(file, Eicar);
            var form = AVTests.NewWindow();
            try
            {
                form.ShowPage(Page.ManageAlwaysAllowed);
                var page = Field<ManageAlwaysAllowed>(form, "_shown");
                Answering<popAddAllowed>(p => { Field<KryptonTextBox>(p, "_tbPath").Text = file; Call(p, "Add"); }, () => Handler(page, "btnAdd_BtnClick"));
                Assert.True(AVTests.Pump(() => AlwaysAllowed.Load(null).Items.Count == 1, 10000));
                // Scan requires one issue per name given, here one for b.com. So a.com, which is
                // still in the same folder, must not be reported.
                Scan(dir, "b.com");
            }
            finally
            {
                Global.Proxy.UpdateAlwaysAllowed(new List<ExcludedItem>());
                AVTests.Shutdown(form);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AlwaysAllowedAddsRemovesAndClearsTheListForGood()
        {
            // The list file lies in the quarantine folder, under the name given by
            // AlwaysAllowed.Name.
            string listFile = Path.Combine(SavapiHelper.QuarantineFolder, AlwaysAllowed.Name);
            string file = Path.Combine(Path.GetTempPath(), "avmanage-allowed.exe"), folder = Path.GetTempPath();
            var form = AVTests.NewWindow();
            try
            {
                form.ShowPage(Page.ManageAlwaysAllowed);
                var page = Field<ManageAlwaysAllowed>(form, "_shown");
                var list = Field<BetterListView>(page, "listAlowed");
                // A single file and a whole folder are added, each through its own add dialog.
                foreach (var path in new[] { file, folder })
                    Answering<popAddAllowed>(p => { Field<KryptonTextBox>(p, "_tbPath").Text = path; Call(p, "Add"); }, () => Handler(page, "btnAdd_BtnClick"));
                // The service keeps the list in the file the page reads.
                Assert.True(AVTests.Pump(() => File.Exists(listFile) && AlwaysAllowed.Load(null).Items.Count == 2, 10000));
                page.UpdateGui();
                // The page shows the entries in the order they were added.
                Assert.Equal(new[] { file, folder }, list.Items.Select(i => i.Text));

                // After the first delete, the remaining entry moves up to row 0, so checking row 0
                // again removes the other one.
                list.Items[0].Checked = true;
                Handler(page, "btnDelete_BtnClick");
                Assert.True(AVTests.Pump(() => AlwaysAllowed.Load(null).Items.Count == 1, 10000));

                list.Items[0].Checked = true;
                Handler(page, "btnDelete_BtnClick");
                // When the last entry is removed, the list file itself is deleted and not just
                // left empty.
                Assert.True(AVTests.Pump(() => !File.Exists(listFile), 10000));
                page.UpdateGui();
                Assert.Empty(list.Items);
            }
            finally
            {
                AVTests.Shutdown(form);
            }
        }

        [Fact]
        public void ScheduledCustomScanFoldersShowAsRowsAndRemoveTakesTheChecked()
        {
            var guid = Guid.NewGuid();
            // The scheduler keeps the folders of a custom scan as lines in a file named by this
            // prefix plus the schedule's GUID; the dialog reads it for that GUID.
            string file = Helper.Helper.ScanFolderListFileSchedulerPrefix + guid;
            File.WriteAllLines(file, new[] { "/data/a", "/data/b" });
            using (var pop = new popSchedulerCustomScanSettings(guid))
            {
                pop.Show();
                var list = Field<BetterListView>(pop, "listFiles");
                // The first folder is drawn as the list's first row, where a click finds it.
                list.GetItemAt(30, 5).Checked = true;
                Handler(pop, "bnRemoveFolder_BtnClick");
                Handler(pop, "btnApply_Click");
            }
            // Remove drops the checked folder from the list and Apply writes the file, so only
            // "/data/b" is left.
            Assert.Equal(new[] { "/data/b" }, File.ReadAllLines(file));
            File.Delete(file);
        }

        [Fact]
        public void SchedulesAreAddedEditedToggledWithoutClashAndDeleted()
        {
            string dir = Directory.CreateDirectory(NewDir("avmanage-s")).FullName;
            // The times are 04:41 and 04:48 today; rows are told apart by time of day alone.
            DateTime time = DateTime.Today.AddHours(4).AddMinutes(41), later = time.AddMinutes(7);
            var form = AVTests.NewWindow();
            var page = (ManageScheduleScans)null;
            try
            {
                form.ShowPage(Page.ManageScheduleScans);
                page = Field<ManageScheduleScans>(form, "_shown");
                var list = Field<BetterListView>(page, "lista");
                Func<DateTime, BetterListViewItem> row = t => Row(list, o => ((ScanTask)o).StartDt.TimeOfDay == t.TimeOfDay);

                // A custom scan on Tuesdays; its folder list is chosen in the dialog the scheduler opens.
                Answering<popSchedulerCustomScanSettings>(c => { Field<BetterListView>(c, "listFiles").Items.Add(dir); Handler(c, "btnApply_Click"); },
                    () => Answering<popScheduler>(p =>
                    {
                        Field<KryptonCheckBox>(p, "_rbCustom").Checked = true;
                        Field<KryptonCheckBox[]>(p, "_days")[1].Checked = true;
                        Field<DateTimePicker>(p, "_time").Value = time;
                        Call(p, "Ok");
                    }, () => Handler(page, "btnAddNew_BtnClick")));
                var task = (ScanTask)row(time).Tag;
                Assert.Equal(TypeOfScan.Custom, task.ScanType.ScanToPerform);
                Assert.True(task.Tuesday && task.Enabled);
                Assert.Contains(dir, File.ReadAllText(Helper.Helper.ScanFolderListFileSchedulerPrefix + task.Guid));
                form.PgOverview.UpdateGui();
                // With an enabled schedule, the overview no longer says the next scheduled scan is
                // never.
                Assert.NotEqual(Strings.Overview_lbNextScheduled + " " + Strings.Never, Field<KryptonWrapLabel>(form.PgOverview, "lbNextScheduled").Text);

                row(time).Selected = true;
                // Editing moves the row from 04:41 to 04:48 but keeps the same task GUID.
                Answering<popScheduler>(p => { Field<DateTimePicker>(p, "_time").Value = later; Call(p, "Ok"); }, () => Handler(page, "btnEdit_BtnClick"));
                Assert.Null(row(time));
                Assert.Equal(task.Guid, ((ScanTask)row(later).Tag).Guid);

                row(later).Checked = true;
                Handler(page, "btnEnableDisable_BtnClick");
                Assert.False(((ScanTask)row(later).Tag).Enabled);

                // Another schedule takes the same time: the first one may not come back on.
                var other = new ScanTask { ScheduleID = ScheduledTasks.FindNextId(ScheduledTasks.LoadScanTasksAndPerformCleanup()), Enabled = true, StartDt = later, Tuesday = true,
                    ScanType = new ScanType(TypeOfScan.Quick), Arguments = "/minimize scheduler Quick " + Guid.Empty };
                ScheduledTasks.SaveScanTask(other);
                page.UpdateGui();
                list.Items.First(i => ((ScanTask)i.Tag).ScheduleID == task.ScheduleID).Checked = true;
                // Turning the first schedule back on would clash with it, so a popPlease dialog
                // appears and the stored task stays disabled.
                Assert.True(AVTests.Opens<popPlease>(() => Handler(page, "btnEnableDisable_BtnClick")));
                Assert.False(ScheduledTasks.LoadScanTasksAndPerformCleanup().Single(t => t.ScheduleID == task.ScheduleID).Enabled);

                // Both schedules at 04:48 are checked, so the delete removes both and no row at
                // that time remains.
                foreach (var item in list.Items) item.Checked = ((ScanTask)item.Tag).StartDt.TimeOfDay == later.TimeOfDay;
                page.btnDelete_BtnClick(null, EventArgs.Empty);
                Assert.Null(row(later));
                // The custom scan's folder list file is not removed by the delete above, so it is
                // deleted here.
                File.Delete(Helper.Helper.ScanFolderListFileSchedulerPrefix + task.Guid);
            }
            finally
            {
                AVTests.Shutdown(form);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void UpdatesShowStatusInstallNewDefinitionsIntoTheServiceAndCheckTheProgram()
        {
            string engine = AvSrvEngine.SavapiHelper.ProgramDataFolder + "/MotifLib";
            string source = Directory.CreateDirectory(NewDir("avmanage-u")).FullName;
            File.WriteAllText(Path.Combine(source, "avmanage.vdf"), "version 8.1.7.1\ndate 20261217\n");
            Environment.SetEnvironmentVariable("AVUPDATE_SOURCE", source);
            var form = AVTests.NewWindow();
            try
            {
                form.ShowPage(Page.ManageUpdates);
                var page = form.PgManageUpdates;
                Assert.Equal(Global.Proxy.DefinitionsVersion, Field<KryptonWrapLabel>(page, "lbVersionDef").Text);
                Assert.StartsWith("VDF: 8.1.0", Global.Proxy.DefinitionsVersion);
                Assert.NotEqual("", Field<KryptonWrapLabel>(page, "lbFrequency").Text);

                DateTime before = DateTime.Now.AddSeconds(-1);
                bool finished = false;
                Answering<PopUpdate>(p =>
                {
                    // A second timer watches the dialog until its cancel button reads Close, which
                    // marks the update as done. It then notes that it finished, stops itself and
                    // presses the button.
                    var timer = new System.Windows.Forms.Timer { Interval = 100 };
                    timer.Tick += (s, e) => { if (Field<AV.Buttons.TabSettings>(p, "bnCancel").Text == Strings.Close) { finished = true; timer.Dispose(); Handler(p, "bnCancel_BtnClick"); } };
                    timer.Start();
                }, () => Handler(page, "btnCheckForNewer_BtnClick"));
                Assert.True(finished);
                Assert.True(Global.Settings.UpdateDate >= before);
                // The service's engine reloaded the new definitions.
                Assert.Equal("VDF: 8.1.7", Global.Proxy.DefinitionsVersion);
                Assert.Equal(Global.Proxy.DefinitionsVersion, Field<KryptonWrapLabel>(page, "lbVersionDef").Text);
                Assert.Contains("VdfVersion = 8.1.7", Global.Proxy.GetOptions());

                // Nothing newer now: Cancel (the tool is done) closes the dialog.
                Answering<PopUpdate>(p => Handler(p, "bnCancel_BtnClick"), () => Handler(page, "btnCheckForNewer_BtnClick"));

                Assert.True(AVTests.Opens<popPlease>(() => Handler(page, "btnCheckForAVUpdates_BtnClick")));

                // A failed update (checksum error) is not told as having the latest definitions.
                var result = Global.UpdateResult;
                using (var pop = new PopUpdate(false))
                {
                    pop.GetType().GetMethod("OnThreatsUpdateFinished", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(pop, new object[] { new SavapiNET.UpdateFinishedEventArgs(SavapiNET.UpdateResult.CheckSumError) });
                    Assert.Equal(Strings.Threat_definitions_update_failed, Field<KryptonWrapLabel>(pop, "lbNoUpdate").Text);
                }
                Global.UpdateResult = result;
            }
            finally
            {
                // Removes the update source and the installed definition file with its index from
                // the engine folder, then reloads the engine so that later tests see the starting
                // definitions again.
                Environment.SetEnvironmentVariable("AVUPDATE_SOURCE", null);
                File.Delete(Path.Combine(engine, "avmanage.vdf"));
                File.Delete(Path.Combine(engine, "idx", "avmanage.vdf.idx"));
                Global.Proxy.ReloadEngine();
                AVTests.Shutdown(form);
                Directory.Delete(source, true);
            }
        }
    }
}
