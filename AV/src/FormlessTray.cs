/*
 * Puts a tray icon and context menu in front of the main form, sending menu clicks to that form
 * (open, shut down, start or cancel scans) and to the global proxy and settings (real-time
 * protection on or off). Detections reported by real-time protection arrive through a callback
 * registered with the proxy, wait in a queue, and are shown one at a time by a 100 ms timer that
 * runs only while protection is enabled. Each time the menu opens, its item states are rebuilt
 * from the saved protection setting and the proxy's scan state. All actions are disabled when the
 * product is unregistered and the trial has expired. Inserting a ready removable drive can start a
 * partial scan of its root.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using AV.Properties;
using AV.Translation;
using AvSrvEngine;
using Helper;
using Helper.Proxy;
using Setup;

using AVGlobal = Helper.Global;
using Timer = System.Windows.Forms.Timer;

#endregion

namespace AV
{
    internal class FormlessTray : IDisposable
    {
        /// <summary>
        /// The single shared instance, built on the first GetInstance call; nothing here sets it
        /// back to null, not even Dispose.
        /// </summary>
        private static FormlessTray _formlessTray;
        /// <summary>
        /// Set by the public Dispose after cleanup, so a second Dispose call returns at once.
        /// </summary>
        private bool _isDisposed;
        /// <summary>
        /// Raised while the real-time callback enqueues a detection; the timer tick returns early
        /// while it is set.
        /// </summary>
        private bool _isBusy;

        public BaseForm BaseFrm { get; private set; }
        private NotifyIcon _notify;
        private readonly ContextMenuStrip _menu;

        private readonly ToolStripMenuItem _miOpenMain;
        private readonly ToolStripMenuItem _miUpdates;
        private readonly ToolStripMenuItem _miShutdown;

        private readonly ToolStripMenuItem _miActiveProtection;
        private readonly ToolStripMenuItem _miEnableActive;
        private readonly ToolStripMenuItem _miDisableActive;

        private readonly ToolStripMenuItem _miScan;
        private readonly ToolStripMenuItem _miCancelScan;
        private readonly ToolStripMenuItem _miQuickScan;
        private readonly ToolStripMenuItem _miDeepScan;

        /// <summary>
        /// Only the first call uses baseForm; later calls return the existing instance and ignore
        /// their argument.
        /// </summary>
        public static FormlessTray GetInstance(BaseForm baseForm)
        {
            if (_formlessTray == null)
                _formlessTray = new FormlessTray(baseForm);

            return _formlessTray;
        }

        public void SetVisible(bool visible)
        {
            _notify.Visible = visible;
        }

        /// <summary>
        /// One popup is reused for every detection, and the timer waits while it is visible, so
        /// only one popup is open at a time.
        /// </summary>
        private PopFound _found = new PopFound();
        /// <summary>
        /// Detections waiting to be shown; OnApFileReportStatus adds to it and OnTimerTick takes at
        /// most one per tick.
        /// </summary>
        private Queue<FileStatusDataSer> _foundThreats = new Queue<FileStatusDataSer>();
        private readonly Timer _timer = new Timer();

        private FormlessTray(BaseForm baseFrm)
        {
            // The culture is set before any label is read, so the menu text below uses the user's
            // language.
            Strings.Culture = new CultureInfo(Helper.Helper.MyCultureInfo());
            BaseFrm = baseFrm;

            _miOpenMain = new ToolStripMenuItem(String.Format(Strings.Open_Antivirus, LabelSetup.LabelName));
            _miUpdates = new ToolStripMenuItem(Strings.Check_for_updates);
            _miShutdown = new ToolStripMenuItem(String.Format(Strings.Shutdown_Antivirus, LabelSetup.LabelName));

            _miActiveProtection = new ToolStripMenuItem(Strings.Active_protection);
            _miEnableActive = new ToolStripMenuItem(Strings.Enable_active_protection);
            _miDisableActive = new ToolStripMenuItem(Strings.Disable_active_protection);

            _miScan = new ToolStripMenuItem(Strings.Scan);
            _miCancelScan = new ToolStripMenuItem(Strings.Cancel_scan);
            _miQuickScan = new ToolStripMenuItem(Strings.Quick_scan);
            _miDeepScan = new ToolStripMenuItem(Strings.Deep_scan);

            // With no registration and an expired trial, protection is turned off in the engine
            // and in the settings before the menu exists. _notify is still null at this point, so
            // ChangeIcon only stops the timer and refreshes the tray area.
            if (!AVGlobal.IsRegistered && AVGlobal.TrialExpired)
            {
                AVGlobal.Proxy.SetApEnable(false);
                AVGlobal.Settings.ApEnabled = false;
                ChangeIcon(AVGlobal.Settings.ApEnabled);
            }

            _miOpenMain.Image = Resources.tray_open;
            _miUpdates.Image = Resources.tray_update;
            _miShutdown.Image = Resources.tray_shutdown;

            _miActiveProtection.Image = Resources.tray_ap;
            _miEnableActive.Image = Resources.tray_enable_protection;
            _miDisableActive.Image = Resources.tray_disable_protection;

            _miScan.Image = Resources.tray_scan;
            _miCancelScan.Image = Resources.tray_cancel_scan;
            _miQuickScan.Image = Resources.tray_quick_scan;
            _miDeepScan.Image = Resources.tray_deep_scan;

            _miOpenMain.Click += OnOpenClick;
            _miUpdates.Click += OnUpdatesClick;
            _miShutdown.Click += OnShutdownClick;

            // Disable is listed above Enable; MenuOnOpening keeps exactly one of them enabled.
            _miActiveProtection.DropDownItems.Add(_miDisableActive);
            _miDisableActive.Click += OnDisableActiveClick;
            
            _miActiveProtection.DropDownItems.Add(_miEnableActive);
            _miEnableActive.Click += OnEnableActiveClick;

            _miScan.DropDownItems.Add(_miCancelScan);
            _miCancelScan.Click += OnCancelScanClick;
            
            _miScan.DropDownItems.Add(_miQuickScan);
            _miQuickScan.Click += OnQuickScanClick;

            _miScan.DropDownItems.Add(_miDeepScan);
            _miDeepScan.Click += OnDeepScanClick;

            _menu = new ContextMenuStrip();

            _menu.Items.Add(_miOpenMain);
            _menu.Items.Add(_miUpdates);
            _menu.Items.Add(new ToolStripSeparator());
            _menu.Items.Add(_miShutdown);
            _menu.Items.Add(new ToolStripSeparator());
            _menu.Items.Add(_miActiveProtection);
            _menu.Items.Add(_miScan);

            // Item states are rebuilt on every opening rather than kept up to date as they change.
            _menu.Opening += MenuOnOpening;

            _notify = new NotifyIcon();
            _notify.Icon = Resources.Icon;
            _notify.ContextMenuStrip = _menu;
            _notify.DoubleClick += notify_DoubleClick;
            _notify.MouseClick += NotifyOnMouseClick;
            
            _notify.Visible = true;

            _timer.Interval = 100;
            _timer.Tick += OnTimerTick;

            // The callback is registered whatever the protection state. The timer starts only if
            // protection is on, so detections queued while it is off wait until it is turned back
            // on.
            AVGlobal.Proxy.SetGlobalEvent(OnApFileReportStatus);
            _timer.Enabled = AVGlobal.Settings.ApEnabled;
        }

        /// <summary>
        /// The timer is tied to the protection state, so the popup queue is drained only while
        /// protection is on. The null check covers the call from the constructor, made before the
        /// icon exists, and calls made after Dispose has cleared _notify.
        /// </summary>
        public void ChangeIcon(bool apState)
        {
            _timer.Enabled = apState;

            if (_notify != null)
                _notify.Icon = apState ? Resources.tray_main : Resources.tray_main_disabled;

            Helper.Helper.RefreshTrayArea();
        }

        /// <summary>
        /// Each tick shows at most one detection and returns while an enqueue is running, the queue
        /// is empty or the popup is open. An entry whose file no longer exists is dequeued and
        /// dropped without display. For example, with three queued entries of which the first file
        /// was deleted, tick one drops it and tick two shows the second entry.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            if (_isBusy)
                return;

            if (_foundThreats.Count == 0 || _found.Visible)
                return;

            FileStatusDataSer data = _foundThreats.Dequeue();
            // The archive name takes precedence when set, so a detection inside an archive is
            // checked against the archive file itself.
            string filePath = data.ArchiveName ?? data.FileDetails.Name;

            if (!File.Exists(filePath))
                return;
                
            _found.SetData(data, BaseFrm);
            // ShowDialog blocks until the popup closes, so no later tick shows a second detection
            // in the meantime.
            _found.ShowDialog();
        }

        public void UsbEventArrived(object sender, DriveDetectorEventArgs e)
        {
            // Nothing is offered when USB scanning is off in the settings or when the trial has
            // expired without registration.
            if (!AVGlobal.Settings.ScanUsbOnInsertation || (!AVGlobal.IsRegistered && AVGlobal.TrialExpired))
                return;

            var driveInfo = new DriveInfo(e.Drive);

            // Drives that are not ready, and any drive that is not removable, are skipped before
            // the user is asked anything.
            if (!driveInfo.IsReady)
                return;

            // The detector stand-in decides removability itself (Mono reports every drive as Fixed).
            if (driveInfo.DriveType != DriveType.Removable && !(sender is DriveDetector))
                return;

            var frm = new UsbInserted(null);
            DialogResult dialogResult = frm.ShowDialog();
            frm.Dispose();

            if (dialogResult != DialogResult.Yes)
                return;

            // The delegate is invoked on the current thread, so the scan starts before this
            // handler returns.
            Action<string> action = StartScan;
            action.Invoke(e.Drive);
        }

        /// <summary>
        /// Restores the main window, starts a partial scan limited to the given folder, then shows
        /// the scan page.
        /// </summary>
        private void StartScan(string dirName)
        {
            ScanType scanType = new ScanType(TypeOfScan.Custom) { Folders = new List<string>() };
            scanType.Folders.Add(dirName);

            BaseFrm.SetWindowMinimized(false, true);
            BaseFrm.PgScanInProgress.StartScan(scanType, RunType.Manual);
            BaseFrm.ShowPage(Page.ScanInProgress);
        }

        /// <summary>
        /// Any state other than these two shows no balloon.
        /// </summary>
        public void OnSavapiChangedState(SavapiHelper.SavapiState state)
        {
            // Raised on a thread of the service's callbacks: the balloon's window is made on the form's thread (Mono's X11 layer wants that).
            if (BaseFrm.InvokeRequired)
            {
                BaseFrm.BeginInvoke(new Action<SavapiHelper.SavapiState>(OnSavapiChangedState), state);
                return;
            }
            switch ( state )
            {
                case SavapiHelper.SavapiState.ScanStarted:
                    ShowMessage(String.Format(Strings.FormlessTray_ScanController_ScanProgressStateCB__0__has_started_a_scan_, LabelSetup.LabelName));
                    break;
                case SavapiHelper.SavapiState.ScanFinished:
                    ShowMessage(String.Format(Strings.FormlessTray_ScanController_ScanProgressStateCB__0__has_completed_a_scan_, LabelSetup.LabelName));
                    break;
            }
        }

        public void NotifyThreats()
        {
            // The last character of the risk-detected label is dropped and "!" is placed after it,
            // following the warning word.
            string warning = String.Format("{0} {1}!", Strings.ToolsSecure_InitializeComponent_WARNING, Strings.ScanInP_lbRiskDetected.Remove(Strings.ScanInP_lbRiskDetected.Length - 1));
            DefineBaloon(LabelSetup.LabelName, warning.ToString(), ToolTipIcon.Warning);
            _notify.ShowBalloonTip(0);
        }

        private void OnApFileReportStatus(FileStatusDataSer data)
        {
            // The flag covers only the enqueue, so a tick that fires during it skips that round.
            _isBusy = true;
            Logger.AppendLine("AP FILE FOUND: " + data.FileDetails.Name, "OnApFileReportStatus", false);
            _foundThreats.Enqueue(data);
            _isBusy = false;
        }

        private void DefineBaloon(string title, string text, ToolTipIcon icon = ToolTipIcon.Info)
        {
            _notify.BalloonTipTitle = title;
            _notify.BalloonTipText = text;
            _notify.BalloonTipIcon = icon;
        }

        private void MenuOnOpening(object sender, CancelEventArgs cancelEventArgs)
        {
            // The saved setting decides which of the two protection items is enabled; the icon,
            // the timer and the scan items are then refreshed to match.
            bool apState = AVGlobal.Settings.ApEnabled;
            if (!apState)
            {
                _miDisableActive.Enabled = false;
                _miEnableActive.Enabled = true;
                
            }
            else
            {
                _miDisableActive.Enabled = true;
                _miEnableActive.Enabled = false;
            }

            ChangeIcon(apState);
            UpdateGui(AVGlobal.Proxy.SavapiState);
        }

        private void NotifyOnMouseClick(object sender, MouseEventArgs mouseEventArgs)
        {
            if (mouseEventArgs.Button == MouseButtons.Right)
                _menu.Show();
        }

        private void notify_DoubleClick(object sender, EventArgs e)
        {
            // A double-click behaves the same as the Open item; the event arguments are not used.
            OnOpenClick(this, null);
        }

        private void OnOpenClick(object sender, EventArgs eventArgs)
        {
            BaseFrm.SetWindowMinimized(false, true);
        }

        private void OnUpdatesClick(object sender, EventArgs eventArgs)
        {
            // When the trial has expired without registration, the trial notice is shown instead
            // of the update dialog.
            if (!AVGlobal.IsRegistered && AVGlobal.TrialExpired)
            {
                BaseFrm.ShowTrialExpired();
                return;
            }

            // The update dialog is owned by the main form and shown modally.
            var updates = new PopUpdate(false)
            {
                Owner = BaseFrm
            };

            updates.ShowDialog();
            updates.Dispose();
        }

        private void OnShutdownClick(object sender, EventArgs eventArgs)
        {
            // Any exception from closing is logged and not rethrown, so the menu handler always
            // returns normally.
            try
            {
                BaseFrm.CloseFromTray();
            }
            catch ( Exception e )
            {
                Logger.AppendLine(e.Message, "FormlessTray.OnShutdown", true);
            }
        }

        private void OnDisableActiveClick(object sender, EventArgs eventArgs)
        {
             // The engine is switched first, then the setting is saved, then the icon and timer
             // follow the saved value.
             AVGlobal.Proxy.SetApEnable(false);
             AVGlobal.Settings.ApEnabled = false;
             ChangeIcon(AVGlobal.Settings.ApEnabled);
        }

        private void OnEnableActiveClick(object sender, EventArgs eventArgs)
        {
            // Same order as disabling: engine, then setting, then icon and timer.
            AVGlobal.Proxy.SetApEnable(true);
            AVGlobal.Settings.ApEnabled = true;
            ChangeIcon(AVGlobal.Settings.ApEnabled);
        }

        private void OnCancelScanClick(object sender, EventArgs eventArgs)
        {
            // The menu is set to idle before the cancel is requested, so Quick and Deep scan are
            // enabled again while the cancel is still running.
            ShowMessage(Strings.ScanInProgress_btnCancel_BtnClick_Canceling_scan__please_wait);
            UpdateGui(SavapiHelper.SavapiState.ScanFinished);

            BaseFrm.PgScanInProgress.btnCancel_BtnClick(this, eventArgs);
        }

        private void UpdateGui(SavapiHelper.SavapiState state)
        {
            // When the trial has expired, whole top-level items are disabled and the scan
            // sub-items are left as they are.
            if (!AVGlobal.IsRegistered && AVGlobal.TrialExpired)
            {
                EnableActions(false);
                return;
            }

            switch ( state )
            {
                case SavapiHelper.SavapiState.ScanStarted:
                    _miCancelScan.Enabled = true;
                    _miQuickScan.Enabled = false;
                    _miDeepScan.Enabled = false;

                    break;
                case SavapiHelper.SavapiState.ScanFinished:
                // Every state other than scan-in-progress is treated as idle.
                default:
                    _miCancelScan.Enabled = false;
                    _miQuickScan.Enabled = true;
                    _miDeepScan.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Starts a quick scan, shows the scan page, then marks a scan as running in the menu.
        /// </summary>
        private void OnQuickScanClick(object sender, EventArgs eventArgs)
        {
            ScanType scanType = new ScanType(TypeOfScan.Quick);
            BaseFrm.PgScanInProgress.StartScan(scanType, RunType.Manual);

            BaseFrm.ShowPage(Page.ScanInProgress);
            UpdateGui(SavapiHelper.SavapiState.ScanStarted);
        }

        private void OnDeepScanClick(object sender, EventArgs eventArgs)
        {
            // The deep scan shows the scan page before starting, then marks a scan as running.
            ScanType scanType = new ScanType(TypeOfScan.Full);
            BaseFrm.ShowPage(Page.ScanInProgress);
            BaseFrm.PgScanInProgress.StartScan(scanType, RunType.Manual);

            UpdateGui(SavapiHelper.SavapiState.ScanStarted);
        }

        /// <summary>
        /// Messages always use the information icon and the product label as the title.
        /// </summary>
        public void ShowMessage(string message)
        {
            DefineBaloon(LabelSetup.LabelName, message, ToolTipIcon.Info);
            _notify.ShowBalloonTip(0);
        }

        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);

            _isDisposed = true;
        }

        /// <summary>
        /// Only managed resources are released. The icon is disposed and set to null so that later
        /// ChangeIcon calls skip it, and the tray area is refreshed afterwards. Exceptions are
        /// logged, not thrown.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_isDisposed)
                return;

            if (disposing)
            {
                try
                {
                    _timer.Stop();
                    _timer.Dispose();
                    _found.Dispose();

                    _menu.Dispose();
                    _miActiveProtection.Dispose();

                    _notify.Dispose();
                    _notify = null;

                    Helper.Helper.RefreshTrayArea();
                }
                catch (Exception ex)
                {
                    Logger.AppendLine(ex.Message, "FormlessTray.Dispose", true);
                }
            }
        }

        #endregion

        /// <summary>
        /// Shutdown is never touched here, so it stays usable. Sub-items keep their own state, but
        /// a disabled parent hides them.
        /// </summary>
        public void EnableActions(bool enable)
        {
            _miOpenMain.Enabled = enable;
            _miUpdates.Enabled = enable;
            _miActiveProtection.Enabled = enable;
            _miScan.Enabled = enable;
        }

        /// <summary>
        /// Leaves Open and Scan as they are and changes only Updates and the protection submenu.
        /// </summary>
        public void SetUpdatesAndApEnabled(bool enabled)
        {
            _miUpdates.Enabled = enabled;
            _miActiveProtection.Enabled = enabled;
        }
    }
}
