/*
 * Shows the items of the quarantine directory in a checkbox list, lets the user open details for
 * one selected row, and restores or deletes checked rows through Global.Proxy. It also purges
 * entries older than Global.Settings.DaysToKeepQuarantinedItems. UpdateGui rebuilds the list by
 * running LoadList on a pool thread, which hands each row back to the UI thread with Invoke while
 * UpdateGui pumps messages. Expired paths gathered during the load are sent for deletion
 * afterwards. UpdateButtons derives every button's state from the item, checked and selected
 * counts plus _selectedReset. BaseFrm must be set before any handler runs, since nearly all of
 * them call into it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentOwl.BetterListView;
using Helper;
using Setup;

namespace AV
{
    public class ManageQuarantine : UserControl
    {
        /// <summary>
        /// Quarantine paths that LoadList skipped as expired. UpdateGui recreates the list on every
        /// refresh and passes it to DeleteFromQuarantine in its finally block.
        /// </summary>
        List<string> _itemsToRemove;
        /// <summary>
        /// Progress popup that exists only while a load of more than 60 items is running; otherwise
        /// it is null, and LoadList checks for that before updating progress.
        /// </summary>
        popPleaseWait _wait;
        /// <summary>
        /// Set by clicking the list or changing its selection, and cleared by the select-all
        /// toggle; the Risk details button can only be enabled while it is true.
        /// </summary>
        bool _selectedReset;

        private IContainer components;
        private Buttons.CloseMin btnCloseX;
        private Buttons.CloseMin btnMin;
        private KryptonWrapLabel lbManageTitle;
        private KryptonWrapLabel lbManageLongText;
        private KryptonWrapLabel lbQuarantine;
        private KryptonWrapLabel lbQuarantineSub;
        private KryptonWrapLabel lbQuarantinedRisks;
        private KryptonWrapLabel lbChange;
        private KryptonWrapLabel lbQuarantinedFilesOlder;
        private Buttons.TabSettings btnRiskDetails;
        private Buttons.TabSettings btnSelectAll;
        private Buttons.TabSettings btnBack;
        private Buttons.TabSettings btnRestoreQ;
        private Buttons.TabSettings btnDeleteQ;
        private BetterListView listQuarantine;
        public KryptonWrapLabel lbPhone;
        private PictureBox pictureBox1;
        public KryptonWrapLabel lbHelp;

        /// <summary>
        /// QuarantineDeleteText runs before any rows exist, so here it only sets the retention
        /// label; the purge of rows happens in later calls.
        /// </summary>
        public ManageQuarantine()
        {
            InitializeComponent();

            lbManageTitle.Text = string.Format(Translation.Strings.Manage_lbManage, LabelSetup.LabelName);
            lbManageLongText.Text = Translation.Strings.Manage_lbManageLongText;
            lbQuarantine.Text = Translation.Strings.Quarantine;
            lbQuarantineSub.Text = string.Format(Translation.Strings.ManageQuarantine_lbQuarantineSub, LabelSetup.LabelName);
            lbQuarantinedRisks.Text = Translation.Strings.ManageQuarantine_lbQuarantinedRisks;
            lbChange.Text = Translation.Strings.ManageHistory_InitializeComponent_Change;
            lbQuarantinedFilesOlder.Text = Translation.Strings.ManageQuarantine_InitializeComponent_Delete_quarantined_risks_older_than__0__days;
            lbHelp.Text = Translation.Strings.btnHelp;

            QuarantineDeleteText();

            btnBack.Text = Translation.Strings.Back;
            btnSelectAll.Text = Translation.Strings.SelectAll;
            btnRiskDetails.Text = Translation.Strings.btnRiskDetails;
            btnRestoreQ.Text = Translation.Strings.btnRestoreQ;
            btnDeleteQ.Text = Translation.Strings.btnDeleteQ;

            // Widths are scaled by BaseForm.DpiRatio and truncated by the int cast, e.g. a ratio
            // of 1.25 turns 380 into 475 pixels.
            listQuarantine.Columns.Add(Translation.Strings.ToolsHistory_InitializeComponent_Name, (int)(380 * BaseForm.DpiRatio));
            listQuarantine.Columns.Add(Translation.Strings.Risk_category, (int)(102 * BaseForm.DpiRatio));
            listQuarantine.Columns.Add(Translation.Strings.Risk_level, (int)(112 * BaseForm.DpiRatio));
            listQuarantine.Columns.Add(Translation.Strings.Date_added, (int)(96 * BaseForm.DpiRatio));
            listQuarantine.Columns.Add(Translation.Strings.colAge, (int)(72 * BaseForm.DpiRatio));
            // Sorts on column index 3, the Date added column.
            listQuarantine.Sort(3, true);

            // The completion handler uses Invoke, so its button change runs on the UI thread
            // whichever thread raises the event.
            Global.Proxy.OnQuarantineComplete += OnQuarantineCompleted;

            SetSkin();
        }

        /// <summary>
        /// Replaces the designer's fixed label colors with the current skin colors.
        /// </summary>
        void SetSkin()
        {
            lbManageTitle.StateCommon.TextColor = Skin.LinksTextColor;
            lbManageLongText.StateCommon.TextColor = lbQuarantine.StateCommon.TextColor = lbQuarantineSub.StateCommon.TextColor = lbQuarantinedRisks.StateCommon.TextColor = lbQuarantinedFilesOlder.StateCommon.TextColor = lbChange.StateCommon.TextColor = Skin.GlobalTextColor;
        }

        /// <summary>
        /// Adopts shared header controls passed in by the caller. Controls.Add makes this page
        /// their parent, which takes them away from their previous container. Scan is then hidden
        /// on this page.
        /// </summary>
        public ManageQuarantine(KryptonWrapLabel lbOverview, KryptonWrapLabel lbScan, KryptonWrapLabel lbManage, KryptonWrapLabel lbTools, KryptonWrapLabel lbVer, KryptonWrapLabel lbDotCom, KryptonWrapLabel lbSettings, PictureBox pbSettings, ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kbBorder1, ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kbBorder2)
            : this()
        {
            Controls.Add(lbOverview);
            Controls.Add(lbScan);
            Controls.Add(lbManage);
            Controls.Add(lbTools);
            Controls.Add(lbVer);
            Controls.Add(lbDotCom);
            Controls.Add(lbSettings);
            Controls.Add(pbSettings);
            Controls.Add(kbBorder1);
            Controls.Add(kbBorder2);

            lbScan.Visible = false;
        }

        /// <summary>
        /// Write-only from outside; holds the host form that the handlers use for dimming,
        /// navigation and window actions.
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

        /// <summary>
        /// After the options dialog closes, the retention rule is reapplied, so a lowered limit
        /// removes rows at once without a full reload.
        /// </summary>
        private void lbChange_Click(object sender, EventArgs e)
        {
            BaseFrm.DimAll();
            var pop = new popQuarantineOptions();
            pop.ShowDialog();
            BaseFrm.UnDimAll();

            QuarantineDeleteText();
        }

        /// <summary>
        /// A retention of 0 means entries are kept forever, so only the label changes. Otherwise
        /// rows whose Age exceeds the limit are deleted through the proxy and then removed from the
        /// list. With a limit of 30, an age of 31 is removed and an age of 30 stays.
        /// </summary>
        void QuarantineDeleteText()
        {
            if (Global.Settings.DaysToKeepQuarantinedItems == 0)
            {
                lbQuarantinedFilesOlder.Text = Translation.Strings.Quarantine_history_will_never_be_deleted;
            }
            else
            {
                lbQuarantinedFilesOlder.Text = string.Format(Translation.Strings.ManageQuarantine_InitializeComponent_Delete_quarantined_risks_older_than__0__days, Global.Settings.DaysToKeepQuarantinedItems);

                if (listQuarantine.Items.Count == 0)
                {
                    return;
                }

                var items = new List<string>();
                var delete = new List<BetterListViewItem>();

                foreach (BetterListViewItem item in listQuarantine.Items)
                {
                    var quarantineItem = item.Tag as AvSrvEngine.QuarantineItem;
                    if (quarantineItem.Age > Global.Settings.DaysToKeepQuarantinedItems)
                    {
                        items.Add(quarantineItem.QuarantinePath);
                        delete.Add(item);
                    }
                }

                // The proxy receives the quarantine paths first; the matching rows are then
                // removed in one RemoveRange call.
                Global.Proxy.DeleteFromQuarantine(items);
                listQuarantine.Items.RemoveRange(delete);
            }
        }

        void btnBack_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.ShowPage(Page.Manage);
        }

        /// <summary>
        /// Details open only when exactly one row is selected; with zero rows or several rows the
        /// click does nothing.
        /// </summary>
        void btnRiskDetails_BtnClick(object sender, EventArgs e)
        {
            if (listQuarantine.SelectedItems.Count != 1)
            {
                return;
            }

            ShowDetails();
        }

        /// <summary>
        /// Callers guarantee one selected row, whose Tag holds the QuarantineItem that the details
        /// dialog receives. The main form stays dimmed while the modal dialog is open.
        /// </summary>
        void ShowDetails()
        {
            BaseFrm.DimAll();
            var item = listQuarantine.SelectedItems[0].Tag as AvSrvEngine.QuarantineItem;
            var riskDetailsQuarantine = new RiskDetailsQuarantine(item);
            riskDetailsQuarantine.ShowDialog();
            riskDetailsQuarantine.Dispose();
            BaseFrm.UnDimAll();
        }

        void ManageQuarantine_MouseDown(object sender, MouseEventArgs e)
        {
            BaseFrm.MoveMouse(e);
        }

        /// <summary>
        /// When fromCallback is true, the refresh is skipped unless this page is showing, and the
        /// expired entries are not sent for deletion at the end.
        /// </summary>
        public void UpdateGui(bool fromCallback = false)
        {
            try
            {
                if (fromCallback && BaseFrm.CurrentPage != Page.ManageQuarantine)
                {
                    return;
                }

                Cursor = Cursors.WaitCursor;

                var quarantine = new AvSrvEngine.Quarantine(AvSrvEngine.SavapiHelper.QuarantineFolder);

                _wait = null;

                // The progress popup appears only above 60 items: 61 items show it, 60 do not. Its
                // bar range is the full item count, including expired items that never add a row.
                if (quarantine.Items.Count > 60)
                {
                    _wait = new popPleaseWait("", BaseFrm);
                    _wait.SetProgressBar(quarantine.Items.Count);
                    _wait.TopMost = true;
                    _wait.Show();
                }

                // Back stays disabled for the whole load and is re-enabled after the buttons are
                // updated.
                btnBack.Enabled = false;

                _itemsToRemove = new List<string>();
                listQuarantine.Items.Clear();
                // Suspends list repainting while rows arrive; EndUpdate and Invalidate below
                // redraw the list once.
                listQuarantine.BeginUpdate();

                var action = new Action<AvSrvEngine.Quarantine>(LoadList);

                // LoadList runs on a pool thread. Each row it adds goes through Invoke, which
                // waits for the UI thread. The loop therefore keeps pumping messages with
                // DoEvents; simply waiting here would leave those Invoke calls stuck.
                var result = action.BeginInvoke(quarantine, null, null);

                while (!result.IsCompleted)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }

                listQuarantine.EndUpdate();
                listQuarantine.Invalidate();
                try { action.EndInvoke(result); }
                catch (Exception ex) { Logger.AppendLine(ex.ToString(), "ManageQuarantine:LoadList", true); }
            }
            finally
            {
                Cursor = Cursors.Default;
                if (_wait != null)
                {
                    _wait.Close();
                }

                // Runs in finally, so the expired paths collected so far are still sent after a
                // failed load, but only for refreshes the user started.
                if (!fromCallback)
                {
                    Global.Proxy.DeleteFromQuarantine(_itemsToRemove);
                }
            }

            UpdateButtons();
            btnRestoreQ.Enabled = btnDeleteQ.Enabled = false;
            btnBack.Enabled = true;
        }

        /// <summary>
        /// Runs off the UI thread. Each row is built here and only the Add call and the progress
        /// update are marshalled back. The subitems follow the column order set in the constructor,
        /// and Tag keeps the QuarantineItem for details, restore and delete.
        /// </summary>
        void LoadList(AvSrvEngine.Quarantine quarantine)
        {
            foreach (var item in quarantine.Items)
            {
                // A retention of 0 turns this check off. Expired items get no row and are queued
                // for deletion instead.
                if (Global.Settings.DaysToKeepQuarantinedItems > 0 && item.Age > Global.Settings.DaysToKeepQuarantinedItems)
                {
                    _itemsToRemove.Add(item.QuarantinePath);
                    continue;
                }

                var listViewItem = new BetterListViewItem(item.OriginalPath);
                listViewItem.SubItems.Add(item.RiskType.ToUpper());
                listViewItem.SubItems.Add(ScanFinished.GetLevelImage(ScanFinished.GetRiskLevel(item.RiskType)));
                // DateAdded is stored in DateTime binary form and is shown as a short date in the
                // current culture.
                listViewItem.SubItems.Add(DateTime.FromBinary(item.DateAdded).ToShortDateString());
                listViewItem.SubItems.Add(item.Age);
                listViewItem.Tag = item;

                Invoke(new Action(() =>
                                      {
                                          listQuarantine.Items.Add(listViewItem);

                                          if (_wait != null)
                                          {
                                              _wait.UpdateProgress();
                                          }
                                      }));
            }
        }

        /// <summary>
        /// Raised by the proxy when a quarantine operation finishes; it re-enables Back.
        /// </summary>
        void OnQuarantineCompleted()
        {
            Invoke(new Action(() =>
                                  {
                                      btnBack.Enabled = true;
                                  }));
        }

        /// <summary>
        /// The toggle direction comes from the button's current text. UpdateButtons then recomputes
        /// that text from the checked count.
        /// </summary>
        void btnSelectAll_BtnClick(object sender, EventArgs e)
        {
            if (btnSelectAll.Text == Translation.Strings.SelectAll)
            {
                btnSelectAll.Text = Translation.Strings.btnUnselectAll;
                foreach (BetterListViewItem item in listQuarantine.Items)
                {
                    item.Checked = true;
                }
            }
            else
            {
                btnSelectAll.Text = Translation.Strings.SelectAll;
                foreach (BetterListViewItem item in listQuarantine.Items)
                {
                    item.Checked = false;
                }
            }
            // Cleared so Risk details stays disabled until the list is clicked or its selection
            // changes again.
            _selectedReset = false;
            UpdateButtons();
        }

        /// <summary>
        /// Nothing happens unless at least one row is checked and the confirmation dialog returns
        /// Yes. The dialog's MoveToAllowed choice goes to the proxy with the quarantine paths, and
        /// the checked rows are then removed from the list.
        /// </summary>
        void btnRestoreQ_BtnClick(object sender, EventArgs e)
        {
            if (listQuarantine.CheckedItems.Count == 0)
            {
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;

                BaseFrm.DimAll();

                var pop = new PopUnquarantine(listQuarantine.CheckedItems.Count);
                pop.ShowDialog();

                BaseFrm.UnDimAll();

                if (pop.DialogResult != DialogResult.Yes)
                {
                    return;
                }

                var pathsToAllow = new List<string>();
                var itemsToRestore = new List<string>();

                foreach (BetterListViewItem item in listQuarantine.CheckedItems)
                {
                    var quarantineItem = item.Tag as AvSrvEngine.QuarantineItem;
                    if (quarantineItem != null)
                    {
                        itemsToRestore.Add(quarantineItem.QuarantinePath);
                        if (pop.MoveToAllowed)
                        {
                            pathsToAllow.Add(quarantineItem.OriginalPath);
                        }
                    }
                }

                Global.Proxy.RestoreFromQuarantine(itemsToRestore, pop.MoveToAllowed);

                listQuarantine.Items.RemoveRange(listQuarantine.CheckedItems);

                UpdateButtons();
            }
            finally
            {
                Cursor = Cursors.Default;
                UpdateButtons();
            }
        }

        /// <summary>
        /// Unlike restore, delete asks for no confirmation. It sends the quarantine paths of the
        /// checked rows and then removes those rows.
        /// </summary>
        void btnDeleteQ_BtnClick(object sender, EventArgs e)
        {
            if (listQuarantine.CheckedItems.Count == 0)
            {
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                var pathsToDelete = new List<string>();

                foreach (BetterListViewItem item in listQuarantine.CheckedItems)
                {
                    var quarantineItem = item.Tag as AvSrvEngine.QuarantineItem;
                    if (quarantineItem != null)
                    {
                        pathsToDelete.Add(quarantineItem.QuarantinePath);
                    }
                }

                Global.Proxy.DeleteFromQuarantine(pathsToDelete);
                listQuarantine.Items.RemoveRange(listQuarantine.CheckedItems);

                UpdateButtons();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        void listQuarantine_ItemChecked(object sender, BetterListViewItemCheckedEventArgs eventArgs)
        {
            UpdateButtons();
        }

        void listQuarantine_SelectedItemsChanged(object sender, BetterListViewSelectedItemsChangedEventArgs eventArgs)
        {
            _selectedReset = true;
            UpdateButtons();
        }

        void listQuarantine_DoubleClick(object sender, EventArgs e)
        {
            if (listQuarantine.SelectedItems.Count != 1)
            {
                return;
            }

            ShowDetails();
        }

        void lbHelp_Click(object sender, EventArgs e)
        {
            Helper.Helper.GotoWeb(Global.Support);
        }

        /// <summary>
        /// Select all is enabled whenever there are rows, and reads Unselect all only when every
        /// row is checked, e.g. 3 rows with 3 checked. Risk details needs a selection, no checked
        /// rows and _selectedReset. Restore and Delete need at least one checked row.
        /// </summary>
        void UpdateButtons()
        {
            btnSelectAll.Enabled = listQuarantine.Items.Count > 0;
            btnSelectAll.Text = listQuarantine.Items.Count > 0 && listQuarantine.Items.Count == listQuarantine.CheckedItems.Count ? Translation.Strings.btnUnselectAll : Translation.Strings.SelectAll;
            btnRiskDetails.Enabled = listQuarantine.SelectedItems.Count > 0 && listQuarantine.CheckedItems.Count == 0 && _selectedReset;
            btnRestoreQ.Enabled = btnDeleteQ.Enabled = listQuarantine.CheckedItems.Count > 0;
        }

        /// <summary>
        /// A click counts as a fresh selection even when the selected row does not change, which
        /// lets Risk details become enabled again.
        /// </summary>
        void listQuarantine_Click(object sender, EventArgs e)
        {
            _selectedReset = true;
            UpdateButtons();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout in 96-DPI units, with AutoScaleMode.Dpi scaling it on other screens.
        /// Controls on later lines are added to the parent after earlier ones. The list uses
        /// two-state checkboxes, and the Restore, Delete and Risk details buttons start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            lbManageTitle = new KryptonWrapLabel();
            lbManageLongText = new KryptonWrapLabel();
            lbQuarantine = new KryptonWrapLabel();
            lbQuarantineSub = new KryptonWrapLabel();
            lbQuarantinedRisks = new KryptonWrapLabel();
            lbChange = new KryptonWrapLabel();
            lbQuarantinedFilesOlder = new KryptonWrapLabel();
            listQuarantine = new BetterListView();
            lbPhone = new KryptonWrapLabel();
            pictureBox1 = new PictureBox();
            lbHelp = new KryptonWrapLabel();
            btnDeleteQ = new Buttons.TabSettings();
            btnRestoreQ = new Buttons.TabSettings();
            btnBack = new Buttons.TabSettings();
            btnSelectAll = new Buttons.TabSettings();
            btnRiskDetails = new Buttons.TabSettings();
            btnMin = new Buttons.CloseMin();
            btnCloseX = new Buttons.CloseMin();
            ((ISupportInitialize)(listQuarantine)).BeginInit();
            ((ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // lbManageTitle
            // 
            lbManageTitle.AutoEllipsis = true;
            lbManageTitle.AutoSize = false;
            lbManageTitle.Font = new Font("Trebuchet MS", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbManageTitle.ForeColor = Color.FromArgb(255, 84, 84);
            lbManageTitle.Location = new Point(125, 80);
            lbManageTitle.Name = "lbManageTitle";
            lbManageTitle.Size = new Size(600, 24);
            lbManageTitle.StateCommon.Font = new Font("Trebuchet MS", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbManageTitle.StateCommon.TextColor = Color.FromArgb(255, 84, 84);
            lbManageTitle.Text = "MANAGE Antivirus";
            lbManageTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbManageLongText
            // 
            lbManageLongText.AutoEllipsis = true;
            lbManageLongText.AutoSize = false;
            lbManageLongText.Font = new Font("Trebuchet MS", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbManageLongText.ForeColor = Color.White;
            lbManageLongText.Location = new Point(0, 114);
            lbManageLongText.Name = "lbManageLongText";
            lbManageLongText.Size = new Size(850, 36);
            lbManageLongText.StateCommon.Font = new Font("Trebuchet MS", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbManageLongText.StateCommon.TextColor = Color.White;
            lbManageLongText.Text = "Manage your history, quarantine, blocked risks, allowed risks and schedule scans of your computerof your computer";
            lbManageLongText.TextAlign = ContentAlignment.TopCenter;
            // 
            // lbQuarantine
            // 
            lbQuarantine.AutoEllipsis = true;
            lbQuarantine.AutoSize = false;
            lbQuarantine.Font = new Font("Trebuchet MS", 13F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbQuarantine.ForeColor = Color.White;
            lbQuarantine.Location = new Point(225, 204);
            lbQuarantine.Name = "lbQuarantine";
            lbQuarantine.Size = new Size(400, 23);
            lbQuarantine.StateCommon.Font = new Font("Trebuchet MS", 13F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbQuarantine.StateCommon.TextColor = Color.White;
            lbQuarantine.Text = "Quarantine";
            lbQuarantine.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbQuarantineSub
            // 
            lbQuarantineSub.AutoEllipsis = true;
            lbQuarantineSub.AutoSize = false;
            lbQuarantineSub.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbQuarantineSub.ForeColor = Color.White;
            lbQuarantineSub.Location = new Point(84, 235);
            lbQuarantineSub.Name = "lbQuarantineSub";
            lbQuarantineSub.Size = new Size(683, 60);
            lbQuarantineSub.StateCommon.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbQuarantineSub.StateCommon.TextColor = Color.White;
            lbQuarantineSub.Text = "The Quarantine screen displays all risks quarantined by {0}. You can review individual risk details, restore risks from Quarantine, or deleted quarantined risks from your computer";
            lbQuarantineSub.TextAlign = ContentAlignment.TopCenter;
            // 
            // lbQuarantinedRisks
            // 
            lbQuarantinedRisks.AutoEllipsis = true;
            lbQuarantinedRisks.AutoSize = false;
            lbQuarantinedRisks.Font = new Font("Trebuchet MS", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbQuarantinedRisks.ForeColor = Color.White;
            lbQuarantinedRisks.Location = new Point(35, 302);
            lbQuarantinedRisks.Name = "lbQuarantinedRisks";
            lbQuarantinedRisks.Size = new Size(220, 20);
            lbQuarantinedRisks.StateCommon.Font = new Font("Trebuchet MS", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbQuarantinedRisks.StateCommon.TextColor = Color.White;
            lbQuarantinedRisks.Text = "Quarantined risks:";
            lbQuarantinedRisks.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbChange
            // 
            lbChange.AutoEllipsis = true;
            lbChange.AutoSize = false;
            lbChange.Cursor = Cursors.Hand;
            lbChange.Font = new Font("Trebuchet MS", 10F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(238)));
            lbChange.ForeColor = Color.White;
            lbChange.Location = new Point(655, 302);
            lbChange.Name = "lbChange";
            lbChange.Size = new Size(160, 18);
            lbChange.StateCommon.Font = new Font("Trebuchet MS", 10F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(238)));
            lbChange.StateCommon.TextColor = Color.White;
            lbChange.Text = "Change";
            lbChange.TextAlign = ContentAlignment.MiddleRight;
            lbChange.Click += new EventHandler(lbChange_Click);
            // 
            // lbQuarantinedFilesOlder
            // 
            lbQuarantinedFilesOlder.AutoEllipsis = true;
            lbQuarantinedFilesOlder.AutoSize = false;
            lbQuarantinedFilesOlder.Font = new Font("Trebuchet MS", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbQuarantinedFilesOlder.ForeColor = Color.White;
            lbQuarantinedFilesOlder.Location = new Point(255, 303);
            lbQuarantinedFilesOlder.Name = "lbQuarantinedFilesOlder";
            lbQuarantinedFilesOlder.Size = new Size(400, 18);
            lbQuarantinedFilesOlder.StateCommon.Font = new Font("Trebuchet MS", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbQuarantinedFilesOlder.StateCommon.TextColor = Color.White;
            lbQuarantinedFilesOlder.Text = "Delete quarantined risks older than {0} days";
            lbQuarantinedFilesOlder.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // listQuarantine
            // 
            listQuarantine.BorderStyle = BorderStyle.None;
            listQuarantine.CheckBoxes = BetterListViewCheckBoxes.TwoState;
            listQuarantine.Location = new Point(35, 325);
            listQuarantine.Name = "listQuarantine";
            listQuarantine.Size = new Size(780, 140);
            listQuarantine.TabIndex = 236;
            listQuarantine.ItemChecked += new BetterListViewItemCheckedEventHandler(listQuarantine_ItemChecked);
            listQuarantine.SelectedItemsChanged += new BetterListViewSelectedItemsChangedEventHandler(listQuarantine_SelectedItemsChanged);
            listQuarantine.Click += new EventHandler(listQuarantine_Click);
            listQuarantine.DoubleClick += new EventHandler(listQuarantine_DoubleClick);
            // 
            // lbPhone
            // 
            lbPhone.AutoSize = false;
            lbPhone.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbPhone.ForeColor = Color.White;
            lbPhone.Location = new Point(500, 10);
            lbPhone.Name = "lbPhone";
            lbPhone.Size = new Size(270, 20);
            lbPhone.StateCommon.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbPhone.StateCommon.TextColor = Color.White;
            lbPhone.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Image = Properties.Resources.Manage_Quarantine_active;
            pictureBox1.Location = new Point(405, 160);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(40, 40);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 316;
            pictureBox1.TabStop = false;
            // 
            // lbHelp
            // 
            lbHelp.AutoSize = false;
            lbHelp.Cursor = Cursors.Hand;
            lbHelp.Font = new Font("Trebuchet MS", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbHelp.ForeColor = Color.White;
            lbHelp.Location = new Point(640, 515);
            lbHelp.Name = "lbHelp";
            lbHelp.Size = new Size(60, 30);
            lbHelp.StateCommon.Font = new Font("Trebuchet MS", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbHelp.StateCommon.TextColor = Color.White;
            lbHelp.Text = "Help";
            lbHelp.TextAlign = ContentAlignment.MiddleLeft;
            lbHelp.Click += new EventHandler(lbHelp_Click);
            // 
            // btnDeleteQ
            // 
            btnDeleteQ.ColorText = Color.White;
            btnDeleteQ.ColorTextDisabledColor = Color.Gainsboro;
            btnDeleteQ.Enabled = false;
            btnDeleteQ.Font = new Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            btnDeleteQ.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            btnDeleteQ.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            btnDeleteQ.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            btnDeleteQ.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            btnDeleteQ.Location = new Point(515, 470);
            btnDeleteQ.Name = "btnDeleteQ";
            btnDeleteQ.Size = new Size(170, 25);
            btnDeleteQ.TabIndex = 228;
            btnDeleteQ.BtnClick += new EventHandler(btnDeleteQ_BtnClick);
            // 
            // btnRestoreQ
            // 
            btnRestoreQ.ColorText = Color.White;
            btnRestoreQ.ColorTextDisabledColor = Color.Gainsboro;
            btnRestoreQ.Enabled = false;
            btnRestoreQ.Font = new Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            btnRestoreQ.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            btnRestoreQ.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            btnRestoreQ.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            btnRestoreQ.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            btnRestoreQ.Location = new Point(315, 470);
            btnRestoreQ.Name = "btnRestoreQ";
            btnRestoreQ.Size = new Size(170, 25);
            btnRestoreQ.TabIndex = 227;
            btnRestoreQ.BtnClick += new EventHandler(btnRestoreQ_BtnClick);
            // 
            // btnBack
            // 
            btnBack.ColorText = Color.White;
            btnBack.ColorTextDisabledColor = Color.Gainsboro;
            btnBack.Font = new Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            btnBack.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            btnBack.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            btnBack.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            btnBack.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            btnBack.Location = new Point(715, 470);
            btnBack.Name = "btnBack";
            btnBack.Size = new Size(100, 25);
            btnBack.TabIndex = 226;
            btnBack.BtnClick += new EventHandler(btnBack_BtnClick);
            // 
            // btnSelectAll
            // 
            btnSelectAll.ColorText = Color.White;
            btnSelectAll.ColorTextDisabledColor = Color.Gainsboro;
            btnSelectAll.Font = new Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            btnSelectAll.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            btnSelectAll.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            btnSelectAll.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            btnSelectAll.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            btnSelectAll.Location = new Point(35, 470);
            btnSelectAll.Name = "btnSelectAll";
            btnSelectAll.Size = new Size(100, 25);
            btnSelectAll.TabIndex = 225;
            btnSelectAll.BtnClick += new EventHandler(btnSelectAll_BtnClick);
            // 
            // btnRiskDetails
            // 
            btnRiskDetails.ColorText = Color.White;
            btnRiskDetails.ColorTextDisabledColor = Color.Gainsboro;
            btnRiskDetails.Enabled = false;
            btnRiskDetails.Font = new Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            btnRiskDetails.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            btnRiskDetails.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            btnRiskDetails.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            btnRiskDetails.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            btnRiskDetails.Location = new Point(175, 470);
            btnRiskDetails.Name = "btnRiskDetails";
            btnRiskDetails.Size = new Size(100, 25);
            btnRiskDetails.TabIndex = 224;
            btnRiskDetails.BtnClick += new EventHandler(btnRiskDetails_BtnClick);
            // 
            // btnMin
            // 
            btnMin.BackColor = Color.Transparent;
            btnMin.Cursor = Cursors.Hand;
            btnMin.Location = new Point(775, 0);
            btnMin.Name = "btnMin";
            btnMin.Size = new Size(30, 20);
            btnMin.TabIndex = 9;
            btnMin.BtnClick += new EventHandler(btnMin_BtnClick);
            // 
            // btnCloseX
            // 
            btnCloseX.BackColor = Color.Transparent;
            btnCloseX.Cursor = Cursors.Hand;
            btnCloseX.Location = new Point(805, 0);
            btnCloseX.Name = "btnCloseX";
            btnCloseX.Size = new Size(45, 20);
            btnCloseX.TabIndex = 8;
            btnCloseX.BtnClick += new EventHandler(btnCloseX_BtnClick);
            // 
            // ManageQuarantine
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackgroundImage = Properties.Resources.Overview;
            BackgroundImageLayout = ImageLayout.Stretch;
            Controls.Add(lbHelp);
            Controls.Add(pictureBox1);
            Controls.Add(lbPhone);
            Controls.Add(listQuarantine);
            Controls.Add(btnDeleteQ);
            Controls.Add(btnRestoreQ);
            Controls.Add(btnBack);
            Controls.Add(btnSelectAll);
            Controls.Add(btnRiskDetails);
            Controls.Add(lbChange);
            Controls.Add(lbQuarantinedFilesOlder);
            Controls.Add(lbQuarantinedRisks);
            Controls.Add(lbQuarantineSub);
            Controls.Add(lbQuarantine);
            Controls.Add(lbManageLongText);
            Controls.Add(lbManageTitle);
            Controls.Add(btnMin);
            Controls.Add(btnCloseX);
            DoubleBuffered = true;
            Name = "ManageQuarantine";
            Size = new Size(850, 550);
            MouseDown += new MouseEventHandler(ManageQuarantine_MouseDown);
            ((ISupportInitialize)(listQuarantine)).EndInit();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);
        }
    }
}
