/*
 * Runs the on-screen side of a scan. StartScan clears the list, attaches this page's handlers to
 * Global.Proxy and starts the engine. The proxy's callbacks are passed to the UI thread with
 * Control.Invoke, which blocks the caller until the handler has run; there they update the
 * progress labels and add one checked row per detected item. A one-second timer shows the time
 * since _scanStartTime, and it stops updating once that field is set back to DateTime.MinValue.
 * When the engine reports ScanFinished or Error, OnScanningDone re-enables the main form and tray and
 * moves to a results page. Cancel dims the form and asks for confirmation, and it aborts the scan
 * only when the user confirms.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AV.Translation;
using AV.Buttons;
using AvSrvEngine;
using static AvSrvEngine.SavapiHelper;
using ComponentFactory.Krypton.Toolkit;
using ComponentOwl.BetterListView;
using Helper;
using Global = Helper.Global;
using Helper.Proxy;
using Setup;

#endregion

namespace AV
{
    public class ScanInProgress : UserControl
    {
        /// <summary>
        /// Overlay shown while the cancel dialog is open. It is null when no overlay is shown.
        /// </summary>
        private ScanDimForm _dimForm;
        /// <summary>
        /// When true, OnScanningDone calls ShowFinishedAfterClean instead of showing the
        /// ScanFinished page.
        /// </summary>
        private bool _cleaningPerformed;
        /// <summary>
        /// DateTime.MinValue works as a "no scan running" marker that the timer checks. It is also
        /// the field's default, so ticks before StartScan do nothing.
        /// </summary>
        private DateTime _scanStartTime;
        /// <summary>
        /// Static copy of the start time, set in StartScan so code outside this instance can read
        /// it.
        /// </summary>
        public static DateTime StartTime;
        /// <summary>
        /// The please-wait popup is kept and reused until it has been disposed.
        /// </summary>
        private popPleaseWait _pwait;

        private IContainer components;
        private KryptonWrapLabel lbScanInProgress;
        private ImageList imageList1;
        private KryptonPalette kryptonPalette1;
        private KryptonWrapLabel lbScanProgress;
        private KryptonWrapLabel lbSubtitle;
        private CloseMin btnMin;
        private CloseMin btnCloseX;
        private TabSettings btnCancel;
        private KryptonWrapLabel lbRiskDetected;
        private KryptonWrapLabel lbTimeElapsed;
        private KryptonWrapLabel lbFilesScaned;
        private ImageList levelImages;
        private BetterListView lista;
        private ColumnHeader colCleanAction;
        private ColumnHeader colRiskName;
        private ColumnHeader colRiskCategory;
        private ColumnHeader colRiskTraces;
        private ColumnHeader colRiskLevel;
        public KryptonWrapLabel lbPhone;
        private PictureBox pictureBox1;
        private System.Windows.Forms.Timer timerForTimeElapsed;
        public KryptonWrapLabel lbHelp;

        /// <summary>
        /// Must be set before StartScan, UpdateGui or any button handler runs, because they all use
        /// it directly.
        /// </summary>
        public BaseForm BaseFrm { private get; set; }
        public bool IsCancelled { get; set; }

        /// <summary>
        /// Limits NotifyThreats to the first detection of each scan. StartScan sets it back to
        /// false.
        /// </summary>
        private bool _notified = false;

        public delegate void TimeElapsed(uint timeNow, uint timePrev);

        public delegate void RiskDetected(uint detected);

        /// <summary>
        /// ScannerProgress, OnScanningCompleted and PutToList match the handler signatures, so they
        /// can wrap those handlers for Control.Invoke.
        /// </summary>
        public delegate void ScannerProgress(PreScanFileData data);

        public delegate void OnScanningCompleted();

        public delegate void ScanningDone();

        public delegate void PutToList(FileStatusDataSer data);

        public ScanInProgress()
        {
            InitializeComponent();
            lbScanInProgress.Text = Strings.ScanInP_lbScanInProgress;
            lbSubtitle.Text = string.Format(Strings.ScanInP_lbSubtitle, LabelSetup.LabelName);
            lbHelp.Text = Strings.btnHelp;
            btnCancel.Text = Strings.Cancel;
            colRiskCategory.Text = Strings.Risk_category;
            colCleanAction.Text = Strings.colCleanAction;
            colRiskName.Text = Strings.Risk_name;
            colRiskTraces.Text = Strings.Risk_traces;
            // Widths are designed at 96 DPI and scaled by DpiRatio; with a ratio of 1.5, 96
            // becomes 144. The column order must match the sub-items added in OnPutToList: action,
            // name, category, level image (column 3, centred) and file name.
            lista.Columns.Add(Strings.Action_To_Take, (int)(96f * BaseForm.DpiRatio));
            lista.Columns.Add(Strings.Risk_name, (int)(148f * BaseForm.DpiRatio));
            lista.Columns.Add(Strings.Risk_category, (int)(86f * BaseForm.DpiRatio));
            lista.Columns.Add(Strings.Risk_level, (int)(112f * BaseForm.DpiRatio));
            lista.Columns[3].AlignHorizontal = TextAlignmentHorizontal.Center;
            lista.Columns.Add(Strings.ToolsPCExplorer_List_File_name, (int)(320f * BaseForm.DpiRatio));
            SetSkin();
        }

        private void SetSkin()
        {
            lbScanInProgress.StateCommon.TextColor = Skin.LinksTextColor;
            // lbHelp and the six labels below all end with Skin.GlobalTextColor, lbScanInProgress
            // included.
            Color textColor = Skin.GlobalTextColor;
            lbHelp.StateCommon.TextColor = textColor;
            lbFilesScaned.StateCommon.TextColor = textColor;
            lbScanProgress.StateCommon.TextColor = textColor;
            lbTimeElapsed.StateCommon.TextColor = textColor;
            lbRiskDetected.StateCommon.TextColor = textColor;
            lbScanInProgress.StateCommon.TextColor = textColor;
            lbSubtitle.StateCommon.TextColor = textColor;
        }

        /// <summary>
        /// Moves the host's navigation labels and settings picture onto this page. A control added
        /// to another Controls collection leaves its old parent. Four of the labels are hidden
        /// here, and the rest keep their current visibility.
        /// </summary>
        public ScanInProgress(KryptonWrapLabel lbOverview, KryptonWrapLabel lbScan, KryptonWrapLabel lbManage,
                              KryptonWrapLabel lbTools, KryptonWrapLabel lbVer, KryptonWrapLabel lbDotCom,
                              KryptonWrapLabel lbSettings, PictureBox pbSettings) : this()
        {
            Controls.Add(lbOverview);
            Controls.Add(lbScan);
            Controls.Add(lbManage);
            Controls.Add(lbTools);
            Controls.Add(lbVer);
            Controls.Add(lbDotCom);
            Controls.Add(lbSettings);
            Controls.Add(pbSettings);
            lbOverview.Visible = false;
            lbManage.Visible = false;
            lbTools.Visible = false;
            lbScan.Visible = false;

        }

        public void UpdateGui()
        {
            lbScanProgress.Visible = false;
            lbTimeElapsed.Text = "-";
            BaseFrm.PgScanFinished.IsCleaning = false;
            // The count comes from the rows still in the list, so it reflects the last scan until
            // StartScan clears them.
            lbRiskDetected.Text = string.Format(Strings.ScanInProgress_OnRiskDetected_Risks_detected___0, lista.Items.Count);
            _cleaningPerformed = false;
            EnableButtons();
        }

        private void btnMin_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.MinimazeForm();
        }

        private void btnCloseX_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.CloseXClick();
        }

        public void StartScan(ScanType scanType, RunType runType)
        {
            // Handlers are attached after Proxy.ResetEvents and before Proxy.Scan. That way the
            // new subscriptions survive the reset and are in place for the first callbacks.
            _scanStartTime = DateTime.Now;
            StartTime = _scanStartTime;
            _notified = false;
            IsCancelled = false;
            lista.Items.Clear();
            lbRiskDetected.Text = string.Format(Strings.ScanInProgress_OnRiskDetected_Risks_detected___0, 0);
            EnableButtons();
            Global.ScanType = scanType.ScanToPerform;
            Global.Proxy.ResetEvents();
            Global.Proxy.OnPreScan -= Proxy_OnPreScan;
            Global.Proxy.OnPreScan += Proxy_OnPreScan;
            Global.Proxy.OnReportFileStatusData += Proxy_OnReportFileStatusData;
            Global.Proxy.OnSavapiChangedState += Proxy_OnSavapiChangedState;
            Global.Proxy.OnSavapiChangedState += BaseFrm.TrayIcon.OnSavapiChangedState;
            Global.Proxy.Scan(scanType, runType);
            // Updates stay disabled for the length of the scan; the cancel path keeps them
            // disabled when the user declines.
            BaseFrm.TrayIcon.SetUpdatesAndApEnabled(false);
            BaseFrm.PgScanFinished.IsCleanCompleted = false;
        }

        private void Proxy_OnPreScan(PreScanFileData data)
        {
            // Not Invoke: a callback thread waiting on the UI thread deadlocks with a proxy call made from it (cancel).
            BeginInvoke(new ScannerProgress(OnScanProgress), data);
        }

        private void Proxy_OnSavapiChangedState(SavapiState state)
        {
            // An error ends the scan the same as a finish, so both leave this page.
            if (state == SavapiState.ScanFinished || state == SavapiState.Error)
            {
                BeginInvoke(new OnScanningCompleted(OnScanningDone));
            }
        }

        /// <summary>
        /// The count is checked before Add, so the list can reach 10001 entries. At 10000, 10000
        /// &gt; 10000 is false and the entry is added; after that every report is dropped, both
        /// from FoundIssues and from the list.
        /// </summary>
        private void Proxy_OnReportFileStatusData(FileStatusDataSer data)
        {
            //withou limit the gui will crash when we have too many items
            if (Global.Proxy.FoundIssues.Count > 10000) return;
            Global.Proxy.FoundIssues.Add(data);
            BeginInvoke(new PutToList(OnPutToList), data);
        }

        private void OnPutToList(FileStatusDataSer data)
        {
            // Sub-items are added in the column order set up in the constructor. The first cell is
            // the recommended action for the malware info.
            var betterListViewItem = new BetterListViewItem(ScanFinished.GetRecommendedAction(data.MalwareInfo));
            betterListViewItem.SubItems.Add(new BetterListViewSubItem(data.MalwareInfo.Name));
            betterListViewItem.SubItems.Add(new BetterListViewSubItem(data.MalwareInfo.Type.ToUpper()));
            betterListViewItem.SubItems.Add(
                 new BetterListViewSubItem(ScanFinished.GetLevelImage(ScanFinished.GetRiskLevel(
                     data.MalwareInfo.Type))));
            betterListViewItem.SubItems.Add(new BetterListViewSubItem(data.FileDetails.Name));
            // The Tag keeps the report so later code can get from a row back to its data. The
            // report's Checked, Action and CleanResult are overwritten here to match the checked
            // row.
            betterListViewItem.Tag = data;
            betterListViewItem.Checked = true;
            data.Checked = true;
            data.Action = -1;
            data.CleanResult = 3;
            lista.Items.Add(betterListViewItem);
            // Scrolls the newest detection into view.
            betterListViewItem.EnsureVisible();
            if (!_notified)
            {
                _notified = true;
                BaseFrm.TrayIcon.NotifyThreats();
            }
            lbRiskDetected.Text = string.Format(Strings.ScanInProgress_OnRiskDetected_Risks_detected___0, lista.Items.Count);
        }

        private void OnScanningDone()
        {
            BaseFrm.SetClickHandlersEnabled(true);
            BaseFrm.TrayIcon.EnableActions(true);
            // Resetting to MinValue stops the timer from overwriting the last elapsed-time text.
            _scanStartTime = DateTime.MinValue;
            Global.Settings.LastScan = DateTime.Now;
            if (_cleaningPerformed)
            {
                string virName = null;
                // virName is always null at this call.
                BaseFrm.ShowFinishedAfterClean(virName);
                return;
            }
            BaseFrm.ShowPage(Page.ScanFinished);
        }

        private void timerForTimeElapsed_Tick(object sender, EventArgs e)
        {
            if (_scanStartTime == DateTime.MinValue)
            {
                return;
            }

            // Only the largest non-zero unit picks the format. For example, 1:05:03 uses the hours
            // string, 0:02:07 uses the minutes string and 0:00:45 uses the seconds string.
            TimeSpan span = DateTime.Now.Subtract(_scanStartTime);
            if (span.Hours > 0)
            {
                lbTimeElapsed.Text = string.Format(Strings.ScanInProgress_OnTimeElapsed_Time_elapsed___0_D2_h__1_D2_m__2_D2_s, span.Hours, span.Minutes, span.Seconds);
            }
            else if (span.Minutes > 0)
            {
                lbTimeElapsed.Text = string.Format(Strings.ScanInProgress_OnTimeElapsed_Time_elapsed___0_D2__minutes__1_D2__seconds, span.Minutes, span.Seconds);
            }
            else
            {
                lbTimeElapsed.Text = string.Format(Strings.ScanInProgress_OnTimeElapsed_Time_elapsed___0_D2__seconds, span.Seconds);
            }
        }

        private void OnScanProgress(PreScanFileData data)
        {
            // Reports without a file name leave the labels unchanged.
            if (data.FileDetails.Name == null) return;
            lbScanProgress.Text = string.Format(Strings.ScanInProgress_OnScanProgress_Scanning___0, data.FileDetails.Name);
            lbScanProgress.Visible = true;
            lbFilesScaned.Text = String.Format("{0} {1}", Strings.ScanFinished_lbFilesScanned, data.ScannedSoFar);
        }

        /// <summary>
        /// Shared by the Cancel button and the tray icon. When the tray icon is the sender, the
        /// window is restored first so the dialog is visible.
        /// </summary>
        public void btnCancel_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.SetClickHandlersEnabled(false);
            if (sender == BaseFrm.TrayIcon)
                BaseFrm.SetWindowMinimized(false, true);
            BaseFrm.TrayIcon.EnableActions(false);
            btnCancel.Enabled = false;
            DimScanForm();
            var popCancel = new popCancelScan(false) { Owner = BaseFrm, ShowInTaskbar = false };
            // Declining undoes every step taken above and leaves the scan running.
            if (popCancel.ShowDialog() == DialogResult.No)
            {
                UnDimScanForm();
                BaseFrm.TrayIcon.EnableActions(true);
                BaseFrm.TrayIcon.SetUpdatesAndApEnabled(false);
                BaseFrm.SetClickHandlersEnabled(true);
                btnCancel.Enabled = true;
                return;
            }
            // A new popup is created only when none exists or the previous one was disposed.
            if (_pwait == null || _pwait.IsDisposed)
            {
                _pwait = new popPleaseWait(Strings.ScanInProgress_btnCancel_BtnClick_Canceling_scan__please_wait, BaseFrm) { StartPosition = FormStartPosition.Manual };
            }
            // The popup stays on screen while AbortScan runs and closes once it returns.
            // IsCancelled is set only after the abort call.
            _pwait.Show();
            Global.Proxy.AbortScan();
            IsCancelled = true;
            if (_pwait != null && !_pwait.IsDisposed)
            {
                _pwait.Close();
            }
            UnDimScanForm();
        }

        /// <summary>
        /// Does nothing when no overlay is shown. Clearing the field lets the next DimScanForm
        /// create a new overlay.
        /// </summary>
        private void UnDimScanForm()
        {
            if (_dimForm != null)
            {
                _dimForm.Close();
                _dimForm = null;
            }
        }

        private void DimScanForm()
        {
            // The overlay is owned by the main form, so it stays above it while the cancel dialog
            // is shown.
            _dimForm = new ScanDimForm(BaseFrm) { Owner = BaseFrm, ShowInTaskbar = false };
            _dimForm.Show();
        }

        /// <summary>
        /// Passes mouse-downs on the page to the main form, so the borderless window can be dragged
        /// by its background.
        /// </summary>
        private void ScanInProgress_MouseDown(object sender, MouseEventArgs e)
        {
            BaseFrm.MoveMouse(e);
        }

        private void lbHelp_Click(object sender, EventArgs e)
        {
            Helper.Helper.GotoWeb(Global.Support);
        }

        /// <summary>
        /// Only the Cancel button is toggled. StartScan and UpdateGui call this to undo the disable
        /// in the cancel handler.
        /// </summary>
        public void EnableButtons()
        {
            btnCancel.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the timer, image lists and palette that were registered with the components
            // container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The timer is enabled here, so it ticks from construction on and relies
        /// on the MinValue check until a scan starts. Designer texts are replaced by localized
        /// strings in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(ScanInProgress));
            lbScanInProgress = new KryptonWrapLabel();
            imageList1 = new ImageList(components);
            kryptonPalette1 = new KryptonPalette(components);
            lbScanProgress = new KryptonWrapLabel();
            lbSubtitle = new KryptonWrapLabel();
            lbRiskDetected = new KryptonWrapLabel();
            lbTimeElapsed = new KryptonWrapLabel();
            lbFilesScaned = new KryptonWrapLabel();
            levelImages = new ImageList(components);
            lista = new BetterListView();
            colRiskLevel = new ColumnHeader();
            colCleanAction = new ColumnHeader();
            colRiskName = new ColumnHeader();
            colRiskCategory = new ColumnHeader();
            colRiskTraces = new ColumnHeader();
            lbPhone = new KryptonWrapLabel();
            lbHelp = new KryptonWrapLabel();
            pictureBox1 = new PictureBox();
            btnCancel = new TabSettings();
            btnMin = new CloseMin();
            btnCloseX = new CloseMin();
            timerForTimeElapsed = new System.Windows.Forms.Timer(components);
            ((ISupportInitialize)lista).BeginInit();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // lbScanInProgress
            // 
            lbScanInProgress.AutoEllipsis = true;
            lbScanInProgress.AutoSize = false;
            lbScanInProgress.Font = new Font("Trebuchet MS", 14F, FontStyle.Bold, GraphicsUnit.Point, 238);
            lbScanInProgress.ForeColor = Color.FromArgb(255, 84, 84);
            lbScanInProgress.Location = new Point(125, 80);
            lbScanInProgress.Name = "lbScanInProgress";
            lbScanInProgress.Size = new Size(600, 24);
            lbScanInProgress.StateCommon.Font = new Font("Trebuchet MS", 14F, FontStyle.Bold, GraphicsUnit.Point, 238);
            lbScanInProgress.StateCommon.TextColor = Color.FromArgb(255, 84, 84);
            lbScanInProgress.Text = "SCAN IN PROGRESS";
            lbScanInProgress.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "radio checked.png");
            imageList1.Images.SetKeyName(1, "radio unchecked.png");
            // 
            // kryptonPalette1
            // 
            kryptonPalette1.Images.CheckBox.CheckedNormal = Properties.Resources.radio_checked;
            kryptonPalette1.Images.CheckBox.CheckedPressed = Properties.Resources.radio_checked;
            kryptonPalette1.Images.CheckBox.CheckedTracking = Properties.Resources.radio_checked;
            kryptonPalette1.Images.CheckBox.UncheckedNormal = Properties.Resources.radio_unchecked;
            kryptonPalette1.Images.CheckBox.UncheckedPressed = Properties.Resources.radio_unchecked;
            kryptonPalette1.Images.CheckBox.UncheckedTracking = Properties.Resources.radio_unchecked;
            // 
            // lbScanProgress
            // 
            lbScanProgress.AutoEllipsis = true;
            lbScanProgress.AutoSize = false;
            lbScanProgress.Font = new Font("Trebuchet MS", 10F, FontStyle.Regular, GraphicsUnit.Point, 238);
            lbScanProgress.ForeColor = Color.White;
            lbScanProgress.Location = new Point(36, 285);
            lbScanProgress.Name = "lbScanProgress";
            lbScanProgress.Size = new Size(780, 18);
            lbScanProgress.StateCommon.Font = new Font("Trebuchet MS", 10F, FontStyle.Regular, GraphicsUnit.Point, 238);
            lbScanProgress.StateCommon.TextColor = Color.White;
            lbScanProgress.Text = "Scanning files";
            lbScanProgress.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbSubtitle
            // 
            lbSubtitle.AutoEllipsis = true;
            lbSubtitle.AutoSize = false;
            lbSubtitle.Font = new Font("Trebuchet MS", 10F, FontStyle.Bold, GraphicsUnit.Point, 238);
            lbSubtitle.ForeColor = Color.White;
            lbSubtitle.Location = new Point(0, 114);
            lbSubtitle.Name = "lbSubtitle";
            lbSubtitle.Size = new Size(850, 36);
            lbSubtitle.StateCommon.Font = new Font("Trebuchet MS", 10F, FontStyle.Bold, GraphicsUnit.Point, 238);
            lbSubtitle.StateCommon.TextColor = Color.White;
            lbSubtitle.Text = "Antivirus is currently scanning your computer.Other features may be used during scanning.";
            lbSubtitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbRiskDetected
            // 
            lbRiskDetected.AutoEllipsis = true;
            lbRiskDetected.AutoSize = false;
            lbRiskDetected.Font = new Font("Trebuchet MS", 10F, FontStyle.Regular, GraphicsUnit.Point, 238);
            lbRiskDetected.ForeColor = Color.White;
            lbRiskDetected.Location = new Point(35, 309);
            lbRiskDetected.Name = "lbRiskDetected";
            lbRiskDetected.Size = new Size(220, 18);
            lbRiskDetected.StateCommon.Font = new Font("Trebuchet MS", 10F, FontStyle.Regular, GraphicsUnit.Point, 238);
            lbRiskDetected.StateCommon.TextColor = Color.White;
            lbRiskDetected.Text = "Risk detected:";
            lbRiskDetected.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbTimeElapsed
            // 
            lbTimeElapsed.AutoEllipsis = true;
            lbTimeElapsed.AutoSize = false;
            lbTimeElapsed.Font = new Font("Trebuchet MS", 10F, FontStyle.Regular, GraphicsUnit.Point, 238);
            lbTimeElapsed.ForeColor = Color.White;
            lbTimeElapsed.Location = new Point(260, 309);
            lbTimeElapsed.Name = "lbTimeElapsed";
            lbTimeElapsed.Size = new Size(270, 18);
            lbTimeElapsed.StateCommon.Font = new Font("Trebuchet MS", 10F, FontStyle.Regular, GraphicsUnit.Point, 238);
            lbTimeElapsed.StateCommon.TextColor = Color.White;
            lbTimeElapsed.Text = "-";
            lbTimeElapsed.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbFilesScaned
            // 
            lbFilesScaned.AutoEllipsis = true;
            lbFilesScaned.AutoSize = false;
            lbFilesScaned.Font = new Font("Trebuchet MS", 10F, FontStyle.Regular, GraphicsUnit.Point, 238);
            lbFilesScaned.ForeColor = Color.White;
            lbFilesScaned.Location = new Point(543, 309);
            lbFilesScaned.Name = "lbFilesScaned";
            lbFilesScaned.Size = new Size(270, 18);
            lbFilesScaned.StateCommon.Font = new Font("Trebuchet MS", 10F, FontStyle.Regular, GraphicsUnit.Point, 238);
            lbFilesScaned.StateCommon.TextColor = Color.White;
            lbFilesScaned.Text = "-";
            lbFilesScaned.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // levelImages
            // 
            levelImages.ImageStream = (ImageListStreamer)resources.GetObject("levelImages.ImageStream");
            levelImages.TransparentColor = Color.Transparent;
            levelImages.Images.SetKeyName(0, "unchecked.bmp");
            levelImages.Images.SetKeyName(1, "level5.png");
            levelImages.Images.SetKeyName(2, "level4.png");
            levelImages.Images.SetKeyName(3, "level3.png");
            levelImages.Images.SetKeyName(4, "level2.png");
            levelImages.Images.SetKeyName(5, "level1.png");
            // 
            // lista
            // 
            lista.BorderStyle = BorderStyle.None;
            lista.ForeColor = Color.FromArgb(64, 64, 64);
            lista.HeaderStyle = BetterListViewHeaderStyle.Nonclickable;
            lista.ImageList = levelImages;
            lista.Location = new Point(35, 331);
            lista.MultiSelect = false;
            lista.Name = "lista";
            lista.Size = new Size(780, 130);
            lista.TabIndex = 223;
            // 
            // colRiskLevel
            // 
            colRiskLevel.DisplayIndex = 4;
            colRiskLevel.Text = Strings.Risk_level;
            colRiskLevel.Width = 210;
            // 
            // colCleanAction
            // 
            colCleanAction.DisplayIndex = 0;
            colCleanAction.Text = Strings.Action_To_Take;
            colCleanAction.Width = 119;
            // 
            // colRiskName
            // 
            colRiskName.DisplayIndex = 1;
            colRiskName.Text = Strings.Risk_name;
            colRiskName.Width = 140;
            // 
            // colRiskCategory
            // 
            colRiskCategory.DisplayIndex = 2;
            colRiskCategory.Text = Strings.Risk_category;
            colRiskCategory.Width = 183;
            // 
            // colRiskTraces
            // 
            colRiskTraces.DisplayIndex = 3;
            colRiskTraces.Text = Strings.Risk_traces;
            colRiskTraces.Width = 110;
            // 
            // lbPhone
            // 
            lbPhone.AutoSize = false;
            lbPhone.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, 238);
            lbPhone.ForeColor = Color.White;
            lbPhone.Location = new Point(500, 10);
            lbPhone.Name = "lbPhone";
            lbPhone.Size = new Size(270, 20);
            lbPhone.StateCommon.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, 238);
            lbPhone.StateCommon.TextColor = Color.White;
            lbPhone.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbHelp
            // 
            lbHelp.AutoSize = false;
            lbHelp.Cursor = Cursors.Hand;
            lbHelp.Font = new Font("Trebuchet MS", 10F, FontStyle.Regular, GraphicsUnit.Point, 238);
            lbHelp.ForeColor = Color.White;
            lbHelp.Location = new Point(640, 515);
            lbHelp.Name = "lbHelp";
            lbHelp.Size = new Size(60, 30);
            lbHelp.StateCommon.Font = new Font("Trebuchet MS", 10F, FontStyle.Regular, GraphicsUnit.Point, 238);
            lbHelp.StateCommon.TextColor = Color.White;
            lbHelp.Text = "Help";
            lbHelp.TextAlign = ContentAlignment.MiddleLeft;
            lbHelp.Click += lbHelp_Click;
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Image = Properties.Resources.scan_gif;
            pictureBox1.Location = new Point(170, 151);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(510, 95);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 238;
            pictureBox1.TabStop = false;
            // 
            // btnCancel
            // 
            btnCancel.ColorText = Color.White;
            btnCancel.ColorTextDisabledColor = Color.Gainsboro;
            btnCancel.Font = new Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, 204);
            btnCancel.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            btnCancel.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            btnCancel.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            btnCancel.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            btnCancel.Location = new Point(715, 470);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 25);
            btnCancel.TabIndex = 199;
            btnCancel.BtnClick += btnCancel_BtnClick;
            // 
            // btnMin
            // 
            btnMin.BackColor = Color.Transparent;
            btnMin.Cursor = Cursors.Hand;
            btnMin.Location = new Point(775, 0);
            btnMin.Name = "btnMin";
            btnMin.Size = new Size(30, 20);
            btnMin.TabIndex = 149;
            btnMin.BtnClick += btnMin_BtnClick;
            // 
            // btnCloseX
            // 
            btnCloseX.BackColor = Color.Transparent;
            btnCloseX.Cursor = Cursors.Hand;
            btnCloseX.Location = new Point(805, 0);
            btnCloseX.Name = "btnCloseX";
            btnCloseX.Size = new Size(45, 20);
            btnCloseX.TabIndex = 148;
            btnCloseX.BtnClick += btnCloseX_BtnClick;
            // 
            // timerForTimeElapsed
            // 
            timerForTimeElapsed.Enabled = true;
            timerForTimeElapsed.Interval = 1000;
            timerForTimeElapsed.Tick += timerForTimeElapsed_Tick;
            // 
            // ScanInProgress
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackgroundImage = Properties.Resources.Overview;
            BackgroundImageLayout = ImageLayout.Stretch;
            Controls.Add(pictureBox1);
            Controls.Add(lbHelp);
            Controls.Add(lbPhone);
            Controls.Add(lista);
            Controls.Add(lbFilesScaned);
            Controls.Add(lbTimeElapsed);
            Controls.Add(lbRiskDetected);
            Controls.Add(btnCancel);
            Controls.Add(btnMin);
            Controls.Add(btnCloseX);
            Controls.Add(lbSubtitle);
            Controls.Add(lbScanProgress);
            Controls.Add(lbScanInProgress);
            DoubleBuffered = true;
            Name = "ScanInProgress";
            Size = new Size(850, 550);
            MouseDown += ScanInProgress_MouseDown;
            ((ISupportInitialize)lista).EndInit();
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }

    }
}
