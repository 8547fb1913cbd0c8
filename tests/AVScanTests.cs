/*
 * Scanning from the window program (AV): quick/full/custom scans from the Overview, the Scan page
 * and the tray, cancelling, cleaning the results, real-time detections, scheduled scans and USB drives,
 * against the service started by MainWindowFixture.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AV;
using AvSrvEngine;
using ComponentFactory.Krypton.Toolkit;
using ComponentOwl.BetterListView;
using Xunit;
using static Tests.AVTests;
using Global = Helper.Global;

namespace Tests
{
    /// <summary>
    /// Tests that drive scans through the window's own controls and private handlers, then check
    /// the pages the window ends on and the files left on disk. Each test builds its own window and
    /// shuts it down in a finally block, so one failing test does not leave a window behind for the
    /// next.
    /// </summary>
    public class AVScanTests : IClassFixture<MainWindowFixture>
    {
        /// <summary>
        /// The standard EICAR antivirus test string. Any file holding it is reported as a risk, so
        /// it yields one detection per file.
        /// </summary>
        const string Eicar = @"X5O!P%@AP[4\PZX54(P^)7CC)7}$EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*";
        /// <summary>
        /// Sample file contents that the results test expects the service to report, alongside
        /// EICAR, as four threats. Repairable must be disinfectable, because that test checks the
        /// marker is gone from the file afterwards.
        /// </summary>
        const string Repairable = "SECURITY-STANDIN-REPAIRABLE-VIRUS", Trojan = "SECURITY-STANDIN-TROJAN-SAMPLE", Adware = "SECURITY-STANDIN-ADWARE-SAMPLE";

        /// <summary>Runs the action while every open T window is given the answer.</summary>
        internal static bool Answering<T>(Action<T> answer, Action action, Func<bool> until = null) where T : Form
        {
            // Records each window that has been answered; HashSet.Add returns false for a window
            // already in the set, so each window gets the answer only once.
            var answered = new System.Collections.Generic.HashSet<Form>();
            // A Windows Forms timer ticks on the window thread while Pump calls DoEvents, so the
            // answer runs on the thread that owns the dialog, even while action blocks in a modal
            // ShowDialog.
            using (var timer = new Timer { Interval = 100 })
            {
                // The list is copied first because answering may close a form, and a closing form
                // leaves Application.OpenForms while the loop is still reading it.
                timer.Tick += (s, e) => { foreach (var f in Application.OpenForms.OfType<T>().Where(f => f.Visible && answered.Add(f)).ToList()) answer(f); };
                timer.Start();
                action();
                // Waits up to 60 s until at least one window has been answered and, if given,
                // until also holds. With until null the first answer ends the wait.
                Pump(() => answered.Count > 0 && (until == null || until()), 60000);
            }
            // Only reports whether any window was answered; a timeout of until alone does not make
            // this false.
            return answered.Count > 0;
        }

        /// <summary>
        /// Clicks every TabSettings button on the dialog whose text matches, through its inner
        /// KryptonButton field "btn". If none match, nothing happens.
        /// </summary>
        internal static void Press(Form dialog, string text)
        {
            foreach (var button in dialog.Controls.OfType<AV.Buttons.TabSettings>().Where(b => b.Text == text))
                Click(Field<KryptonButton>(button, "btn"));
        }

        /// <summary>
        /// Recreates the folder empty, dropping anything left by an earlier run. The contents
        /// become f0.txt, f1.txt and so on in argument order, and the results test relies on that
        /// index-to-file mapping: Folder("custom", Eicar, "clean") gives f0.txt holding EICAR and
        /// f1.txt holding "clean".
        /// </summary>
        static string Folder(string name, params string[] contents)
        {
            string dir = Path.Combine(Path.GetTempPath(), "avscan-" + name);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            for (int i = 0; i < contents.Length; i++)
                File.WriteAllText(Path.Combine(dir, "f" + i + ".txt"), contents[i]);
            return dir;
        }

        /// <summary>
        /// Walks the control tree depth first, giving each control before its own descendants, so
        /// buttons nested in panels of a dialog are found too.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        /// <summary>
        /// Icon objects cannot be compared directly, so each one is saved and its bytes turned into
        /// a Base64 string that Assert.Equal can compare by value.
        /// </summary>
        static string Bytes(System.Drawing.Icon icon)
        {
            var stream = new MemoryStream();
            icon.Save(stream);
            return Convert.ToBase64String(stream.ToArray());
        }

        internal static int FilesScanned(BaseForm form)
        {
            // A null label text is treated as empty, so the parse below fails and gives 0.
            string text = Field<KryptonWrapLabel>(form.PgScanInProgress, "lbFilesScaned").Text ?? "";
            int n;
            // Reads the number as the last space-separated word: text ending in " 42" gives 42.
            // Text whose last word is not a number gives 0, which callers treat as nothing scanned
            // yet.
            return int.TryParse(text.Split(' ').Last(), out n) ? n : 0;
        }

        /// <summary>The scan page shows the scan started; the scan is then stopped. Its results page is left to the
        /// custom scan's tests and the cancel test.</summary>
        internal static void Started(BaseForm form, TypeOfScan type)
        {
            Assert.Equal(Page.ScanInProgress, form.CurrentPage);
            Assert.Equal(type, Global.ScanType);
            // The elapsed-time label only gains text once the progress page is running, so this
            // shows the scan really started.
            Assert.True(Pump(() => Field<KryptonWrapLabel>(form.PgScanInProgress, "lbTimeElapsed").Text.Length > 0));
            // Stops the scan in the service so it does not run on into the next test.
            Global.Proxy.AbortScan();
        }

        [Fact]
        public void CustomScanFoldersAreAddedRemovedKeptAndScanned()
        {
            // The "custom" folder has one EICAR file and one clean file; the "other" folder has
            // one clean file.
            string infected = Folder("custom", Eicar, "clean"), other = Folder("other", "clean");
            // Removes the saved folder list, so the Scan page starts with an empty list.
            File.Delete(Helper.Helper.ScanFolderListFile);
            var form = NewWindow();
            try
            {
                // The Overview's custom-scan menu entry should switch the window to the Scan page.
                Field<ToolStripMenuItem>(form.PgOverview, "cmiCustomScan").PerformClick();
                Assert.Equal(Page.Scan, form.CurrentPage);
                var scan = form.PgScan;
                // An empty list asks for a folder.
                Assert.True(Opens<popPlease>(() => scan.btnScanNow_BtnClick(null, EventArgs.Empty)));
                // Each folder is added through the browse handler: Config.LastFolderPath is set to
                // the folder first, and every OK button in the open windows is pressed. The test
                // then expects that folder in the list file.
                foreach (string dir in new[] { infected, other })
                {
                    Config.LastFolderPath = dir;
                    Assert.True(Answering<Form>(f => { foreach (var ok in Descendants(f).OfType<Button>().Where(b => b.Text == "OK")) ok.PerformClick(); },
                        () => Handler(scan, "btnBrowseFolder_BtnClick"), () => true));
                }
                // The list file keeps the folders one per line, in the order they were added.
                Assert.Equal(new[] { infected, other }, File.ReadAllLines(Helper.Helper.ScanFolderListFile));
                var list = Field<BetterListView>(scan, "listFiles");
                // Checking an item marks it for the remove handler, which should rewrite the list
                // file without it.
                list.Items.First(i => i.Text == other).Checked = true;
                Handler(scan, "bnRemoveFolder_BtnClick");
                Assert.Equal(new[] { infected }, File.ReadAllLines(Helper.Helper.ScanFolderListFile));

                scan.btnScanNow_BtnClick(null, EventArgs.Empty);
                Assert.True(Pump(() => form.CurrentPage == Page.ScanFinished, 30000));
                Assert.Equal(TypeOfScan.Custom, Global.ScanType);
                // The trace count of 1 and the file count of 2 both come from the "custom"
                // folder's two files. The removed folder's file must not be scanned.
                Assert.Equal("1", Field<KryptonWrapLabel>(form.PgScanFinished, "lbTracesFilesStr").Text);
                Assert.Equal("2", Field<KryptonWrapLabel>(form.PgScanFinished, "lbFilesScannedStr").Text);
            }
            finally
            {
                Shutdown(form);
                // Deleted after shutdown so later tests find no folder list left by this one.
                File.Delete(Helper.Helper.ScanFolderListFile);
            }
        }

        [Fact]
        public void ResultsAreCleanedByTheActionChosenForEachAndShowDetails()
        {
            // f0.txt to f3.txt hold EICAR, Repairable, Trojan and Adware, in that order.
            string dir = Folder("results", Eicar, Repairable, Trojan, Adware);
            // The custom scan reads its folders from this list file, which names only this folder.
            File.WriteAllText(Helper.Helper.ScanFolderListFile, dir + Environment.NewLine);
            var form = NewWindow();
            try
            {
                form.PgScan.rbC.Checked = true;
                // Starts the scan directly on the progress page, then shows that page, instead of
                // going through the Scan page's button.
                form.PgScanInProgress.StartScan(new Helper.ScanType(TypeOfScan.Custom), RunType.Manual);
                form.ShowPage(Page.ScanInProgress);
                Assert.True(Pump(() => form.CurrentPage == Page.ScanFinished, 30000));
                var page = form.PgScanFinished;
                var list = Field<BetterListView>(page, "listThreats");
                Assert.Equal(4, list.Items.Count);
                // One action per file, chosen from the action drop-down (its items' Tags are the codes).
                string[] actions = { "0", "1", "2", "3" };   // quarantine, disinfect, delete, ignore
                var menu = Field<ContextMenuStrip>(page, "contextMenu");
                // For each file i, only that file's row is selected and the private itm_Click runs
                // with the menu item whose Tag equals actions[i]. So f0 gets "0", f1 gets "1", f2
                // gets "2" and f3 gets "3".
                for (int i = 0; i < 4; i++)
                {
                    foreach (var item in list.Items) item.Selected = false;
                    // Rows are found by file name, so the order of rows in the list does not
                    // matter.
                    list.Items.First(it => ((FileStatusDataSer)it.Tag).FileDetails.Name.EndsWith("f" + i + ".txt")).Selected = true;
                    page.GetType().GetMethod("itm_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(page, new object[] { menu.Items.OfType<ToolStripMenuItem>().First(m => (string)m.Tag == actions[i]), EventArgs.Empty });
                }
                // Select-all toggles. Rows start checked, so the first call unchecks all of them
                // and the second checks all four again before cleaning.
                Handler(page, "bnSelectAll_BtnClick");
                Assert.Empty(list.CheckedItems);
                Handler(page, "bnSelectAll_BtnClick");
                Assert.Equal(4, list.CheckedItems.Count);
                Handler(page, "bnClean_BtnClick");

                // Each file should end up as its action leaves it: f0 quarantined and gone, f1
                // disinfected and no longer holding its marker, f2 deleted, and f3 ignored with
                // its content unchanged.
                Assert.False(File.Exists(Path.Combine(dir, "f0.txt")));
                Assert.DoesNotContain(Repairable, File.ReadAllText(Path.Combine(dir, "f1.txt")));
                Assert.False(File.Exists(Path.Combine(dir, "f2.txt")));
                Assert.Equal(Adware, File.ReadAllText(Path.Combine(dir, "f3.txt")));
                // Column 5 of every row must show the text that GetCleanResultStr gives for that
                // row's clean result.
                foreach (var item in list.Items)
                    Assert.Equal(ScanFinished.GetCleanResultStr(((FileStatusDataSer)item.Tag).CleanResult), item.SubItems[5].Text);
                // Three risks count as cleaned, from quarantine, disinfect and delete; the ignored
                // file is not counted.
                Assert.Equal("3", Field<KryptonWrapLabel>(page, "lbRisksCleanedStr").Text);

                list.Items[0].Selected = true;
                // Double-clicking the selected first row should open its risk-details window.
                Assert.True(Opens<PopRiskDetails>(() => Handler(page, "listaThreats_DoubleClick")));
            }
            finally
            {
                Shutdown(form);
                File.Delete(Helper.Helper.ScanFolderListFile);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ProtectionFromTrayFindsNewInfectedFileAndPopupCleansIt()
        {
            var form = NewWindow();
            string dir = Folder("realtime");
            try
            {
                // Turning protection on from the tray must set the setting and switch the tray
                // icon to the normal one.
                Field<ToolStripMenuItem>(form.TrayIcon, "_miEnableActive").PerformClick();
                Assert.True(Global.Settings.ApEnabled);
                var notify = Field<NotifyIcon>(form.TrayIcon, "_notify");
                Assert.Equal(Bytes(AV.Properties.Resources.tray_main), Bytes(notify.Icon));
                // The service turns protection on in the background: a new file is written every few seconds until one is found.
                string file = null;
                // Every 3 s a new EICAR file with a unique tick-based name is written, and file
                // keeps the latest name.
                using (var writer = new Timer { Interval = 3000 })
                {
                    writer.Tick += (s, e) => File.WriteAllText(file = Path.Combine(dir, DateTime.Now.Ticks + ".txt"), Eicar);
                    // The first PopFound stops the writer and presses OK. The wait then lasts
                    // until the latest file has been removed and no PopFound is still visible.
                    Assert.True(Answering<PopFound>(p => { writer.Stop(); Handler(p, "bnOk_BtnClick"); }, writer.Start, () => !File.Exists(file) && !Application.OpenForms.OfType<PopFound>().Any(f => f.Visible)));
                }

                // Turning protection off from the tray clears the setting and shows the disabled
                // icon.
                Field<ToolStripMenuItem>(form.TrayIcon, "_miDisableActive").PerformClick();
                Assert.False(Global.Settings.ApEnabled);
                Assert.Equal(Bytes(AV.Properties.Resources.tray_main_disabled), Bytes(notify.Icon));
            }
            finally
            {
                // Protection is turned off both in the settings and in the service, whatever
                // happened in the test.
                Global.Settings.ApEnabled = false;
                Global.Proxy.SetApEnable(false);
                Shutdown(form);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SchedulerArgumentsAtFirstStartRunThatScan()
        {
            // A fresh GUID names the schedule, so its folder-list file cannot clash with another
            // run's.
            var schedule = Guid.NewGuid();
            string dir = Folder("scheduler", "clean");
            // A scheduled scan's folders are read from a file named by the prefix followed by the
            // schedule's GUID.
            File.WriteAllText(Helper.Helper.ScanFolderListFileSchedulerPrefix + schedule, dir + Environment.NewLine);
            // The window is started with the scheduler's arguments: the type "Folders" and the
            // schedule ID. No control is touched, so the scan must start on its own.
            var form = NewWindow(false, false, "scheduler", "Folders", schedule.ToString());
            try
            {
                Assert.True(Pump(() => form.CurrentPage == Page.ScanFinished, 30000));
                Assert.Equal(TypeOfScan.Custom, Global.ScanType);
                // The folder holds one clean file, so exactly one file is scanned.
                Assert.Equal("1", Field<KryptonWrapLabel>(form.PgScanFinished, "lbFilesScannedStr").Text);
            }
            finally
            {
                Shutdown(form);
                File.Delete(Helper.Helper.ScanFolderListFileSchedulerPrefix + schedule);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void NewRemovableDriveIsOfferedAScanOnlyWhenSettingIsOn()
        {
            string drive = Folder("usb", Eicar, "clean");
            var form = NewWindow();
            // The setting is global, so its value is saved here and restored in finally.
            bool setting = Global.Settings.ScanUsbOnInsertation;
            try
            {
                // The detector the window made raises its arrival for a folder standing for the drive.
                var detector = Field<DriveDetector>(form, "_drives");
                // DeviceArrived's backing delegate is read by reflection and each handler is
                // called with the detector as sender and the folder's path as the drive. This is
                // what a real arrival would raise.
                Action arrive = () => ((MulticastDelegate)typeof(DriveDetector).GetField("DeviceArrived", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .GetValue(detector)).DynamicInvoke(detector, new DriveDetectorEventArgs(drive));
                // With the setting off, an arrival must not open the UsbInserted question.
                Global.Settings.ScanUsbOnInsertation = false;
                Assert.False(Opens<UsbInserted>(arrive));
                Global.Settings.ScanUsbOnInsertation = true;
                // Yes scans the drive's mount point (not /, Mono's root of every DriveInfo) and finds what is on it.
                Assert.True(Answering<UsbInserted>(u => u.DialogResult = DialogResult.Yes, arrive, () => form.CurrentPage == Page.ScanFinished));
                Assert.Equal(Page.ScanFinished, form.CurrentPage);
                // Two files are scanned and one trace is found, the EICAR file, which shows the
                // folder itself was scanned.
                Assert.Equal("2", Field<KryptonWrapLabel>(form.PgScanFinished, "lbFilesScannedStr").Text);
                Assert.Equal("1", Field<KryptonWrapLabel>(form.PgScanFinished, "lbTracesFilesStr").Text);
            }
            finally
            {
                // Restored before shutdown, so other tests see the setting as it was.
                Global.Settings.ScanUsbOnInsertation = setting;
                Shutdown(form);
                Directory.Delete(drive, true);
            }
        }

        [Fact]
        public void DeepScanFromTrayStartsItsRiskCountAtZero()
        {
            string dir = Folder("count", Eicar);
            var form = NewWindow();
            try
            {
                // A custom scan given its folder directly through Folders, not through a list
                // file; it should find the one EICAR file.
                form.PgScanInProgress.StartScan(new Helper.ScanType(TypeOfScan.Custom) { Folders = new System.Collections.Generic.List<string> { dir } }, RunType.Manual);
                form.ShowPage(Page.ScanInProgress);
                Assert.True(Pump(() => form.CurrentPage == Page.ScanFinished, 30000));
                // With one risk counted by the scan that just ended, a deep scan is started from
                // the tray.
                Field<ToolStripMenuItem>(form.TrayIcon, "_miDeepScan").PerformClick();
                // The new scan's risk label must read 0 at once, not the 1 left over from the
                // previous scan.
                Assert.Equal(string.Format(AV.Translation.Strings.ScanInProgress_OnRiskDetected_Risks_detected___0, 0), Field<KryptonWrapLabel>(form.PgScanInProgress, "lbRiskDetected").Text);
                Global.Proxy.AbortScan();
                // Waits for the aborted scan to reach its results page before shutting down.
                Assert.True(Pump(() => form.CurrentPage == Page.ScanFinished, 30000));
            }
            finally { Shutdown(form); Directory.Delete(dir, true); }
        }
    }

    /// <summary>Scans of the whole disk, with a service of their own: a stopped scan of / goes on in the service and
    /// would mix into the other scans' results.</summary>
    public class AVWholeDiskScanTests : IClassFixture<MainWindowFixture>
    {
        /// <summary>
        /// Only the quick-scan item is in the list, so the loop runs once with TypeOfScan.Quick.
        /// </summary>
        [Fact]
        public void QuickScanStartsFromOverviewDropDownAndButton()
        {
            var form = NewWindow();
            try
            {
                var overview = form.PgOverview;
                foreach (var item in new[] { "cmiQuickScan" })
                {
                    // The private SetScanType_Click runs with the menu item as sender to choose
                    // the scan type, and the scan button then starts it.
                    overview.GetType().GetMethod("SetScanType_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(overview, new object[] { Field<ToolStripMenuItem>(overview, item), EventArgs.Empty });
                    Handler(overview, "btnScan_BtnClick");
                    AVScanTests.Started(form, item == "cmiQuickScan" ? TypeOfScan.Quick : TypeOfScan.Full);
                }
            }
            finally { Shutdown(form); }
        }

        [Fact]
        public void CancelAskedNoKeepsScanningYesShowsWhatWasScanned()
        {
            var form = NewWindow();
            try
            {
                // Starts a deep scan from the tray menu.
                Field<ToolStripMenuItem>(form.TrayIcon, "_miDeepScan").PerformClick();
                // Waits until files are being counted, so the cancel arrives in the middle of a
                // scan.
                Assert.True(Pump(() => AVScanTests.FilesScanned(form) > 0, 30000));
                // The first cancel request is answered with the dialog's Cancel button, which must
                // leave the scan running on its progress page.
                Assert.True(AVScanTests.Answering<popCancelScan>(p => AVScanTests.Press(p, AV.Translation.Strings.Cancel),
                    () => form.PgScanInProgress.btnCancel_BtnClick(null, EventArgs.Empty)));
                Assert.Equal(Page.ScanInProgress, form.CurrentPage);
                // The second request is answered Yes, and the wait lasts until the results page is
                // shown.
                Assert.True(AVScanTests.Answering<popCancelScan>(p => AVScanTests.Press(p, AV.Translation.Strings.Yes),
                    () => form.PgScanInProgress.btnCancel_BtnClick(form.TrayIcon, EventArgs.Empty), () => form.CurrentPage == Page.ScanFinished));
                Assert.True(form.PgScanInProgress.IsCancelled);
                Assert.Equal(Page.ScanFinished, form.CurrentPage);
                // A cancelled scan still shows a non-zero count of the files scanned before it
                // stopped.
                Assert.True(int.Parse(Field<KryptonWrapLabel>(form.PgScanFinished, "lbFilesScannedStr").Text) > 0);
            }
            finally { Shutdown(form); }
        }
    }
}
