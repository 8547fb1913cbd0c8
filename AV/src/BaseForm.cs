/*
 * The main window. It owns the shared header (page links, version, web address, settings) and
 * hosts one page at a time: the home, scan and scan result pages are built at start, the Manage
 * and Tools pages and their sub-pages on first use. ShowPage moves the header onto the page shown
 * and refreshes it. The window also builds the tray icon, starts the home page's status worker,
 * watches for commands from later starts (CommandWatcher) and tells the tray about new drives.
 * Minimize and close hide the window to the tray; Shutdown from the tray menu ends the program.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AV.Translation;
using AvSrvEngine;
using ComponentFactory.Krypton.Toolkit;
using Helper;
using AVGlobal = Helper.Global;

namespace AV
{
    /// <summary>
    /// Each page is a full-size child control of this form, and only one is visible at a time. The
    /// header controls are real children that move from page to page, because a control can have
    /// only one parent. The borderless 850×550 window is moved through MoveMouse. Closing it hides
    /// it unless the close came from CloseFromTray.
    /// </summary>
    public class BaseForm : Form
    {
        /// <summary>
        /// Screen DPI over 96; the pages scale their column widths and menus by it.
        /// </summary>
        public static float DpiRatio = 1f;

        private KryptonWrapLabel lbOverview;
        private KryptonWrapLabel lbScan;
        private KryptonWrapLabel lbManage;
        private KryptonWrapLabel lbTools;
        private KryptonWrapLabel lbVer;
        private KryptonWrapLabel lbDotCom;
        private KryptonWrapLabel lbSettings;
        private PictureBox pbSettings;
        private KryptonBorderEdge kbBorder1;
        private KryptonBorderEdge kbBorder2;

        /// <summary>
        /// Cache of built pages, keyed by Page. GetPage fills it once per Page value, and later
        /// calls reuse the same instance.
        /// </summary>
        private readonly Dictionary<Page, UserControl> _pages = new Dictionary<Page, UserControl>();
        private UserControl _shown;
        /// <summary>
        /// The dimming overlay opened by DimAll. It is null or disposed when nothing is dimmed.
        /// </summary>
        private DimForm _dim;
        private CommandWatcher _commands;
        private DriveDetector _drives;
        /// <summary>
        /// Set only by CloseFromTray, so that OnFormClosing lets the close go ahead instead of
        /// hiding the window.
        /// </summary>
        private bool _closing;
        private readonly bool _startMinimized;
        /// <summary>
        /// Index of "scheduler" in the arguments, compared without case, or -1 when it is absent or
        /// args is null. The two arguments after it are the scan type and the schedule id.
        /// </summary>
        private readonly int _scheduled;
        private readonly string[] _args;

        public Overview PgOverview { get; private set; }
        public Scan PgScan { get; private set; }
        public ScanInProgress PgScanInProgress { get; private set; }
        public ScanFinished PgScanFinished { get; private set; }
        /// <summary>
        /// Unlike the four pages built in the constructor, this one is built by GetPage on first
        /// read. Reading it while another page is shown creates the page hidden and leaves the
        /// screen unchanged.
        /// </summary>
        public ManageUpdates PgManageUpdates
        {
            get { return (ManageUpdates)GetPage(Page.ManageUpdates); }
        }
        internal FormlessTray TrayIcon { get; private set; }
        public Page CurrentPage { get; private set; }

        /// <summary>
        /// Order matters here. InitializeComponent must create the header controls before GetPage
        /// passes them to the page constructors. PgOverview must be set before ShowPage calls its
        /// UpdateGui.
        /// </summary>
        public BaseForm(string[] args)
        {
            InitializeComponent();
            // For example, a 144 DPI screen gives a ratio of 1.5.
            using (Graphics g = CreateGraphics())
                DpiRatio = g.DpiX / 96f;
            // An exact, case-sensitive match of the whole argument.
            _startMinimized = args != null && args.Contains("/minimize");
            // For example, the arguments {"scheduler", "Full", "<guid>"} give 0. BaseForm_Shown
            // then needs two more arguments after it.
            _scheduled = args == null ? -1 : Array.FindIndex(args, a => string.Equals(a, "scheduler", StringComparison.InvariantCultureIgnoreCase));
            _args = args;
            PgOverview = (Overview)GetPage(Page.Overview);
            PgScan = (Scan)GetPage(Page.Scan);
            PgScanInProgress = (ScanInProgress)GetPage(Page.ScanInProgress);
            PgScanFinished = (ScanFinished)GetPage(Page.ScanFinished);
            TrayIcon = FormlessTray.GetInstance(this);
            PgOverview.SetRegistrationSkin();
            ShowPage(Page.Overview);
            // CommandWatcher calls back on its own thread. BeginInvoke queues RunCommand onto the
            // UI thread, because the pages may only be touched there.
            _commands = new CommandWatcher(c => BeginInvoke(new Action<string>(RunCommand), c));
            Shown += BaseForm_Shown;
        }

        private void BaseForm_Shown(object sender, EventArgs e)
        {
            SplashScreen.CloseSplashScreen();
            // The home page's status worker starts only once the window has been shown and the
            // splash screen is closed.
            PgOverview.bgGifWorker.RunWorkerAsync();
            _drives = new DriveDetector();
            // New drives are reported to the tray icon, not to this form.
            _drives.DeviceArrived += TrayIcon.UsbEventArrived;
            if (_startMinimized)
                SetWindowMinimized(true, false);
            // A first start by the scheduler ("scheduler TYPE ID") runs that scan as a later start's command would.
            if (_scheduled >= 0 && _scheduled + 2 < _args.Length)
                RunCommand(string.Format("scan|{0}|{1}", _args[_scheduled + 1], _args[_scheduled + 2]));
        }

        /// <summary>
        /// Carries out a command left by a later start: show the window, start a scheduled scan
        /// ("scan|type|schedule id"), refresh after a scheduled definitions update, or show the
        /// registration state ("fromPopup").
        /// </summary>
        internal void RunCommand(string command)
        {
            // "scan|Full|<guid>" splits into {"scan", "Full", "<guid>"}. A first word that no case
            // matches does nothing.
            string[] parts = command.Split('|');
            switch (parts[0])
            {
                case "show":
                    SetWindowMinimized(false, true);
                    break;
                case "/minimize":
                    SetWindowMinimized(true, false);
                    break;
                // Another process has updated the definitions. The settings and engine are
                // reloaded, and the update result is marked as the latest database before the
                // overview is redrawn.
                case "updatedefsscheduler":
                    AVGlobal.Settings.Load("");
                    AVGlobal.Proxy.ReloadEngine();
                    AVGlobal.UpdateResult = SavapiNET.UpdateResult.LatestDatabase;
                    PgOverview.UpdateGui();
                    break;
                case "fromPopup":
                    SetWindowMinimized(false, true);
                    // The expired dialog appears only for an unregistered copy whose trial has run
                    // out.
                    if (!AVGlobal.IsRegistered && AVGlobal.TrialExpired)
                        ShowTrialExpired();
                    break;
                case "scan":
                    // A scan command without both a type and a schedule id is ignored.
                    if (parts.Length < 3)
                        break;
                    // With an expired, unregistered trial, the dialog replaces the scan.
                    if (!AVGlobal.IsRegistered && AVGlobal.TrialExpired)
                    {
                        ShowTrialExpired();
                        break;
                    }
                    TypeOfScan type = ScanType.StringToTypeOfScan(parts[1]);
                    Guid schedule;
                    // An unknown scan type or an id that is not a GUID drops the command without
                    // any message.
                    if (type == TypeOfScan.None || !Guid.TryParse(parts[2], out schedule))
                        break;
                    var scanType = new ScanType(type, schedule);
                    // The window is brought up and switched to the progress page before the scan
                    // starts, so StartScan runs against the visible page.
                    SetWindowMinimized(false, true);
                    ShowPage(Page.ScanInProgress);
                    PgScanInProgress.StartScan(scanType, RunType.Scheduler);
                    break;
            }
        }

        /// <summary>
        /// Returns the cached page, or builds it. A new page gets the shared header controls (Scan,
        /// ScanInProgress and ScanFinished get no borders), fills the form and stays hidden until
        /// ShowPage shows it.
        /// </summary>
        private UserControl GetPage(Page page)
        {
            UserControl ctrl;
            if (_pages.TryGetValue(page, out ctrl))
                return ctrl;
            switch (page)
            {
                case Page.Overview: ctrl = new Overview(lbOverview, lbScan, lbManage, lbTools, lbVer, lbDotCom, lbSettings, pbSettings, kbBorder1, kbBorder2) { BaseFrm = this }; break;
                case Page.Scan: ctrl = new Scan(lbOverview, lbScan, lbManage, lbTools, lbVer, lbDotCom, lbSettings, pbSettings) { BaseFrm = this }; break;
                case Page.ScanInProgress: ctrl = new ScanInProgress(lbOverview, lbScan, lbManage, lbTools, lbVer, lbDotCom, lbSettings, pbSettings) { BaseFrm = this }; break;
                case Page.ScanFinished: ctrl = new ScanFinished(lbOverview, lbScan, lbManage, lbTools, lbVer, lbDotCom, lbSettings, pbSettings) { BaseFrm = this }; break;
                case Page.Manage: ctrl = new Manage(lbOverview, lbScan, lbManage, lbTools, lbVer, lbDotCom, lbSettings, pbSettings, kbBorder1, kbBorder2) { BaseFrm = this }; break;
                case Page.ManageQuarantine: ctrl = new ManageQuarantine(lbOverview, lbScan, lbManage, lbTools, lbVer, lbDotCom, lbSettings, pbSettings, kbBorder1, kbBorder2) { BaseFrm = this }; break;
                case Page.ManageHistory: ctrl = new ManageHistory(lbOverview, lbScan, lbManage, lbTools, lbVer, lbDotCom, lbSettings, pbSettings, kbBorder1, kbBorder2) { BaseFrm = this }; break;
                case Page.ManageAlwaysAllowed: ctrl = new ManageAlwaysAllowed(lbOverview, lbScan, lbManage, lbTools, lbVer, lbDotCom, lbSettings, pbSettings, kbBorder1, kbBorder2) { BaseFrm = this }; break;
                case Page.ManageScheduleScans: ctrl = new ManageScheduleScans(lbOverview, lbScan, lbManage, lbTools, lbVer, lbDotCom, lbSettings, pbSettings, kbBorder1, kbBorder2) { BaseFrm = this }; break;
                case Page.ManageUpdates: ctrl = new ManageUpdates(lbOverview, lbScan, lbManage, lbTools, lbVer, lbDotCom, lbSettings, pbSettings, kbBorder1, kbBorder2) { BaseFrm = this }; break;
                case Page.Tools: ctrl = new Tools(lbOverview, lbScan, lbManage, lbTools, lbVer, lbDotCom, lbSettings, pbSettings, kbBorder1, kbBorder2) { BaseFrm = this }; break;
                case Page.ToolsHistory: ctrl = new ToolsHistory(lbOverview, lbScan, lbManage, lbTools, lbVer, lbDotCom, lbSettings, pbSettings, kbBorder1, kbBorder2) { BaseFrm = this }; break;
                // Any Page value not listed above gets a ToolsStartUp page.
                default: ctrl = new ToolsStartUp(lbOverview, lbScan, lbManage, lbTools, lbVer, lbDotCom, lbSettings, pbSettings, kbBorder1, kbBorder2) { BaseFrm = this }; break;
            }
            ctrl.Dock = DockStyle.Fill;
            // A page built only for reading, such as through PgManageUpdates, must not cover the
            // page on screen.
            ctrl.Visible = false;
            _pages[page] = ctrl;
            Controls.Add(ctrl);
            // The new page's constructor took the header; the page on screen gets it back.
            if (_shown != null)
                AttachHeader(_shown, CurrentPage);
            return ctrl;
        }

        /// <summary>
        /// Moves the ten header controls onto the given page. Adding them to another control's
        /// collection takes them from their previous parent. BringToFront draws them above the
        /// page's own controls.
        /// </summary>
        private void AttachHeader(UserControl ctrl, Page page)
        {
            Control[] header = { lbOverview, lbScan, lbManage, lbTools, lbVer, lbDotCom, lbSettings, pbSettings, kbBorder1, kbBorder2 };
            ctrl.Controls.AddRange(header);
            foreach (Control c in header)
                c.BringToFront();
            // The scan pages hide the page links; no page shows the scan link.
            lbOverview.Visible = lbManage.Visible = lbTools.Visible = page != Page.Scan && page != Page.ScanInProgress && page != Page.ScanFinished;
            lbScan.Visible = false;
        }

        /// <summary>
        /// GetPage may build the page and hand the header back to the old page, so AttachHeader
        /// must come after it. _shown and CurrentPage are updated only after the header has moved.
        /// The last step asks the new page to refresh; Manage and Tools have no refresh call.
        /// </summary>
        public void ShowPage(Page page)
        {
            UserControl ctrl = GetPage(page);
            AttachHeader(ctrl, page);
            ctrl.Visible = true;
            ctrl.BringToFront();
            // Every other page is hidden, so exactly one page is visible.
            foreach (UserControl other in _pages.Values)
                if (other != ctrl)
                    other.Visible = false;
            _shown = ctrl;
            CurrentPage = page;
            switch (page)
            {
                case Page.Overview: PgOverview.UpdateGui(); break;
                case Page.Scan: PgScan.UpdateGui(); break;
                case Page.ScanInProgress: PgScanInProgress.UpdateGui(); break;
                // The result page is redrawn without an argument, and then PopTrial runs.
                case Page.ScanFinished: PgScanFinished.UpdateGui(null); PgScanFinished.PopTrial(); break;
                case Page.ManageQuarantine: ((ManageQuarantine)ctrl).UpdateGui(); break;
                case Page.ManageHistory: ((ManageHistory)ctrl).UpdateGui(); break;
                case Page.ManageAlwaysAllowed: ((ManageAlwaysAllowed)ctrl).UpdateGui(); break;
                case Page.ManageScheduleScans: ((ManageScheduleScans)ctrl).UpdateGui(); break;
                case Page.ManageUpdates: ((ManageUpdates)ctrl).UpdateGui(); break;
                case Page.ToolsHistory: ((ToolsHistory)ctrl).UpdateGui(); break;
            }
        }

        /// <summary>
        /// Does nothing while the window is hidden or an overlay is already open, so there is never
        /// more than one overlay.
        /// </summary>
        public void DimAll()
        {
            if (!Visible || (_dim != null && !_dim.IsDisposed))
                return;
            _dim = new DimForm(this);
            _dim.Show(this);
        }

        /// <summary>
        /// Closes the overlay if there is one and always clears the field, so calling it again is
        /// harmless.
        /// </summary>
        public void UnDimAll()
        {
            if (_dim != null)
                _dim.Close();
            _dim = null;
        }

        /// <summary>
        /// The window stays dimmed while the modal expired dialog is open.
        /// </summary>
        public void ShowTrialExpired()
        {
            DimAll();
            using (var expired = new popExpired(this))
                expired.ShowDialog();
            UnDimAll();
        }

        /// <summary>
        /// The ternary binds looser than +, so the date follows only the "will expire" text. For
        /// example, with TrialWillLastDays 30 and TrialDays() returning 25, the date shown is today
        /// plus 5 days.
        /// </summary>
        public void ShowUnprotectedNotification(bool expired)
        {
            TrayIcon.ShowMessage(expired ? Strings.Overview_lbSubscriptionExpired : Strings.Overview_lbSubscriptionWillExpire + " " +
                DateTime.Now.AddDays(AVGlobal.TrialWillLastDays - Helper.Helper.TrialDays()).ToShortDateString());
            // The online configuration's trial switch offers the free-trial registration (once at a time).
            if (!expired && AVGlobal.Trialenabled && !Application.OpenForms.OfType<popSendMail>().Any())
                new popSendMail().Show(this);
        }

        /// <summary>
        /// The window has no border, so dragging with the left button goes through this call. Other
        /// buttons do nothing.
        /// </summary>
        public void MoveMouse(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                Window.Move(Handle, e.X, e.Y);
        }

        /// <summary>
        /// Minimizing hides the window to the tray instead of to the taskbar.
        /// </summary>
        public void MinimazeForm()
        {
            SetWindowMinimized(true, false);
        }

        /// <summary>
        /// The close box also only hides the window. Ending the program goes through CloseFromTray.
        /// </summary>
        public void CloseXClick()
        {
            SetWindowMinimized(true, false);
        }

        /// <summary>
        /// Hides the window to the tray, or shows it again (and brings it to the front when
        /// activate is set).
        /// </summary>
        public void SetWindowMinimized(bool minimized, bool activate)
        {
            if (minimized)
            {
                Hide();
                return;
            }
            Show();
            WindowState = FormWindowState.Normal;
            if (activate)
                Activate();
        }

        /// <summary>
        /// _closing must be set before Close, or OnFormClosing would cancel the close. _drives is
        /// null if the window was never shown.
        /// </summary>
        public void CloseFromTray()
        {
            _closing = true;
            if (_drives != null)
                _drives.Dispose();
            _commands.Dispose();
            TrayIcon.Dispose();
            Close();
        }

        /// <summary>
        /// Only the three page links and the two settings controls are switched. lbScan, the
        /// version and the web label are not affected.
        /// </summary>
        public void SetClickHandlersEnabled(bool enabled)
        {
            lbOverview.Enabled = lbManage.Enabled = lbTools.Enabled = lbSettings.Enabled = pbSettings.Enabled = enabled;
        }

        /// <summary>
        /// The help window opens modal at the main window's top-left corner.
        /// </summary>
        public void OpenTransparentHelp(UserControl ctrl)
        {
            using (var help = new popHelp(ctrl) { StartPosition = FormStartPosition.Manual, Location = Location })
                help.ShowDialog(this);
        }

        /// <summary>
        /// BeginInvoke needs a window handle, hence the check. The refresh runs on the UI thread,
        /// and only when the overview is the page shown.
        /// </summary>
        public void OnFileCleaned()
        {
            if (IsHandleCreated)
                BeginInvoke(new Action(() => { if (CurrentPage == Page.Overview) PgOverview.UpdateGui(); }));
        }

        public void ShowFinishedAfterClean(string virName)
        {
            ShowPage(Page.ScanFinished);
        }

        /// <summary>
        /// True only while the progress page is the current page.
        /// </summary>
        public bool AlreadyScanningState()
        {
            return CurrentPage == Page.ScanInProgress;
        }

        /// <summary>
        /// Offers a newer program version when the update check found one; otherwise says that
        /// the installed version is current.
        /// </summary>
        public void UpdateApp(bool available)
        {
            DimAll();
            if (available)
                Helper.Helper.GotoWeb(AVGlobal.MainProductPage);
            else
                using (var pop = new popPlease(Strings.ManageUpdates_InitializeComponent_Current_version_installed))
                    pop.ShowDialog();
            UnDimAll();
        }

        /// <summary>
        /// Starts the program again (after a language change) and ends this instance.
        /// </summary>
        public void Restart()
        {
            CloseFromTray();
            Application.Restart();
            // Under Mono, Exit called from inside the settings dialog's loop leaves the main loop running.
            Environment.Exit(0);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing the window any other way than Shutdown leaves the program in the tray.
            if (!_closing && e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling the close and hiding the window keeps the program running in the
                // tray.
                e.Cancel = true;
                SetWindowMinimized(true, false);
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Shared by the settings label and the settings picture. An expired, unregistered trial
        /// shows the expired dialog instead, and the settings dialog receives the page now shown.
        /// </summary>
        private void OpenSettings(object sender, EventArgs e)
        {
            if (!AVGlobal.IsRegistered && AVGlobal.TrialExpired)
            {
                ShowTrialExpired();
                return;
            }
            DimAll();
            using (var settings = new popSettings(_shown, this))
                settings.ShowDialog();
            UnDimAll();
        }

        /// <summary>
        /// With no click handler the label gets no hand cursor and does nothing when clicked, as
        /// with the version label.
        /// </summary>
        private KryptonWrapLabel HeaderLabel(string text, int x, int y, EventHandler click)
        {
            var lb = new KryptonWrapLabel { AutoSize = true, Location = new Point(x, y), Text = text };
            lb.StateCommon.Font = new Font("Trebuchet MS", 11F, FontStyle.Bold);
            lb.StateCommon.TextColor = Skin.LinksTextColor;
            if (click != null)
            {
                lb.Cursor = Cursors.Hand;
                lb.Click += click;
            }
            return lb;
        }

        /// <summary>
        /// Positions are in 96 DPI units for the 850×550 client area. AutoScaleMode.Dpi scales them
        /// to the screen.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            lbOverview = HeaderLabel(Strings.BaseForm_lbOverview, 30, 45, (s, e) => ShowPage(Page.Overview));
            lbScan = HeaderLabel(Strings.Scan.ToUpper(), 150, 45, (s, e) => ShowPage(Page.Scan));
            lbManage = HeaderLabel(Strings.BaseForm_lbManage, 140, 45, (s, e) => ShowPage(Page.Manage));
            lbTools = HeaderLabel(Strings.BaseForm_lbTools, 260, 45, (s, e) => ShowPage(Page.Tools));
            lbSettings = HeaderLabel(Strings.BaseForm_lbSettings, 420, 45, OpenSettings);
            lbVer = HeaderLabel(Helper.Helper.ApplicationVersionStr, 20, 522, null);
            lbDotCom = HeaderLabel(Setup.LabelSetup.LabelName, 720, 522, (s, e) => Helper.Helper.GotoWeb(AVGlobal.MainProductPage));
            lbVer.StateCommon.TextColor = lbDotCom.StateCommon.TextColor = Skin.GlobalTextColor;
            pbSettings = new PictureBox { BackColor = Color.Transparent, Cursor = Cursors.Hand, Image = Properties.Resources.main_settings, Location = new Point(395, 45), Size = new Size(20, 20), SizeMode = PictureBoxSizeMode.StretchImage };
            pbSettings.Click += OpenSettings;
            kbBorder1 = new KryptonBorderEdge { Location = new Point(0, 40), Size = new Size(850, 1) };
            kbBorder2 = new KryptonBorderEdge { Location = new Point(0, 515), Size = new Size(850, 1) };
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(850, 550);
            FormBorderStyle = FormBorderStyle.None;
            Icon = Properties.Resources.Icon;
            Name = "BaseForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = Setup.LabelSetup.LabelName;
            ResumeLayout(false);
        }
    }
}
