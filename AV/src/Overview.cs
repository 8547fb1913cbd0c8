/*
 * Builds the home page of the main window and keeps it in step with global settings, trial state,
 * scan history and update results. The constructor sets translated texts and colours, and the host
 * must set BaseFrm before any handler runs, because every click forwards to it. UpdateGui reads
 * Helper.Global, fills the date and count labels, re-centres the threat-count pair and swaps the
 * protection and update icons. The scan drop-down and the scan button share _itemText, a tag of
 * quick, deep or custom found by matching the shown text against the menu items. When bgGifWorker
 * runs, it loops the heartbeat frames and calls UpdateGui on the UI thread after each full cycle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using AV.Properties;

namespace AV
{
    public partial class Overview : UserControl
    {
        #region delegates

        public enum enmScreenCaptureMode
        {
            Screen,
            Window
        }

        private Version _savapiEngineVersion;
        /// <summary>
        /// Tag of the chosen scan type, set by SetTextcScanType; it is null when the drop text
        /// matches no menu item, and btnScan_BtnClick then treats it like quick or deep.
        /// </summary>
        private string _itemText;
        /// <summary>
        /// Snapshot of Settings.ApEnabled taken by UpdateGui; the background worker reads it to
        /// choose between the enabled and disabled heartbeat frames.
        /// </summary>
        private bool _apState;
        public delegate void PageShown();
        #endregion

        private struct Rect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowRect(IntPtr hWnd, ref Rect rect);

        public event PageShown OnPageShown;

        public Overview()
        {
            InitializeComponent();
            // Unregistered copies get either the expired or the will-expire text; registered
            // copies keep the designer text, and SetRegistrationSkin hides these labels for them.
            if (Helper.Global.TrialExpired && !Helper.Global.IsRegistered)
                lbSubscriptionWillExpire.Text = AV.Translation.Strings.Overview_lbSubscriptionExpired;
            else if (!Helper.Global.TrialExpired && !Helper.Global.IsRegistered)
                lbSubscriptionWillExpire.Text = AV.Translation.Strings.Overview_lbSubscriptionWillExpire;
            lbYourAtRisk.Text = AV.Translation.Strings.Overview_lbYourAtRisk;
            lbActiveProtection.Text = AV.Translation.Strings.Overview_lbActiveProtection;
            lbAV.Text = Setup.LabelSetup.LabelName;
            lbHelp.Text = AV.Translation.Strings.btnHelp;
            btnScan.Text = AV.Translation.Strings.Scan;
            // A major OS version below 6, or a primary screen of exactly 800 by 600, gives both
            // right-aligned expiry labels 40 pixels of right padding.
            if(Helper.Helper.OsVersion.Major < 6 || (Screen.PrimaryScreen.Bounds.Width == 800 && Screen.PrimaryScreen.Bounds.Height == 600))
            {
                lbSubscriptionWillExpire.Padding = new Padding(0, 0, 40, 0);
                lbExpDate.Padding = new Padding(0, 0, 40, 0); 
            }
            cmiQuickScan.Text = AV.Translation.Strings.Quick_scan;
            cmiDeepScan.Text = AV.Translation.Strings.Deep_scan;
            cmiCustomScan.Text = AV.Translation.Strings.Custom_scan;
            // The drop starts on the quick scan text, so SetTextcScanType resolves to quick until
            // the user picks another item.
            cScanTypeDrop.Text = AV.Translation.Strings.Quick_scan;

            SetSkin();
        }

        private void SetSkin()
        {
            lbRisks.StateCommon.TextColor = Color.FromArgb(255, 94, 94);

            // One green replaces the designer's dark grey for back and border in the default,
            // common and tracking states, so the drop looks the same idle or hovered.
            cScanTypeDrop.OverrideDefault.Back.Color1 =
                cScanTypeDrop.OverrideDefault.Back.Color2 =
                cScanTypeDrop.OverrideDefault.Border.Color1 =
                cScanTypeDrop.OverrideDefault.Border.Color2 =
                cScanTypeDrop.StateCommon.Back.Color1 =
                cScanTypeDrop.StateCommon.Back.Color2 =
                cScanTypeDrop.StateCommon.Border.Color1 =
                cScanTypeDrop.StateCommon.Border.Color2 =
                cScanTypeDrop.StateTracking.Back.Color1 =
                cScanTypeDrop.StateTracking.Back.Color2 =
                cScanTypeDrop.StateTracking.Border.Color1 =
                cScanTypeDrop.StateTracking.Border.Color2 = Color.FromArgb(86, 163, 25);

            // Menu sizes scale with BaseForm.DpiRatio and are truncated by the int cast: at a
            // ratio of 1.25 the strip becomes 150 by 87 and each item 150 by 27.
            contextAction.Size = new Size((int) (120*BaseForm.DpiRatio), (int) (70*BaseForm.DpiRatio));
            cmiQuickScan.Size =
                cmiDeepScan.Size =
                    cmiCustomScan.Size = new Size((int) (120*BaseForm.DpiRatio), (int) (22*BaseForm.DpiRatio));

            lbSubscriptionWillExpire.StateCommon.TextColor =
                lbExpDate.StateCommon.TextColor =
                    lbLastScan.StateCommon.TextColor =
                        lbNextScheduled.StateCommon.TextColor =
                            lbThreatDefinition.StateCommon.TextColor =
                                lbProtectedYouFrom.StateCommon.TextColor =
                                    lbYourAtRisk.StateCommon.TextColor =
                                        lbNeedUpdate.StateCommon.TextColor =
                                            lbActiveProtection.StateCommon.TextColor = Skin.GlobalTextColor;
        }
        /// <summary>
        /// Re-parents the shared header controls onto this page. In Windows Forms a control has one
        /// parent, so adding them here removes them from their previous container. lbScan is hidden
        /// on this page.
        /// </summary>
        public Overview(KryptonWrapLabel lbOverview, KryptonWrapLabel lbScan,
                        KryptonWrapLabel lbManage, KryptonWrapLabel lbTools, KryptonWrapLabel lbVer,
                        KryptonWrapLabel lbDotCom,
                        KryptonWrapLabel lbSettings, PictureBox pbSettings,
                        KryptonBorderEdge kbBorder1, KryptonBorderEdge kbBorder2)
            : this()
        {
            Controls.Add(lbOverview);
            Controls.Add(lbScan);
            Controls.Add(lbManage);
            Controls.Add(lbTools);
            Controls.Add(lbVer);
            Controls.Add(lbDotCom);
            Controls.Add(lbSettings);
            Controls.Add(pbHelp);
            Controls.Add(pbSettings);
            Controls.Add(kbBorder1);
            Controls.Add(kbBorder2);

            lbScan.Visible = false;
        }

        /// <summary>
        /// Host form that every click handler dereferences; it must be assigned before the page can
        /// receive input.
        /// </summary>
        public BaseForm BaseFrm { private get; set; }

        private void btnCloseX_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.CloseXClick();
        }

        private void btnMin_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.MinimazeForm();
        }

        private void DisplayNextScheduleScan()
        {
            // MinValue means no date. It stays in place if the schedule lookup throws, so any
            // failure shows the never text.
            DateTime nextScan = DateTime.MinValue;
            try
            {
                nextScan = Helper.ScheduledTasks.NextScanSchedule(); 
            }
            catch 
            {
            }

            // Both DateTime extremes count as no scheduled scan.
            if (nextScan > DateTime.MinValue && nextScan < DateTime.MaxValue)
            {
                lbNextScheduled.Text = String.Format("{0} {1}", AV.Translation.Strings.Overview_lbNextScheduled, nextScan.ToShortDateString());
            }
            else
            {
                lbNextScheduled.Text = String.Format("{0} {1}", AV.Translation.Strings.Overview_lbNextScheduled, AV.Translation.Strings.Never);
            }
        }
        private void btnRisk_BtnClick(object sender, EventArgs e)
        {
            // An unregistered copy with an expired trial always gets the expiry screen. Otherwise
            // the settings popup opens only while the engine state is not Error, and the click
            // does nothing when it is.
            if (!Helper.Global.IsRegistered && Helper.Global.TrialExpired)
            {
                BaseFrm.ShowTrialExpired();
            }
            else if (Helper.Global.Proxy.SavapiState != AvSrvEngine.SavapiHelper.SavapiState.Error)
            {
                // Dimming wraps the modal ShowDialog, so the host stays dimmed until the popup
                // closes.
                BaseFrm.DimAll();
                try
                {
                    using (var win = new popSettings(this, BaseFrm))
                    {
                        win.ShowDialog();
                    }
                }
                finally
                {
                    BaseFrm.UnDimAll();
                }
            }
        }
        private void btnScan_BtnClick(object sender, EventArgs e)
        {
            // Refreshes _itemText from the current drop text first, so the switch sees the latest
            // choice.
            SetTextcScanType();
            switch (_itemText)
            {
                case "custom":
                    BaseFrm.ShowPage(Page.Scan);
                    break;
                // Quick, deep and unmatched text all start the scan through the scan page's
                // handler, which receives the event args in both parameters.
                default:
                    BaseFrm.PgScan.btnScanNow_BtnClick(e, e);
                    break;
            }
            
        }

        internal void UpdateGui()
        {
            _apState = Helper.Global.Settings.ApEnabled;
            // The date is today plus TrialWillLastDays minus Helper.TrialDays(). With 30 and 12 it
            // shows the date 18 days ahead; a negative difference gives a past date.
            lbExpDate.Text = DateTime.Now.Add(new TimeSpan(Helper.Global.TrialWillLastDays - Helper.Helper.TrialDays(), 0, 0, 0)).ToShortDateString();
            var lastScan = Helper.Global.Settings.LastScan;
            DisplayNextScheduleScan();
            SetTextcScanType(); 
            // A LastScan of MinValue means no scan was recorded, and the label shows the never
            // text.
            lbLastScan.Text = String.Format("{0} {1}", AV.Translation.Strings.Overviev_lbLastScan, lastScan == DateTime.MinValue ? AV.Translation.Strings.Never : lastScan.ToShortDateString());
            lbApStatus.Text = _apState ? AV.Translation.Strings.Overview_UpdateGui_Enabled : AV.Translation.Strings.Overview_UpdateGui_Disabled;
            // Without a stored update date, the label shows today's date.
            if (Helper.Global.Settings.UpdateDate != DateTime.MinValue)
            {
                lbThreatDefinition.Text = String.Format("{0} {1}", AV.Translation.Strings.Overview_lbThreatDefinition, Helper.Global.Settings.UpdateDate.ToShortDateString(), Environment.NewLine);
            }
            else
            {
                lbThreatDefinition.Text = String.Format("{0} {1}", AV.Translation.Strings.Overview_lbThreatDefinition, DateTime.Today.ToShortDateString(),Environment.NewLine);
            }

            // History is read again on every refresh. If it throws, lbRisks keeps its previous
            // text.
            try
            {
                AvSrvEngine.History history = new AvSrvEngine.History();
                lbRisks.Text = String.Format("{0} {1}", history.TotalThreatsFound, AV.Translation.Strings.Overview_lbRisks);
                // Appends s to the translated word for every count except 1, so 0 and 2 get the
                // suffix and 1 does not.
                if (history.TotalThreatsFound != 1)
                {
                    lbRisks.Text += "s";
                }

            }
            catch
            {
            }
            // Must run after lbRisks gets its text, because the layout measures and copies that
            // text.
            SetProtectedAndRisksLocation();
            // The button icons, heading, heartbeat image and status colour all follow _apState:
            // red tones when protection is off, green when it is on.
            if (!_apState)
            {
                btnRisk.Image = Resources.btnRisk;
                btnRisk.ImageNormal = Resources.btnRisk;
                btnRisk.ImagePressed = Resources.btnRisk_pressed;
                btnRisk.ImageTracking = Resources.btnRisk_hover;
                lbYourAtRisk.Text = AV.Translation.Strings.Overview_lbYourAtRisk;
                lbYourAtRisk.StateCommon.TextColor = Skin.GlobalTextColor;
                pbHeartBeat.Image = Resources.h_disabled;
                lbApStatus.StateCommon.TextColor = Color.FromArgb(255, 94, 94);
            }
            else
            {
                btnRisk.Image = Resources.btnOK;
                btnRisk.ImageNormal = Resources.btnOK;
                btnRisk.ImagePressed = Resources.btnOK_pressed;
                btnRisk.ImageTracking = Resources.btnOK_hover;
                lbYourAtRisk.Text = AV.Translation.Strings.YOU_ARE_PROTECTED;
                lbYourAtRisk.StateCommon.TextColor = Skin.GlobalTextColor;
                pbHeartBeat.Image = Resources.h_enabled;
                lbApStatus.StateCommon.TextColor = Color.FromArgb(126, 219, 51);
            }
            SetDefinitionsStatusImage();
            
        }
        private void SetProtectedAndRisksLocation()
        {
            // AutoSize lets both labels grow to their text instead of keeping the designer's fixed
            // 300-pixel width.
            lbProtectedYouFrom.AutoSize = true;
            lbRisks.AutoSize = true;
            // The combined prefix and count text is measured for centring. lbRisks is then placed
            // over the count part on the same row.
            lbProtectedYouFrom.Text = String.Format("{0} {1}", AV.Translation.Strings.Overview_lbProtectedYouFrom, lbRisks.Text);
            Size mSize = TextRenderer.MeasureText(AV.Translation.Strings.Overview_lbProtectedYouFrom, lbProtectedYouFrom.StateCommon.Font);
            Size textSize = TextRenderer.MeasureText(lbProtectedYouFrom.Text, lbProtectedYouFrom.StateCommon.Font);
            // Point(int) takes X from the low 16 bits, and only X is used. On an 850-wide client
            // with 300-wide text, X is 425 - 150 = 275, and lbRisks starts at 275 plus the prefix
            // width minus 3.
            Point trialPoint = new Point(ClientSize.Width / 2 - textSize.Width / 2);
            lbProtectedYouFrom.Location = new Point(trialPoint.X, lbProtectedYouFrom.Location.Y);
            lbRisks.Location = new Point(trialPoint.X + mSize.Width - 3, lbProtectedYouFrom.Location.Y);
            // Keeps lbRisks above lbProtectedYouFrom where the two overlap, so the count is drawn
            // in the lbRisks colour.
            lbRisks.BringToFront();
        }
        private void SetTextcScanType() 
        {
            // Maps the shown text back to its tag, then rewrites the text from the translation for
            // that tag. Unknown text leaves _itemText null and the drop text unchanged.
            _itemText = PickScanTypeText(cScanTypeDrop.Text);
            switch (_itemText)
            {
                case "quick":
                    cScanTypeDrop.Text = AV.Translation.Strings.Quick_scan;
                    break;
                case "deep":
                    cScanTypeDrop.Text = AV.Translation.Strings.Deep_scan;
                    break;
                case "custom":
                    cScanTypeDrop.Text = AV.Translation.Strings.Custom_scan;
                    break;
            }
        }
        public void SetDefinitionsStatusImage()
        {
            Helper.Helper.MyCultureInfo();
            // A timeout shows the unable-to-check text. Any other result except DatabasesUpToDate
            // shows the attention icon with the need-update text. Only an up-to-date result
            // restores the normal icon.
            if (Helper.Global.UpdateResult == SavapiNET.UpdateResult.UpdateTimeout)
            {
                btnUpdate.Image = Resources.btnUpdate_attention;
                btnUpdate.ImageNormal = Resources.btnUpdate_attention;
                btnUpdate.ImagePressed = Resources.btnUpdate_attention_pressed;
                btnUpdate.ImageTracking = Resources.btnUpdate_attention_hover;
                lbNeedUpdate.Text = AV.Translation.Strings.UNABLE_TO_CHECK;
                lbNeedUpdate.StateCommon.TextColor = Skin.GlobalTextColor;
            }
            else if (Helper.Global.UpdateResult != SavapiNET.UpdateResult.LatestDatabase)
            {
                btnUpdate.Image = Resources.btnUpdate_attention;
                btnUpdate.ImageNormal = Resources.btnUpdate_attention;
                btnUpdate.ImagePressed = Resources.btnUpdate_attention_pressed;
                btnUpdate.ImageTracking = Resources.btnUpdate_attention_hover;
                lbNeedUpdate.Text = AV.Translation.Strings.Overview_lbNeedUpdate;
                lbNeedUpdate.StateCommon.TextColor = Skin.GlobalTextColor;
            }
            else
            {
                btnUpdate.Image = Resources.btnUpdate;
                btnUpdate.ImageNormal = Resources.btnUpdate;
                btnUpdate.ImagePressed = Resources.btnUpdate_pressed;
                btnUpdate.ImageTracking = Resources.btnUpdate_hover;
                lbNeedUpdate.Text = AV.Translation.Strings.Overview_SetDefinitionsStatusImage_UP_TO_DATE;
                lbNeedUpdate.StateCommon.TextColor = Skin.GlobalTextColor;
            }
        }
        private void btnUpdate_BtnClick(object sender, EventArgs e)
        {
            // Uses the same gate as btnRisk_BtnClick: an expired unregistered copy gets the expiry
            // screen, and a disabled engine makes the click do nothing.
            if (!Helper.Global.IsRegistered && Helper.Global.TrialExpired)
            {
                BaseFrm.ShowTrialExpired();
            }
            else if (Helper.Global.Proxy.SavapiState != AvSrvEngine.SavapiHelper.SavapiState.Error)
            {
                BaseFrm.DimAll();
                // A manual start position lets CenterToForm place the popup over BaseFrm before
                // ShowDialog runs.
                try
                {
                    using (var win = new PopUpdate(false) {StartPosition = FormStartPosition.Manual})
                    {
                        Window.CenterToForm(win, BaseFrm);
                        win.ShowDialog();
                    }
                }
                finally
                {
                    BaseFrm.UnDimAll();
                }
            }
        }
        private void Overview_MouseDown(object sender, MouseEventArgs e)
        {
            // Only presses on the page background arrive here; presses on child controls are
            // raised on those controls.
            BaseFrm.MoveMouse(e);
        }
        public Point CursorPosition { get; protected set; }
       

        private void lbHelp_Click(object sender, EventArgs e)
        {
            Helper.Helper.GotoWeb(Helper.Global.Support);
        }
        private void pbHelp_Click(object sender, EventArgs e)
        {
            BaseFrm.OpenTransparentHelp(this);
        }
        public void SetRegistrationSkin()
        {            
            // Expiry labels show only while the copy is unregistered.
            lbExpDate.Visible = lbSubscriptionWillExpire.Visible = !Helper.Global.IsRegistered;
        }

        private void SetScanType_Click(object sender, EventArgs e)
        {
            // Clears the scan page's rbC and sets it again only for the custom item, so choosing
            // quick or deep leaves it unchecked.
            BaseFrm.PgScan.rbC.Checked = false;
            // The sender is one of the three menu items wired to this handler, so the cast yields
            // the clicked item.
            cScanTypeDrop.Text = (sender as ToolStripMenuItem).Text;
            string scanTypeTag = PickScanTypeText(cScanTypeDrop.Text);
            if (scanTypeTag == "custom")
            {
                BaseFrm.PgScan.rbC.Checked = true;
                BaseFrm.ShowPage(Page.Scan);
            }
        }
        internal string PickScanTypeText(string text)
        {
            // Scans the menu items for an exact, case-sensitive text match and returns that item's
            // Tag. With Deep scan shown it returns deep; with no match it returns null. The first
            // match wins if two texts are equal.
            for (int i = 0; i < contextAction.Items.Count; i++)
            {
                if ((contextAction.Items[i] as ToolStripMenuItem).Text == text)
                {
                    return contextAction.Items[i].Tag.ToString();
                }
            }

            return null;
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The marshalling delegate is built once and reused for every frame.
            Action<Image> setFrame = null;
            for (int i = 0; i < 27; i++)
            {
                // A fresh frame set is built each tick from _apState, so a change in protection
                // state appears on the next frame.
                var animation = new ImageAnimation(_apState);
                // Frames are skipped until the handle exists, since Invoke needs one; the 100 ms
                // sleep still runs, so the cycle keeps its timing.
                if (IsHandleCreated)
                {
                    if (setFrame == null)
                    {
                        setFrame = img => pbHeartBeat.Image = img;
                    }
                    Invoke(setFrame, animation.Images[i]);
                }
                Thread.Sleep(100);
                // After the 27th frame, i is reset to -1, so the increment restarts it at 0 and
                // the loop never ends. Each full cycle of about 2.7 seconds also refreshes the
                // page through UpdateGui on the UI thread.
                if (i == 26)
                {
                    i = -1;
                    if (IsHandleCreated)
                    {
                        Invoke(new Action(UpdateGui));
                    }
                }
            }
        }
    }
}
