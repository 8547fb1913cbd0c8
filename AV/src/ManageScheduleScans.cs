/*
 * Shows the user's scheduled scans as a checkbox list and lets them be changed, with every change
 * going through ScheduledTasks. UpdateGui reloads the tasks from storage and rebuilds every row,
 * storing each ScanTask in its row's Tag so the handlers can get it back. Add, edit,
 * enable/disable and delete all save through ScheduledTasks and then call UpdateGui, so rows are
 * never patched in place. Checked rows drive the bulk actions, while a single selected row with
 * nothing checked drives editing. Window buttons, navigation and dimming go through BaseFrm, which
 * must be set before any handler runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using AV.Properties;
using AV.Translation;
using AvSrvEngine;
using ComponentFactory.Krypton.Toolkit;
using ComponentOwl.BetterListView;
using Helper;
using Global = Helper.Global;
using Setup;

namespace AV
{
    public partial class ManageScheduleScans : UserControl
    {
        /// <summary>
        /// The task list from the last reload, replaced by each UpdateGui. Add-new passes it to
        /// FindNextId, and it starts empty so that call has a list even before the first reload.
        /// </summary>
        private List<ScanTask> _tasks = new List<ScanTask>();

        public ManageScheduleScans()
        {
            InitializeComponent();

            // The translated title is a format template, and the product label name fills its
            // placeholder.
            lbManageTitle.Text = string.Format(Strings.Manage_lbManage, LabelSetup.LabelName);
            lbManageLongText.Text = Strings.Manage_lbManageLongText;
            lbSchedule.Text = Strings.Manage_lbSchedule;
            lbScheduleSub.Text = Strings.ManageScheduleScans_InitializeComponent_Configure_and_schedule_automated_scans;
            lbScheduledScans.Text = Strings.popSettings_InitializeComponent_Scheduled_scans;
            colScanType.Text = Strings.Scan_type;
            colStatus.Text = Strings.Status;
            colScanTime.Text = Strings.Scan_time;
            lbScanOptions.Text = Strings.Scan_options;
            lbHelp.Text = Strings.btnHelp;
            bnSelectAll.Text = Strings.SelectAll;
            bnEnableDisable.Text = Strings.Enable_Disable;
            bnDelete.Text = Strings.Delete;
            bnEdit.Text = Strings.Edit;
            bnAddNew.Text = Strings.Add_new;
            bnBack.Text = Strings.Back;

            // Column widths are scaled by BaseForm.DpiRatio and then truncated, so a ratio of 1.25
            // gives the Type column 110*1.25 = 137.5, which becomes 137. The column order must
            // match the order in which UpdateGui adds subitems: type, status, time, days.
            lista.Columns.Add(Strings.Type, (int) (110*BaseForm.DpiRatio));
            lista.Columns.Add(Strings.Status, (int)(80 * BaseForm.DpiRatio));
            lista.Columns.Add(Strings.Time, (int)(80 * BaseForm.DpiRatio));
            lista.Columns.Add(Strings.Days, (int)(480 * BaseForm.DpiRatio));

            // This runs after the designer has set the label colours, so the skin colours replace
            // them.
            SetSkin();
        }

        private void SetSkin()
        {
            lbManageTitle.StateCommon.TextColor = Skin.LinksTextColor;

            lbScanOptions.StateCommon.TextColor = 
                lbManageLongText.StateCommon.TextColor =
                    lbSchedule.StateCommon.TextColor = lbScheduleSub.StateCommon.TextColor = lbScheduledScans.StateCommon.TextColor = Skin.GlobalTextColor;
        }

        /// <summary>
        /// Runs the parameterless constructor first, then moves the shared header controls onto
        /// this page. In Windows Forms, adding a control to this Controls collection takes it out
        /// of its previous parent. The scan label is hidden on this page.
        /// </summary>
        public ManageScheduleScans(KryptonWrapLabel lbOverview, KryptonWrapLabel lbScan, KryptonWrapLabel lbManage, KryptonWrapLabel lbTools, KryptonWrapLabel lbVer, KryptonWrapLabel lbDotCom, KryptonWrapLabel lbSettings, PictureBox pbSettings, ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kbBorder1, ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kbBorder2) : this()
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
        /// Only the host can read or set this; it stays null until set, and the handlers below use
        /// it without checking.
        /// </summary>
        public BaseForm BaseFrm { private get; set; }

        //############# BUTTONS
        void btnCloseX_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.CloseXClick();
        }

        void btnMin_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.MinimazeForm();
        }

        /// <summary>
        /// Rows are cleared before they are re-added, so a reload never duplicates entries. The two
        /// list handlers are called with null arguments because they ignore them and only refresh
        /// the button states.
        /// </summary>
        public void UpdateGui()
        {
            _tasks = ScheduledTasks.LoadScanTasksAndPerformCleanup();
            lista.Items.Clear();
            BetterListViewItem vi;
            foreach (ScanTask scanTask in _tasks)
            {
                // Storing the task in Tag lets the edit, delete and toggle handlers act on the
                // object itself instead of parsing the row text.
                vi = new BetterListViewItem(Localize(scanTask.ScanType));
                vi.SubItems.Add(scanTask.Enabled ? Strings.Overview_UpdateGui_Enabled : Strings.Overview_UpdateGui_Disabled);
                vi.SubItems.Add(scanTask.StartDt.ToShortTimeString());
                vi.SubItems.Add(DaysOfWeekToString(scanTask));
                vi.Tag = scanTask;
                lista.Items.Add(vi);
            }
            lista.Refresh();
            lista_ItemChecked(null, null);
            lista_SelectedIndexChanged(null, null);
            UpdateButtons();
        }

        /// <summary>
        /// An unrecognised scan type throws here, which stops the whole UpdateGui rebuild partway
        /// through.
        /// </summary>
        private string Localize(ScanType scanType)
        {
            switch (scanType.ScanToPerform)
            {
                case TypeOfScan.Quick:
                    return Strings.Quick_scan;
                case TypeOfScan.Full:
                    return Strings.Deep_scan;
                case TypeOfScan.Custom:
                    return Strings.Custom_scan;
                default:
                    throw new ArgumentOutOfRangeException(scanType.ScanToPerform.ToString());
            }
        }

        /// <summary>
        /// Each chosen day is followed by ", ", and Sunday, being last, has no separator. For
        /// Monday and Friday the builder holds "Monday, Friday, ", and the trim gives "Monday,
        /// Friday". If no day is set, the result is an empty string.
        /// </summary>
        string DaysOfWeekToString(ScanTask task)
        {

            StringBuilder ret = new StringBuilder();
            if (task.Monday)
            {
                ret.Append(Strings.Monday + @", ");
            }
            if (task.Tuesday)
            {
                ret.Append(Strings.Tuesday + @", ");
            }
            if (task.Wednesday)
            {
                ret.Append(Strings.Wednesday + @", ");
            }
            if (task.Thursday)
            {
                ret.Append(Strings.Thursday + @", ");
            }
            if (task.Friday)
            {
                ret.Append(Strings.Friday + @", ");
            }
            if (task.Saturday)
            {
                ret.Append(Strings.Saturday + @", ");
            }
            if (task.Sunday)
            {
                ret.Append(Strings.Sunday);
            }

            return ret.ToString().TrimEnd(',', ' ');
        }
        /// <summary>
        /// ShowDialog blocks until the dialog closes, so the window stays dimmed for exactly as
        /// long as the settings dialog is open.
        /// </summary>
        private void lbScanOptions_Click(object sender, EventArgs e)
        {
            BaseFrm.DimAll();
            popSettings settings = new popSettings(this, BaseFrm);
            settings.ShowDialog();
            BaseFrm.UnDimAll();
        }

        private void btnBack_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.ShowPage(Page.Manage);
        }
        private void ManageScheduleScans_MouseDown(object sender, MouseEventArgs e)
        {
            BaseFrm.MoveMouse(e);
        }

        private void btnSelectAll_BtnClick(object sender, EventArgs e)
        {
            foreach (BetterListViewItem item in lista.Items)
            {
                item.Checked = true;
            }
        }

        /// <summary>
        /// The trial check comes first, so an expired, unregistered copy changes nothing. If a
        /// start time clashes, the method returns straight away: tasks toggled earlier in the loop
        /// stay saved, and the list is reloaded before returning.
        /// </summary>
        private void btnEnableDisable_BtnClick(object sender, EventArgs e)
        {
            if (!Global.IsRegistered && Global.TrialExpired)
            {
                BaseFrm.ShowTrialExpired();
                return;
            }

            foreach (BetterListViewItem vi in lista.CheckedItems)
            {
                if (vi.Checked)
                {
                    ScanTask scanTask = vi.Tag as ScanTask;
                    if (scanTask != null)
                    {
                        if (ScheduledTasks.TimeAlreadyExists(scanTask.StartDt, scanTask))
                        {
                            popPlease pp =
                                new popPlease(Strings.popScheduler_btnOK_BtnClick_Start_time_already_exists__Please__select_other_Start_time_);
                            pp.ShowDialog();
                            UpdateGui();
                            return;
                        }


                        ScheduledTasks.EnableDisableScanTask(scanTask);
                    }
                }
            }
            UpdateGui();
        }

        /// <summary>
        /// Every checked row is logged by name and removed, and the list is reloaded once after the
        /// loop.
        /// </summary>
        public void btnDelete_BtnClick(object sender, EventArgs e)
        {
            foreach (BetterListViewItem vi in lista.CheckedItems)
            {
                ScanTask scanTask = vi.Tag as ScanTask;
                if (scanTask != null)
                {
                    Logger.AppendLine("DELETE SCHEDULE TASK FOUND: " + scanTask.TaskName, string.Empty, false);
                    ScheduledTasks.RemoveScanTask(scanTask);
                }
            }
            UpdateGui();
        }

        /// <summary>
        /// The new task gets its id from the last loaded list. Nothing is saved if the dialog
        /// returns no task or sets CancelIfStartTime.
        /// </summary>
        private void btnAddNew_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.DimAll();
            popScheduler pops = new popScheduler(ScheduledTasks.FindNextId(_tasks), BaseFrm);
            pops.ShowDialog();
            BaseFrm.UnDimAll();
            if (pops.Task == null)
                return;
            if (pops.CancelIfStartTime)
                return;
            ScheduledTasks.SaveScanTask(pops.Task);
            UpdateGui();
        }

        /// <summary>
        /// Editing acts only when exactly one row is selected; with zero or several selected it
        /// does nothing.
        /// </summary>
        private void btnEdit_BtnClick(object sender, EventArgs e)
        {
            if (lista.SelectedItems.Count != 1)
                return;

            ScanTask scanTask = lista.SelectedItems[0].Tag as ScanTask;
            if (scanTask == null)
                return;

            EditSchedule(scanTask);
        }

        /// <summary>
        /// Only a Cancel result skips saving; any other dialog result saves the dialog's task and
        /// reloads the list.
        /// </summary>
        private void EditSchedule(ScanTask task)
        {
            BaseFrm.DimAll();
            popScheduler pops = new popScheduler(task, BaseFrm);
            pops.ShowDialog();
            BaseFrm.UnDimAll();
            if (pops.DialogResult == DialogResult.Cancel)
                return;

            ScheduledTasks.SaveScanTask(pops.Task);
            UpdateGui();
        }

        private void lista_ItemChecked(object sender, BetterListViewItemCheckedEventArgs eventArgs)
        {
            UpdateButtons();
        }

        private void lista_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// Applies the same rule that enables the Edit button (one row selected, none checked), so
        /// a double-click while rows are checked opens nothing.
        /// </summary>
        private void lista_DoubleClick(object sender, EventArgs e)
        {
            if (lista.SelectedItems.Count != 1 || lista.CheckedItems.Count != 0)
                return;

            ScanTask scanTask = lista.SelectedItems[0].Tag as ScanTask;
            if (scanTask == null)
                return;

           EditSchedule(scanTask);
        }

        private void lbHelp_Click(object sender, EventArgs e)
        {
            Helper.Helper.GotoWeb(Global.Support);
        }

        /// <summary>
        /// Select All needs at least one row. Edit needs exactly one selected row and no checked
        /// rows. Enable/disable and delete need at least one checked row.
        /// </summary>
        void UpdateButtons()
        {
            bnSelectAll.Enabled = lista.Items.Count > 0;
            bnEdit.Enabled = lista.SelectedItems.Count == 1 && lista.CheckedItems.Count == 0;
            bnEnableDisable.Enabled = bnDelete.Enabled = lista.CheckedItems.Count > 0;
        }
    }
}
