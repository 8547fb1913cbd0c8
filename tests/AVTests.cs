/*
 * Tests of the main window program (AV): start-up page, navigation, help, commands from a
 * second start, the crash reporter and the trial gates. The fixture starts the service and the
 * backoffice stand-in and connects the proxy as Program.Main does; each test builds its own main
 * window and ends it through the tray's Shutdown.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AV;
using AV.Translation;
using Bo;
using ComponentFactory.Krypton.Toolkit;
using Xunit;
using Global = Helper.Global;

namespace Tests
{
    /// <summary>
    /// Shared by each test class that uses it: xUnit builds it once per class and disposes it after
    /// the class's last test.
    /// </summary>
    public sealed class MainWindowFixture : IDisposable
    {
        readonly BackofficeServer _backoffice = new BackofficeServer();
        readonly System.Diagnostics.Process _service;
        readonly bool _apEnabled;

        public MainWindowFixture()
        {
            // unshare runs the service in its own mount and PID namespaces, and --kill-child ends
            // the service when unshare is killed in Dispose.
            var psi = new System.Diagnostics.ProcessStartInfo("unshare", "-m --pid --fork --kill-child --mount-proc mono AvSrvEngine.exe")
                { WorkingDirectory = BackofficeServer.BuildDir, UseShellExecute = false };
            // MONO_IOMAP=all makes Mono treat paths case-insensitively and accept backslashes.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            _service = System.Diagnostics.Process.Start(psi);
            new Backoffice(null, true);
            var loaded = new ManualResetEvent(false);
            // Retries CreateProxy every 500 ms until it succeeds, failing the fixture if that
            // takes 60 s. The callback passed in sets loaded.
            for (var end = DateTime.Now.AddSeconds(60); !Global.CreateProxy(() => loaded.Set()); Thread.Sleep(500))
                Assert.True(DateTime.Now < end);
            // Waits up to 20 s for the callback, but goes on even if it never comes.
            loaded.WaitOne(20000);
            // Real-time detections of other tests' files would open their pop-up over these tests.
            _apEnabled = Global.Settings.ApEnabled;
            Global.Settings.ApEnabled = false;
            Global.Proxy.SetApEnable(false);
        }

        public void Dispose()
        {
            // The proxy is disposed before the service is killed and waited for, so the connection
            // closes while the service is still running.
            Global.Settings.ApEnabled = _apEnabled;
            Global.Proxy.Dispose();
            _backoffice.Dispose();
            _service.Kill();
            _service.WaitForExit();
        }
    }

    public class AVTests : IClassFixture<MainWindowFixture>
    {
        /// <summary>
        /// Public and non-public instance members, so tests can reach private fields and event
        /// handlers.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        readonly MainWindowFixture _fixture;

        public AVTests(MainWindowFixture fixture)
        {
            _fixture = fixture;
        }

        internal static T Field<T>(object owner, string name)
        {
            // Looks the field up on the runtime type. A name that is not found makes GetField
            // return null and this line throw.
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        internal static void Handler(object owner, string name)
        {
            // Calls an event handler by name with a null sender and EventArgs.Empty, so the
            // handler must take exactly those two parameters.
            owner.GetType().GetMethod(name, Any).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        internal static void Click(Control control)
        {
            // Calls the protected OnClick, which also works for labels and other controls that
            // have no PerformClick.
            typeof(Control).GetMethod("OnClick", Any).Invoke(control, new object[] { EventArgs.Empty });
        }

        internal static bool Pump(Func<bool> done, int ms = 5000)
        {
            // Processes window messages every 20 ms until done holds or ms runs out; the default
            // is 5 s.
            for (var end = DateTime.Now.AddMilliseconds(ms); !done() && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            // Checks once more after the loop, so a condition that turns true right at the
            // deadline still counts.
            return done();
        }

        /// <summary>Runs the action and tells whether it opened a T window, which is closed at once.</summary>
        internal static bool Opens<T>(Action action) where T : Form
        {
            bool shown = false;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // Every open T window marks shown and is closed; the list is copied first because
                // closing changes OpenForms.
                timer.Tick += (s, e) => { foreach (var f in Application.OpenForms.OfType<T>().ToList()) { shown = true; f.Close(); } };
                timer.Start();
                action();
                // Gives the action's window up to 2 s to appear.
                Pump(() => shown, 2000);
            }
            return shown;
        }

        /// <summary>A fresh main window as Program.Main makes it (the tray is one per program, so it starts anew).</summary>
        internal static BaseForm NewWindow(bool registered = false, bool expired = false, params string[] args)
        {
            // Set before the window is built, so the new window starts with these registration and
            // trial states.
            Global.IsRegistered = registered;
            Global.TrialExpired = expired;
            // Clears the static _formlessTray field by reflection, so the new window's tray is
            // built anew instead of reusing the last test's.
            typeof(BaseForm).Assembly.GetType("AV.FormlessTray").GetField("_formlessTray", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            var form = new BaseForm(args);
            form.Show();
            // Waits up to 5 s for the window to show.
            Pump(() => form.Visible);
            return form;
        }

        internal static void Shutdown(BaseForm form)
        {
            Field<ToolStripMenuItem>(form.TrayIcon, "_miShutdown").PerformClick();
            // Shutdown must dispose the window within Pump's default 5 s.
            Assert.True(Pump(() => form.IsDisposed));
        }

        [Fact]
        public void StartShowsOverviewWithProtectionDefinitionsScansAndTrial()
        {
            var form = NewWindow();
            var overview = form.PgOverview;
            Assert.Equal(Page.Overview, form.CurrentPage);
            Assert.True(overview.Visible);
            // The fixture has turned protection off, so its status reads Disabled.
            Assert.Equal(Strings.Overview_UpdateGui_Disabled, Field<KryptonWrapLabel>(overview, "lbApStatus").Text);
            Assert.StartsWith(Strings.Overview_lbThreatDefinition, Field<KryptonWrapLabel>(overview, "lbThreatDefinition").Text);
            Assert.StartsWith(Strings.Overviev_lbLastScan, Field<KryptonWrapLabel>(overview, "lbLastScan").Text);
            // With no scheduled scan, the next-scan label ends in Never.
            Assert.Equal(Strings.Overview_lbNextScheduled + " " + Strings.Never, Field<KryptonWrapLabel>(overview, "lbNextScheduled").Text);
            Assert.Equal(30, Global.TrialWillLastDays);
            // Expiry is today plus the trial days not yet used: if TrialDays() returns 4, the date
            // is 26 days from today.
            Assert.Equal(DateTime.Now.AddDays(30 - Helper.Helper.TrialDays()).ToShortDateString(), Field<KryptonWrapLabel>(overview, "lbExpDate").Text);
            Shutdown(form);
        }

        [Fact]
        public void DefinitionsStatusFollowsLastUpdateResult()
        {
            // An Overview page built on its own, with no main window.
            var overview = new Overview();
            var status = Field<KryptonWrapLabel>(overview, "lbNeedUpdate");
            // Each update result paired with the status text it should show; Updated and
            // ConnectionError both expect the "needs update" text.
            var expected = new[]
            {
                Tuple.Create(SavapiNET.UpdateResult.LatestDatabase, Strings.Overview_SetDefinitionsStatusImage_UP_TO_DATE),
                Tuple.Create(SavapiNET.UpdateResult.Updated, Strings.Overview_lbNeedUpdate),
                Tuple.Create(SavapiNET.UpdateResult.ConnectionError, Strings.Overview_lbNeedUpdate),
                Tuple.Create(SavapiNET.UpdateResult.UpdateTimeout, Strings.UNABLE_TO_CHECK),
            };
            foreach (var pair in expected)
            {
                // The result is set globally before the status is refreshed, and the label is then
                // compared.
                Global.UpdateResult = pair.Item1;
                overview.SetDefinitionsStatusImage();
                Assert.Equal(pair.Item2, status.Text);
            }
        }

        [Fact]
        public void NavigatesHubsTheirPagesBackAndToTrayAndOut()
        {
            var form = NewWindow();
            var hubs = new[] { Page.Manage, Page.Tools };
            foreach (var hub in hubs)
            {
                Click(Field<KryptonWrapLabel>(form, hub == Page.Manage ? "lbManage" : "lbTools"));
                Assert.Equal(hub, form.CurrentPage);
                // _shown holds the page the window is currently showing.
                var hubPage = Field<Control>(form, "_shown");
                // The tiles are copied first, since clicking them changes which page is shown.
                foreach (var tile in hubPage.Controls.OfType<AV.Buttons.ImageButton>().ToList())
                {
                    Click(tile);
                    // Each tile's Name is the name of the Page member it opens.
                    Assert.Equal(tile.Name, form.CurrentPage.ToString());
                    // Pages that load in the background show a wait box until they are done.
                    Assert.True(Pump(() => !Application.OpenForms.OfType<popPleaseWait>().Any(p => p.Visible), 20000));
                    var page = Field<Control>(form, "_shown");
                    Assert.True(page.Visible);
                    // The shown page must be the parent of the lbOverview label.
                    Assert.Same(page, Field<KryptonWrapLabel>(form, "lbOverview").Parent);
                    // Back from a hub's page returns to that hub.
                    Handler(page, "btnBack_BtnClick");
                    Assert.Equal(hub, form.CurrentPage);
                }
            }
            Click(Field<KryptonWrapLabel>(form, "lbOverview"));
            Assert.Equal(Page.Overview, form.CurrentPage);

            // Minimizing from the Overview hides the window, and the tray's Open entry shows it
            // again.
            Handler(form.PgOverview, "btnMin_BtnClick");
            Assert.False(form.Visible);
            Field<ToolStripMenuItem>(form.TrayIcon, "_miOpenMain").PerformClick();
            Assert.True(form.Visible);
            Shutdown(form);
        }

        [Fact]
        public void HelpLinkOpensSupportPageAndIconOpensHelpOverlay()
        {
            // A stand-in xdg-open (the opener GotoWeb uses) records the address it is given.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "avtests-open")).FullName;
            // PATH is saved so finally can restore it.
            string opened = Path.Combine(dir, "opened.txt"), path = Environment.GetEnvironmentVariable("PATH");
            // The script writes its first argument, the address it was asked to open, to
            // opened.txt.
            File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(dir, "xdg-open")).WaitForExit();
            // The folder is put first on PATH so this xdg-open is found before any other.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            var form = NewWindow();
            try
            {
                Handler(form.PgOverview, "lbHelp_Click");
                Assert.True(Pump(() => File.Exists(opened)));
                // The support address must be what GotoWeb handed to xdg-open, and it must point
                // at the local server.
                Assert.Equal(Global.Support, File.ReadAllText(opened).Trim());
                Assert.StartsWith("http://localhost", Global.Support);

                Assert.True(Opens<popHelp>(() => Handler(form.PgOverview, "pbHelp_Click")));
            }
            finally
            {
                // PATH is restored before anything else in cleanup.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(dir, true);
                Shutdown(form);
            }
        }

        [Fact]
        public void SecondStartOfTheProgramHandsOverAndExits()
        {
            // The service-control stand-in knows a running service by its pid file.
            string pidFile = Path.Combine(BackofficeServer.BuildDir, "AvSrv.pid");
            // Writes the fixture's service PID, so the started program sees the service as
            // running.
            File.WriteAllText(pidFile, Field<System.Diagnostics.Process>(_fixture, "_service").Id.ToString());
            var psi = new System.Diagnostics.ProcessStartInfo("mono", "Security.exe") { WorkingDirectory = BackofficeServer.BuildDir, UseShellExecute = false };
            // Counts "Processes number" entries in the shared log; Split gives one more piece than
            // there are entries, so two entries give 3.
            Func<int> checks = () => (Helper.Logger.LogText ?? "").Split(new[] { "Processes number" }, StringSplitOptions.None).Length;
            int before = checks();
            using (var first = System.Diagnostics.Process.Start(psi))
            {
                // As a user would, start again once the first start has passed its single-instance check.
                for (var end = DateTime.Now.AddSeconds(60); checks() == before && DateTime.Now < end; Thread.Sleep(200)) { }
                using (var second = System.Diagnostics.Process.Start(psi))
                {
                    // The second copy should hand its command over to the first copy and exit
                    // within 60 s.
                    bool exited = second.WaitForExit(60000);
                    // Copies still running are killed and the PID file removed before the assert,
                    // so a failure leaves nothing behind.
                    foreach (var p in new[] { first, second })
                        if (!p.HasExited) p.Kill();
                    File.Delete(pidFile);
                    Assert.True(exited);
                }
            }
        }

        [Fact]
        public void CopyStartedByAnEndingCopyRunsOn()
        {
            // As BaseForm.Restart does after a language change: a copy (here a script whose command line names Security.exe)
            // starts the new copy and ends a moment later; the new copy must not hand "show" to it and exit.
            string pidFile = Path.Combine(BackofficeServer.BuildDir, "AvSrv.pid"), newPid = Path.Combine(BackofficeServer.BuildDir, "restarted.pid");
            File.WriteAllText(pidFile, Field<System.Diagnostics.Process>(_fixture, "_service").Id.ToString());
            // The snippet starts Security.exe, writes the new copy's PID to restarted.pid in the
            // build folder, and stays alive 5 s. The new copy therefore makes its single-instance
            // check while its parent is still running.
            string restart = "System.IO.File.WriteAllText(\"restarted.pid\", System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(\"mono\", \"Security.exe\") { UseShellExecute = false }).Id.ToString()); System.Threading.Thread.Sleep(5000);";
            // csharp.exe is looked for in the same folder as the core library.
            string csharp = Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "csharp.exe");
            var psi = new System.Diagnostics.ProcessStartInfo("mono", csharp + " -e '" + restart + "'") { WorkingDirectory = BackofficeServer.BuildDir, UseShellExecute = false };
            using (var old = System.Diagnostics.Process.Start(psi))
            {
                Assert.True(old.WaitForExit(60000));
                int copy = int.Parse(File.ReadAllText(newPid));
                // Gives the new copy 5 s after its parent ended to decide whether to hand over and
                // exit.
                Thread.Sleep(5000);
                // The command line must still name Security.exe, so an unrelated process that
                // reused the PID does not count.
                bool runs = File.Exists("/proc/" + copy + "/cmdline") && File.ReadAllText("/proc/" + copy + "/cmdline").Contains("Security.exe");
                if (runs) System.Diagnostics.Process.GetProcessById(copy).Kill();
                File.Delete(pidFile);
                File.Delete(newPid);
                Assert.True(runs);
            }
        }

        [Fact]
        public void CommandsLeftBySecondStartAreCarriedOutByRunningWindow()
        {
            var form = NewWindow();
            // Minimizing hides the window, so the "show" command has a visible effect to check.
            form.MinimazeForm();
            Assert.False(form.Visible);
            // Leaves a "show" command for the running window, which should then become visible
            // again.
            CommandWatcher.CreateCommand("show");
            Assert.True(Pump(() => form.Visible));

            // A scheduled custom scan: the schedule's folder list names one small folder.
            var schedule = Guid.NewGuid();
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "avtests-scheduled")).FullName;
            File.WriteAllText(Path.Combine(dir, "clean.txt"), "nothing here");
            File.WriteAllText(Helper.Helper.ScanFolderListFileSchedulerPrefix + schedule, dir + Environment.NewLine);
            // A scan command has the form scan|type|schedule ID; the window should read this
            // schedule's folder list and scan it.
            CommandWatcher.CreateCommand("scan|Folders|" + schedule);
            Assert.True(Pump(() => form.CurrentPage == Page.ScanInProgress || form.CurrentPage == Page.ScanFinished)); // a small scan may end within one pump
            Assert.True(Pump(() => form.CurrentPage == Page.ScanFinished, 60000));
            Assert.Equal(AvSrvEngine.TypeOfScan.Custom, Global.ScanType);
            File.Delete(Helper.Helper.ScanFolderListFileSchedulerPrefix + schedule);
            Directory.Delete(dir, true);
            Shutdown(form);
        }

        [Fact]
        public void ScansInARowEndOnResultsWithTrayBalloonsMadeOnTheWindowsThread()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "avtests-balloons")).FullName;
            File.WriteAllText(Path.Combine(dir, "clean.txt"), "nothing here");
            File.WriteAllText(Helper.Helper.ScanFolderListFile, dir + Environment.NewLine);
            // Forms open before the test are kept, so only the windows this test creates are
            // checked.
            var before = Application.OpenForms.Cast<Form>().ToList();
            // The service calls back one window only: copies started by other tests here may have taken it.
            Global.Proxy.Subscribe();
            var form = NewWindow();
            try
            {
                // The default online configuration offers the trial: each results page shows a balloon of its own as well.
                Assert.True(Global.Trialenabled);
                // Three custom scans run one after another, each waited on until its results page
                // shows.
                for (int i = 0; i < 3; i++)
                {
                    form.PgScanInProgress.StartScan(new Helper.ScanType(AvSrvEngine.TypeOfScan.Custom), AvSrvEngine.RunType.Manual);
                    form.ShowPage(Page.ScanInProgress);
                    Assert.True(Pump(() => form.CurrentPage == Page.ScanFinished, 30000));
                }
                // The scan's balloons come from the service's callbacks; Mono's X11 layer hangs on windows made off the window's thread.
                string done = string.Format(Strings.FormlessTray_ScanController_ScanProgressStateCB__0__has_completed_a_scan_, Setup.LabelSetup.LabelName);
                // One of the new windows must be the balloon whose text is the completed-scan
                // message.
                Assert.True(Pump(() => Application.OpenForms.Cast<Form>().Except(before).Any(f => f.Text == done)));
                // InvokeRequired is true for a form made on another thread, so none of the new
                // windows may have it.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>().Except(before), f => f.InvokeRequired);
            }
            finally
            {
                Shutdown(form);
                File.Delete(Helper.Helper.ScanFolderListFile);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CrashReporterSendsReportToBackoffice()
        {
            // The report reaching the server shows in the text Logged returns for this action.
            string logged = BackofficeServer.Logged(() =>
            {
                using (var reporter = new CrashReporter(new InvalidOperationException("test crash")))
                {
                    reporter.Show();
                    // Sends the report through the button labelled "Send report".
                    reporter.Controls.OfType<Button>().First(b => b.Text == "Send report").PerformClick();
                    // Once sent, the reporter must be closed or hidden.
                    Assert.True(reporter.IsDisposed || !reporter.Visible);
                }
            });
            Assert.Contains("crash report: bugreport=1", logged);
        }

        [Fact]
        public void StartupRunEntryIsWrittenAndRemovedUnderOneName()
        {
            // Program.RegisterInStartup is private and static, so it is called by reflection with
            // true to add the entry and false to remove it.
            var register = typeof(BaseForm).Assembly.GetType("AV.Program").GetMethod("RegisterInStartup", BindingFlags.NonPublic | BindingFlags.Static);
            // Reads the current user's Run value named by the label name without spaces. Both the
            // add and the removal must use this one name.
            Func<object> entry = () => Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").GetValue(Setup.LabelSetup.LabelNameNoSpace);
            register.Invoke(null, new object[] { true });
            // The entry is the quoted path of the executable followed by /minimize.
            Assert.EndsWith(".exe\" /minimize", (string)entry());
            register.Invoke(null, new object[] { false });
            Assert.Null(entry());
        }

        [Fact]
        public void ExpiredTrialGatesShowExpiredAndTurnProtectionOff()
        {
            // Protection is on before start, so the test shows that an expired trial turns it off.
            Global.Settings.ApEnabled = true;
            var form = NewWindow(registered: false, expired: true);
            try
            {
                Assert.False(Global.Settings.ApEnabled);
                // Each of these five entry points must open the expired notice instead of doing
                // its work.
                Assert.True(Opens<popExpired>(() => Handler(form.PgOverview, "btnRisk_BtnClick")));
                Assert.True(Opens<popExpired>(() => Handler(form.PgOverview, "btnUpdate_BtnClick")));
                Assert.True(Opens<popExpired>(() => form.PgScan.btnScanNow_BtnClick(null, EventArgs.Empty)));
                Assert.True(Opens<popExpired>(() => Handler(form.TrayIcon, "OnUpdatesClick")));
                Assert.True(Opens<popExpired>(() => form.RunCommand("scan|Quick|" + Guid.Empty)));
                // The window stays on the Overview, so the scan command started no scan.
                Assert.Equal(Page.Overview, form.CurrentPage);
            }
            finally
            {
                Shutdown(form);
                // Resets the global trial state and protection setting for the tests that follow.
                Global.TrialExpired = false;
                Global.Settings.ApEnabled = false;
            }
        }
    }
}
