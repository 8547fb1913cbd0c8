using AV.Translation;
using ComponentFactory.Krypton.Toolkit;
using ComponentOwl.BetterListView;
using Microsoft.Win32.TaskScheduler;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Helper;
using static AvSrvEngine.SavapiHelper;

namespace AV
{
    public class ScanFinished : UserControl
    {
        bool _selectedReset;

        public ScanFinished()
        {
            InitializeComponent();

            lbSubtitle.Text = string.Format("{0} {1} {2}", Strings.ScanFinished_lbSubtitle, Environment.NewLine, Strings.ScanFinished_lbSubtitle2);
            lbScanType.Text = Strings.ScanFinished_lbScanType;
            lbDuration.Text = Strings.ScanFinished_ScanFinished_Duration;
            lbFilesScanned.Text = Strings.ScanFinished_lbFilesScanned;
            lbDef.Text = Strings.ScanFinished_ScanFinished_Definitions_version;
            lbRisksCleaned.Text = Strings.ScanFinished_lbRisksCleaned;
            lbTracesDetectedFiles.Text = Strings.TxtIssuesFound;

            lbScanDetails.Text = Strings.ScanReport_lbReviewScanDetails;
            lbScanCleanSummary.Text = Strings.ScanFinished_ScanFinished_Scan_and_clean_summary;
            btnDone.Text = Strings.Done;
            btnRiskDetails.Text = Strings.btnRiskDetails;
            lbScanDetails.Text = Strings.ScanFinished_ScanFinished_Scan_details;

            lbScanCleanSummary.Text = Strings.ScanFinished_ScanFinished_Scan_and_clean_summary;
            lbHelp.Text = Strings.btnHelp;
            lbAction.Text = Strings.ScanFinished_ScanFinished_Action_to_take_for_selected_items;

            listThreats.FullRowSelect = true;
            listThreats.HideSelection = false;
            listThreats.View = BetterListViewView.Details;
            listThreats.Columns.Add(Strings.Action_To_Take, (int)(94f * BaseForm.DpiRatio));
            listThreats.Columns.Add(Strings.Risk_name, (int)(140f * BaseForm.DpiRatio));
            listThreats.Columns.Add(Strings.Risk_category, (int)(102f * BaseForm.DpiRatio));
            listThreats.Columns.Add(Strings.Risk_level, (int)(112f * BaseForm.DpiRatio));
            listThreats.Columns[3].AlignHorizontal = TextAlignmentHorizontal.Center;
            listThreats.Columns.Add(Strings.ToolsPCExplorer_List_File_name, (int)(230f * BaseForm.DpiRatio));
            listThreats.Columns.Add(Strings.ScanFinished_List_Cleaning_result, (int)(84f * BaseForm.DpiRatio));

            cActionDrop.Enabled = false;
            bnSelectAll.Text = Strings.SelectAll;
            bnClean.Text = Strings.ScanFinished_Clean_now;
            cActionDrop.Text = (contextMenu.Items[0] as ToolStripMenuItem).Text;

            SetSkin();
        }

        void SetSkin()
        {
            lbCleanResults.StateCommon.TextColor = Skin.LinksTextColor;
            contextMenu.Size = new System.Drawing.Size(
                (int) (BaseForm.DpiRatio*168), (int) (BaseForm.DpiRatio*116));
            toolStripMenuItem1.Size =
                toolStripMenuItem2.Size =
                toolStripMenuItem3.Size = toolStripMenuItem4.Size = toolStripMenuItem5.Size =
                    new System.Drawing.Size((int) (BaseForm.DpiRatio*168), (int) (BaseForm.DpiRatio*22));
            lbSubtitle.StateCommon.TextColor =
                lbScanDetails.StateCommon.TextColor =
                lbTimeStarted.StateCommon.TextColor =
                lbScanType.StateCommon.TextColor =
                lbDuration.StateCommon.TextColor =
                lbFilesScanned.StateCommon.TextColor =
                lbTracesDetectedFiles.StateCommon.TextColor =
                lbRisksCleaned.StateCommon.TextColor =
                lbTracesFilesStr.StateCommon.TextColor =
                lbFilesScannedStr.StateCommon.TextColor =
                lbScanCleanSummary.StateCommon.TextColor =
                lbScanTypeStr.StateCommon.TextColor =
                lbDurationStr.StateCommon.TextColor =
                lbRisksCleanedStr.StateCommon.TextColor =
                lbAction.StateCommon.TextColor =
                lbPhone.StateCommon.TextColor =
                lbHelp.StateCommon.TextColor =
                lbDef.StateCommon.TextColor =
                lbDefVerStr.StateCommon.TextColor = Skin.GlobalTextColor;
        }

        public ScanFinished(KryptonWrapLabel lbOverview, KryptonWrapLabel lbScan, KryptonWrapLabel lbManage,
            KryptonWrapLabel lbTools, KryptonWrapLabel lbVer,
            KryptonWrapLabel lbDotCom, KryptonWrapLabel lbSettings, PictureBox pbSettings) : this()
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


        #region Properties

        public bool IsCleaning { get; set; }
        public bool ShowResults { get; set; }
        public BaseForm BaseFrm { private get; set; }
        public bool IsCleanCompleted { get; set; }

        #endregion

        #region Actions

        void btnMin_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.MinimazeForm();
        }

        void btnCloseX_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.CloseXClick();
        }

        private void btnDone_BtnClick(object sender, EventArgs e)
        {
            ShowResults = false;
            BaseFrm.ShowPage(Page.Overview);
        }

        #endregion

        #region Details

        internal void UpdateGui(string resultPath)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                listThreats.Items.Clear();
                cActionDrop.Enabled = false;
                cActionDrop.Text = (contextMenu.Items[0] as ToolStripMenuItem).Text;

                if (resultPath == null)
                {
                    listThreats.CheckBoxes = BetterListViewCheckBoxes.Ballots;
                    cActionDrop.Visible = true;
                    lbAction.Visible = true;
                    bnSelectAll.Visible = true;
                    bnClean.Visible = true;
                }
                else
                {
                    listThreats.CheckBoxes = BetterListViewCheckBoxes.None;
                    cActionDrop.Visible = false;
                    lbAction.Visible = false;
                    bnSelectAll.Visible = false;
                    bnClean.Visible = false;
                }

                lbCleanResults.Text = IsCleanCompleted
                                              ? Strings.ScanFinished_lbCleanResults
                                              : Strings.TxtScanResults;
                //get last entry for the time the scanning was started and refresh totalscanned results
                lbTimeStarted.Text = ScanInProgress.StartTime.ToShortDateString();
                lbScanTypeStr.Text = GetScanTypeString(Global.ScanType);
                lbRisksCleanedStr.Text = "-";
                lbDefVerStr.Text = Global.Proxy.DefinitionsVersion;
                lbDurationStr.Text = (DateTime.Now - ScanInProgress.StartTime).ToString("hh\\:mm\\:ss");
                lbTracesFilesStr.Text = Convert.ToString(Global.Proxy.FoundIssues.Count);
                var history = new AvSrvEngine.History();
                lbFilesScannedStr.Text = Convert.ToString(history.LastEntry().TotalScanned);

                RefreshList();

                //again now only to check if empty
                ShowResults = true;
                bnSelectAll.Enabled = bnClean.Enabled = listThreats.Items.Count > 0;
                if (IsCleanCompleted)
                {
                    listThreats.CheckBoxes = BetterListViewCheckBoxes.None;
                }
                bnClean.Visible = !IsCleanCompleted;
                bnSelectAll.Visible = !IsCleanCompleted;

                btnRiskDetails.Enabled = false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        void RefreshList()
        {
            listThreats.Items.Clear();
            listThreats.BeginUpdate();

            foreach (var data in Global.Proxy.FoundIssues)
            {
                try
                {
                    var item = new BetterListViewItem(GetRecommendedAction(
                        data.MalwareInfo));

                    item.SubItems.Add(data.MalwareInfo.Name);
                    item.SubItems.Add(data.MalwareInfo.Type.ToUpper());
                    item.SubItems.Add(GetLevelImage(GetRiskLevel(data.MalwareInfo.Type)));
                    item.SubItems.Add(data.FileDetails.Name);
                    item.SubItems.Add(GetCleanResultStr(data.CleanResult));
                    item.Checked = data.Checked;
                    item.Tag = data;
                    if (item.Checked)
                    {
                        listThreats.Items.Add(item);
                    }

                }
                catch (Exception ex)
                {
                    Logger.AppendLine(ex.Message, "ScanFinished.RefreshList", true);
                }
            }
            listThreats.EndUpdate();
            if (listThreats.CheckedItems.Count == listThreats.Items.Count &&
                listThreats.CheckedItems.Count > 0)
            {
                bnSelectAll.Text = Strings.btnUnselectAll;
            }
            cActionDrop.Enabled = listThreats.SelectedItems.Count > 0;
        }

        public static Image GetLevelImage(int level)
        {
            switch (level)
            {
                case 1:
                    return Properties.Resources.level5;
                case 2:
                    return Properties.Resources.level4;
                case 3:
                    return Properties.Resources.level3;
                case 4:
                    return Properties.Resources.level2;
                case 5:
                    return Properties.Resources.level1;
                default:
                    return Properties.Resources.level1;
            }
        }

        public static string GetCleanResultStr(int result)
        {
            switch (result)
            {
                case -1:
                    return Strings.ScanFinished_bnClean_BtnClick_Error;
                case (int)CleanAction.Quarantine:
                    return Strings.TxtQuarantined;
                case (int)CleanAction.Delete:
                    return Strings.TxtDeleted;
                case (int)CleanAction.Disinfect:
                    return Strings.TxtRepaired;
                case (int)CleanAction.Ignore:
                    return Strings.popScanReport_InitializeComponent_None;
                default:
                    return Strings.popScanReport_InitializeComponent_None;
            }
        }

        void listaThreats_DoubleClick(object sender, EventArgs e)
        {
            if (listThreats.SelectedItems.Count == 0) return;
            var tuple = (AvSrvEngine.FileStatusDataSer)listThreats.SelectedItems[0].Tag;

            ShowDetails(tuple);
        }

        public void ShowDetails(AvSrvEngine.FileStatusDataSer data)
        {
            BaseFrm.DimAll();
            PopRiskDetails newMessage = new PopRiskDetails(data);
            newMessage.ShowDialog();
            BaseFrm.UnDimAll();
        }

        #endregion

        #region Mouse Down

        void ScanFinished_MouseDown(object sender, MouseEventArgs e)
        {
            BaseFrm.MoveMouse(e);
        }

        #endregion

        #region Select all

        void bnSelectAll_BtnClick(object sender, EventArgs e)
        {
            if (bnSelectAll.Text == Strings.SelectAll)
            {
                foreach (var item in listThreats.Items)
                {
                    item.Checked = true;
                }
                bnSelectAll.Text = Strings.btnUnselectAll;
                bnClean.Enabled = ((listThreats.Items.Count > 0) && (listThreats.CheckedItems.Count > 0));
            }
            else
            {
                foreach (var item in listThreats.Items)
                {
                    item.Checked = false;
                }
                bnSelectAll.Text = Strings.SelectAll;
                bnClean.Enabled = false;
            }
            _selectedReset = false;
            btnRiskDetails.Enabled = listThreats.SelectedItems.Count != 0 && listThreats.CheckedItems.Count == 0 && _selectedReset;
        }

        #endregion

        #region Clean Action

        void ChangeCleanAction()
        {
            AvSrvEngine.FileStatusDataSer data;
            foreach (var item in listThreats.SelectedItems)
            {
                data = ((AvSrvEngine.FileStatusDataSer)item.Tag);
                if (cActionDrop.Text == Strings.ScanFinished_InitializeComponent_Recommended_Action)
                {
                    data.Action = (int)GetActionCode(Strings.ScanFinished_InitializeComponent_Recommended_Action);
                    item.Text = GetRecommendedAction(data.MalwareInfo);
                }
                else
                {
                    item.Text = cActionDrop.Text;
                    data.Action = (int)GetActionCode(item.Text);
                }
            }
            listThreats.Refresh();
        }

        public static CleanAction GetActionCode(string action)
        {
            if (action == Strings.ScanFinished_InitializeComponent_Recommended_Action)
            {
                return CleanAction.Recommended;
            }
            if (action == Strings.Quarantine)
            {
                return CleanAction.Quarantine;
            }
            if (action == Strings.ScanFinished_InitializeComponent_Disinfect)
            {
                return CleanAction.Disinfect;
            }
            if (action == Strings.Delete)
            {
                return CleanAction.Delete;
            }
            if (action == Strings.ScanFinished_InitializeComponent_Ignore)
            {
                return CleanAction.Ignore;
            }
            return CleanAction.Recommended;
        }

        public static string GetActionText(CleanAction actionCode)
        {
            switch ((int)actionCode - (int)CleanAction.Recommended)//-1
            {
                case 0:
                    return Strings.ScanFinished_InitializeComponent_Recommended_Action;
                case 1:
                    return Strings.Quarantine;
                case 2:
                    return Strings.ScanFinished_InitializeComponent_Disinfect;
                case 3:
                    return Strings.Delete;
                case 4:
                    return Strings.ScanFinished_InitializeComponent_Ignore;
                default:
                    throw new ArgumentOutOfRangeException("Action code does not exist: " + actionCode);
            }
        }

        #endregion

        #region Clean Risk Action

        void bnClean_BtnClick(object sender, EventArgs e)
        {
            bnClean.Enabled = false;
            BaseFrm.PgScanInProgress.IsCancelled = false;
            
            IsCleaning = true;
            BaseFrm.DimAll();
            popCleaning dclean = new popCleaning();
            dclean.ShowDialog();
            IsCleaning = false;
            IsCleanCompleted = true;
            lbCleanResults.Text = Strings.ScanFinished_lbCleanResults;
            foreach (var item in listThreats.Items)
            {
                item.Checked = false;
            }
            listThreats.CheckBoxes = BetterListViewCheckBoxes.None;
            bnClean.Visible = false;
            bnSelectAll.Visible = false;
            BaseFrm.UnDimAll();

            var cleaned = 0;
            int code;
            for (int i = 0; i < listThreats.Items.Count; i++)
            {
                code = ((AvSrvEngine.FileStatusDataSer)listThreats.Items[i].Tag).CleanResult;
                if (code != -1 && code != (int)CleanAction.Ignore)
                    cleaned++;

                listThreats.Items[i].SubItems[5].Text = GetCleanResultStr(code);
            }
            lbRisksCleanedStr.Text = cleaned.ToString();

            cActionDrop.Visible = false;
            lbAction.Visible = false;
        }

        #endregion

        #region List threats

        void listThreats_ItemChecked(object sender, BetterListViewItemCheckedEventArgs eventArgs)
        {
            cActionDrop.Enabled = listThreats.SelectedItems.Count > 0;
            bnClean.Enabled = listThreats.CheckedItems.Count > 0;
            var tag = (AvSrvEngine.FileStatusDataSer) eventArgs.Item.Tag;
            tag.Checked = eventArgs.Item.Checked;
            if (listThreats.CheckedItems.Count == 0)
            {
                bnSelectAll.Text = Strings.SelectAll;
                bnClean.Enabled = false;
            }
        }

        private void lbHelp_Click(object sender, EventArgs e)
        {
            Helper.Helper.GotoWeb(Global.Support);
        }

        private void listThreats_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnRiskDetails.Enabled = listThreats.SelectedItems.Count != 0 && listThreats.CheckedItems.Count == 0 && _selectedReset;
        }

        #endregion

        public void PopTrial()
        {
            if (!Global.IsRegistered)
            {
                if (Helper.Helper.TrialDays() > Global.TrialWillLastDays)
                {
                    var expired = new popExpired(BaseFrm);
                    expired.ShowDialog();
                }
                else if (!Global.DelayTrialPopup || (Global.DelayTrialPopup && Global.DelayTrialPopupByDays < Helper.Helper.TrialDays()))
                {
                    BaseFrm.ShowUnprotectedNotification(false);
                }
            }
        }

        #region Context Menu

        void itm_Click(object sender, EventArgs e)
        {
            cActionDrop.Text = (sender as ToolStripMenuItem).Text;
            ChangeCleanAction();
        }

        #endregion

        #region Actions

        void listThreats_ItemSelectionChanged(object sender, BetterListViewItemSelectionChangedEventArgs eventArgs)
        {
            if (!eventArgs.IsSelected) return;

            cActionDrop.Enabled = true;
            var tag = (AvSrvEngine.FileStatusDataSer)eventArgs.Item.Tag;
            cActionDrop.Text = GetActionText((CleanAction)tag.Action);
            toolStripMenuItem3.Enabled = tag.MalwareInfo.Removable == 1 && tag.ArchiveName == null;
            btnRiskDetails.Enabled = true;
        }

        public static int GetRiskLevel(string malwareType)
        {
            switch (malwareType.ToLower())
            {
                case "virus":
                case "backdoor":
                case "dropper":
                    return 1;
                case "trojan":
                case "worm":
                    return 2;
                case "adware":
                case "exploit":
                    return 3;
                case "constructor":
                case "dialer":
                    return 4;
                case "phishing":
                case "riskware":
                case "heuristics":
                    return 5;
                default:
                    return 5;
            }
        }

        public static string GetRecommendedAction(SavapiNET.MalwareInfo malwareInfo)
        {
            if (malwareInfo.Removable == 1)
            {
                return Strings.ScanFinished_InitializeComponent_Disinfect;
            }
            return Strings.Quarantine;
        }

        public static string GetScanTypeString(AvSrvEngine.TypeOfScan scanType)
        {
            switch (scanType)
            {
                case AvSrvEngine.TypeOfScan.Quick:
                    return Strings.Quick_scan;
                case AvSrvEngine.TypeOfScan.Full:
                    return Strings.Deep_scan;
                case AvSrvEngine.TypeOfScan.Custom:
                    return Strings.Custom_scan;
                case AvSrvEngine.TypeOfScan.SingleFile:
                    return Strings.Active_protection;
            }
            throw new ArgumentException("Invalid argument: " + scanType);
        }

        #endregion

        private void listThreats_Click(object sender, EventArgs e)
        {
            _selectedReset = true;
            btnRiskDetails.Enabled = listThreats.SelectedItems.Count != 0 && listThreats.CheckedItems.Count == 0 && _selectedReset;
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbCleanResults = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbSubtitle = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbScanDetails = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbTimeStarted = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbScanType = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbDuration = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbFilesScanned = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbTracesDetectedFiles = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbRisksCleaned = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbTracesFilesStr = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbFilesScannedStr = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbScanCleanSummary = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbScanTypeStr = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbDurationStr = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbRisksCleanedStr = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbAction = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.listThreats = new ComponentOwl.BetterListView.BetterListView();
            this.lbPhone = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbHelp = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.kryptonContextMenuItems1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.cActionDrop = new ComponentFactory.Krypton.Toolkit.KryptonDropButton();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.bnClean = new AV.Buttons.TabSettings();
            this.bnSelectAll = new AV.Buttons.TabSettings();
            this.btnRiskDetails = new AV.Buttons.TabSettings();
            this.btnDone = new AV.Buttons.TabSettings();
            this.btnMin = new AV.Buttons.CloseMin();
            this.btnCloseX = new AV.Buttons.CloseMin();
            this.lbDef = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbDefVerStr = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            ((System.ComponentModel.ISupportInitialize)(this.listThreats)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbCleanResults
            // 
            this.lbCleanResults.AutoEllipsis = true;
            this.lbCleanResults.AutoSize = false;
            this.lbCleanResults.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbCleanResults.ForeColor = System.Drawing.Color.FromArgb(255, 84, 84);
            this.lbCleanResults.Location = new System.Drawing.Point(125, 80);
            this.lbCleanResults.Name = "lbCleanResults";
            this.lbCleanResults.Size = new System.Drawing.Size(600, 24);
            this.lbCleanResults.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbCleanResults.StateCommon.TextColor = System.Drawing.Color.FromArgb(255, 84, 84);
            this.lbCleanResults.Text = "CLEAN RESULTS";
            this.lbCleanResults.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbSubtitle
            // 
            this.lbSubtitle.AutoEllipsis = true;
            this.lbSubtitle.AutoSize = false;
            this.lbSubtitle.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSubtitle.ForeColor = System.Drawing.Color.White;
            this.lbSubtitle.Location = new System.Drawing.Point(0, 114);
            this.lbSubtitle.Name = "lbSubtitle";
            this.lbSubtitle.Size = new System.Drawing.Size(850, 36);
            this.lbSubtitle.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSubtitle.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbSubtitle.Text = "Review the information below for security risks detected and cleaned. \r\nTo delete or remove risks from Quarantine go to Manage.";
            this.lbSubtitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbScanDetails
            // 
            this.lbScanDetails.AutoEllipsis = true;
            this.lbScanDetails.AutoSize = false;
            this.lbScanDetails.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanDetails.ForeColor = System.Drawing.Color.White;
            this.lbScanDetails.Location = new System.Drawing.Point(55, 155);
            this.lbScanDetails.Name = "lbScanDetails";
            this.lbScanDetails.Size = new System.Drawing.Size(280, 18);
            this.lbScanDetails.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanDetails.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbScanDetails.Text = "Scan details";
            this.lbScanDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbTimeStarted
            // 
            this.lbTimeStarted.AutoEllipsis = true;
            this.lbTimeStarted.AutoSize = false;
            this.lbTimeStarted.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbTimeStarted.ForeColor = System.Drawing.Color.White;
            this.lbTimeStarted.Location = new System.Drawing.Point(35, 197);
            this.lbTimeStarted.Name = "lbTimeStarted";
            this.lbTimeStarted.Size = new System.Drawing.Size(140, 18);
            this.lbTimeStarted.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbTimeStarted.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbTimeStarted.Text = "6/30/2014 10:36";
            this.lbTimeStarted.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbScanType
            // 
            this.lbScanType.AutoEllipsis = true;
            this.lbScanType.AutoSize = false;
            this.lbScanType.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanType.ForeColor = System.Drawing.Color.White;
            this.lbScanType.Location = new System.Drawing.Point(35, 218);
            this.lbScanType.Name = "lbScanType";
            this.lbScanType.Size = new System.Drawing.Size(160, 18);
            this.lbScanType.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanType.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbScanType.Text = "Scan type:";
            this.lbScanType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbDuration
            // 
            this.lbDuration.AutoEllipsis = true;
            this.lbDuration.AutoSize = false;
            this.lbDuration.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDuration.ForeColor = System.Drawing.Color.White;
            this.lbDuration.Location = new System.Drawing.Point(35, 239);
            this.lbDuration.Name = "lbDuration";
            this.lbDuration.Size = new System.Drawing.Size(160, 18);
            this.lbDuration.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDuration.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbDuration.Text = "Duration:";
            this.lbDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbFilesScanned
            // 
            this.lbFilesScanned.AutoEllipsis = true;
            this.lbFilesScanned.AutoSize = false;
            this.lbFilesScanned.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbFilesScanned.ForeColor = System.Drawing.Color.White;
            this.lbFilesScanned.Location = new System.Drawing.Point(359, 197);
            this.lbFilesScanned.Name = "lbFilesScanned";
            this.lbFilesScanned.Size = new System.Drawing.Size(147, 52);
            this.lbFilesScanned.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbFilesScanned.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbFilesScanned.Text = "Files scanned:";
            // 
            // lbTracesDetectedFiles
            // 
            this.lbTracesDetectedFiles.AutoEllipsis = true;
            this.lbTracesDetectedFiles.AutoSize = false;
            this.lbTracesDetectedFiles.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbTracesDetectedFiles.ForeColor = System.Drawing.Color.White;
            this.lbTracesDetectedFiles.Location = new System.Drawing.Point(625, 197);
            this.lbTracesDetectedFiles.Name = "lbTracesDetectedFiles";
            this.lbTracesDetectedFiles.Size = new System.Drawing.Size(126, 52);
            this.lbTracesDetectedFiles.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbTracesDetectedFiles.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbTracesDetectedFiles.Text = "Traces detected:";
            // 
            // lbRisksCleaned
            // 
            this.lbRisksCleaned.AutoEllipsis = true;
            this.lbRisksCleaned.AutoSize = false;
            this.lbRisksCleaned.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbRisksCleaned.ForeColor = System.Drawing.Color.White;
            this.lbRisksCleaned.Location = new System.Drawing.Point(527, 273);
            this.lbRisksCleaned.Name = "lbRisksCleaned";
            this.lbRisksCleaned.Size = new System.Drawing.Size(210, 18);
            this.lbRisksCleaned.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbRisksCleaned.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbRisksCleaned.Text = "Risks cleaned:";
            this.lbRisksCleaned.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbTracesFilesStr
            // 
            this.lbTracesFilesStr.AutoEllipsis = true;
            this.lbTracesFilesStr.AutoSize = false;
            this.lbTracesFilesStr.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbTracesFilesStr.ForeColor = System.Drawing.Color.White;
            this.lbTracesFilesStr.Location = new System.Drawing.Point(754, 197);
            this.lbTracesFilesStr.Name = "lbTracesFilesStr";
            this.lbTracesFilesStr.Size = new System.Drawing.Size(60, 18);
            this.lbTracesFilesStr.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbTracesFilesStr.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbTracesFilesStr.Text = "123456";
            this.lbTracesFilesStr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbFilesScannedStr
            // 
            this.lbFilesScannedStr.AutoEllipsis = true;
            this.lbFilesScannedStr.AutoSize = false;
            this.lbFilesScannedStr.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbFilesScannedStr.ForeColor = System.Drawing.Color.White;
            this.lbFilesScannedStr.Location = new System.Drawing.Point(528, 197);
            this.lbFilesScannedStr.Name = "lbFilesScannedStr";
            this.lbFilesScannedStr.Size = new System.Drawing.Size(60, 18);
            this.lbFilesScannedStr.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbFilesScannedStr.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbFilesScannedStr.Text = "123456";
            this.lbFilesScannedStr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbScanCleanSummary
            // 
            this.lbScanCleanSummary.AutoEllipsis = true;
            this.lbScanCleanSummary.AutoSize = false;
            this.lbScanCleanSummary.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanCleanSummary.ForeColor = System.Drawing.Color.White;
            this.lbScanCleanSummary.Location = new System.Drawing.Point(347, 155);
            this.lbScanCleanSummary.Name = "lbScanCleanSummary";
            this.lbScanCleanSummary.Size = new System.Drawing.Size(280, 18);
            this.lbScanCleanSummary.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanCleanSummary.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbScanCleanSummary.Text = "Scan and clean summary";
            this.lbScanCleanSummary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbScanTypeStr
            // 
            this.lbScanTypeStr.AutoEllipsis = true;
            this.lbScanTypeStr.AutoSize = false;
            this.lbScanTypeStr.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanTypeStr.ForeColor = System.Drawing.Color.White;
            this.lbScanTypeStr.Location = new System.Drawing.Point(195, 218);
            this.lbScanTypeStr.Name = "lbScanTypeStr";
            this.lbScanTypeStr.Size = new System.Drawing.Size(140, 18);
            this.lbScanTypeStr.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanTypeStr.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbScanTypeStr.Text = "Scan type:";
            this.lbScanTypeStr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbDurationStr
            // 
            this.lbDurationStr.AutoEllipsis = true;
            this.lbDurationStr.AutoSize = false;
            this.lbDurationStr.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDurationStr.ForeColor = System.Drawing.Color.White;
            this.lbDurationStr.Location = new System.Drawing.Point(195, 239);
            this.lbDurationStr.Name = "lbDurationStr";
            this.lbDurationStr.Size = new System.Drawing.Size(140, 18);
            this.lbDurationStr.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDurationStr.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbDurationStr.Text = "Scan type:";
            this.lbDurationStr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbRisksCleanedStr
            // 
            this.lbRisksCleanedStr.AutoEllipsis = true;
            this.lbRisksCleanedStr.AutoSize = false;
            this.lbRisksCleanedStr.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbRisksCleanedStr.ForeColor = System.Drawing.Color.White;
            this.lbRisksCleanedStr.Location = new System.Drawing.Point(743, 273);
            this.lbRisksCleanedStr.Name = "lbRisksCleanedStr";
            this.lbRisksCleanedStr.Size = new System.Drawing.Size(73, 18);
            this.lbRisksCleanedStr.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbRisksCleanedStr.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbRisksCleanedStr.Text = "-";
            this.lbRisksCleanedStr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbAction
            // 
            this.lbAction.AutoEllipsis = true;
            this.lbAction.AutoSize = false;
            this.lbAction.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbAction.ForeColor = System.Drawing.Color.White;
            this.lbAction.Location = new System.Drawing.Point(285, 472);
            this.lbAction.Name = "lbAction";
            this.lbAction.Size = new System.Drawing.Size(280, 20);
            this.lbAction.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbAction.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbAction.Text = "Action to take for selected items";
            this.lbAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listThreats
            // 
            this.listThreats.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listThreats.Location = new System.Drawing.Point(35, 294);
            this.listThreats.MultiSelect = false;
            this.listThreats.Name = "listThreats";
            this.listThreats.Size = new System.Drawing.Size(780, 164);
            this.listThreats.TabIndex = 275;
            this.listThreats.ItemChecked += new ComponentOwl.BetterListView.BetterListViewItemCheckedEventHandler(this.listThreats_ItemChecked);
            this.listThreats.ItemSelectionChanged += new ComponentOwl.BetterListView.BetterListViewItemSelectionChangedEventHandler(this.listThreats_ItemSelectionChanged);
            this.listThreats.SelectedIndexChanged += new System.EventHandler(this.listThreats_SelectedIndexChanged);
            this.listThreats.Click += new System.EventHandler(this.listThreats_Click);
            this.listThreats.DoubleClick += new System.EventHandler(this.listaThreats_DoubleClick);
            // 
            // lbPhone
            // 
            this.lbPhone.AutoSize = false;
            this.lbPhone.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbPhone.ForeColor = System.Drawing.Color.White;
            this.lbPhone.Location = new System.Drawing.Point(500, 10);
            this.lbPhone.Name = "lbPhone";
            this.lbPhone.Size = new System.Drawing.Size(270, 20);
            this.lbPhone.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbPhone.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbHelp
            // 
            this.lbHelp.AutoSize = false;
            this.lbHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbHelp.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHelp.ForeColor = System.Drawing.Color.White;
            this.lbHelp.Location = new System.Drawing.Point(640, 515);
            this.lbHelp.Name = "lbHelp";
            this.lbHelp.Size = new System.Drawing.Size(60, 30);
            this.lbHelp.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHelp.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbHelp.Text = "Help";
            this.lbHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbHelp.Click += new System.EventHandler(this.lbHelp_Click);
            // 
            // cActionDrop
            // 
            this.cActionDrop.ContextMenuStrip = this.contextMenu;
            this.cActionDrop.Enabled = false;
            this.cActionDrop.Location = new System.Drawing.Point(347, 499);
            this.cActionDrop.Name = "cActionDrop";
            this.cActionDrop.OverrideDefault.Back.Color1 = System.Drawing.Color.Gray;
            this.cActionDrop.OverrideDefault.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.cActionDrop.OverrideDefault.Border.Rounding = 0;
            this.cActionDrop.OverrideDefault.Content.ShortText.Color1 = System.Drawing.Color.FromArgb(64, 64, 64);
            this.cActionDrop.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.cActionDrop.Size = new System.Drawing.Size(159, 21);
            this.cActionDrop.Splitter = false;
            this.cActionDrop.StateCommon.Back.Color1 = System.Drawing.Color.Gray;
            this.cActionDrop.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.cActionDrop.StateCommon.Border.Rounding = 0;
            this.cActionDrop.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.cActionDrop.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.Black;
            this.cActionDrop.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cActionDrop.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.cActionDrop.StateCommon.Content.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.cActionDrop.StateTracking.Back.Color1 = System.Drawing.Color.Gray;
            this.cActionDrop.StateTracking.Border.Color1 = System.Drawing.Color.Gray;
            this.cActionDrop.StateTracking.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.cActionDrop.StateTracking.Border.Rounding = 0;
            this.cActionDrop.TabIndex = 347;
            this.cActionDrop.Values.Text = "";
            // 
            // contextMenu
            // 
            this.contextMenu.AutoSize = false;
            this.contextMenu.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5});
            this.contextMenu.Name = "contextMenuStrip1";
            this.contextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.contextMenu.ShowImageMargin = false;
            this.contextMenu.Size = new System.Drawing.Size(169, 136);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(168, 22);
            this.toolStripMenuItem1.Tag = "-1";
            this.toolStripMenuItem1.Text = Strings.ScanFinished_InitializeComponent_Recommended_Action;
            this.toolStripMenuItem1.Click += new System.EventHandler(this.itm_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(168, 22);
            this.toolStripMenuItem2.Tag = "0";
            this.toolStripMenuItem2.Text = Strings.Quarantine;
            this.toolStripMenuItem2.Click += new System.EventHandler(this.itm_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(168, 22);
            this.toolStripMenuItem3.Tag = "1";
            this.toolStripMenuItem3.Text = Strings.ScanFinished_InitializeComponent_Disinfect;
            this.toolStripMenuItem3.Click += new System.EventHandler(this.itm_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(168, 22);
            this.toolStripMenuItem4.Tag = "2";
            this.toolStripMenuItem4.Text = Strings.Delete;
            this.toolStripMenuItem4.Click += new System.EventHandler(this.itm_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(168, 22);
            this.toolStripMenuItem5.Tag = "3";
            this.toolStripMenuItem5.Text = Strings.ScanFinished_InitializeComponent_Ignore;
            this.toolStripMenuItem5.Click += new System.EventHandler(this.itm_Click);
            // 
            // bnClean
            // 
            this.bnClean.ColorText = System.Drawing.Color.White;
            this.bnClean.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.bnClean.Enabled = false;
            this.bnClean.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.bnClean.ImageDisabled = AV.Properties.Resources.TabSettings_Disabled;
            this.bnClean.ImageNormal = AV.Properties.Resources.Btn_tabSettings__normal;
            this.bnClean.ImagePressed = AV.Properties.Resources.Btn_tabSettings__pressed;
            this.bnClean.ImageTracking = AV.Properties.Resources.Btn_tabSettings_hover;
            this.bnClean.Location = new System.Drawing.Point(575, 470);
            this.bnClean.Name = "bnClean";
            this.bnClean.Size = new System.Drawing.Size(100, 25);
            this.bnClean.TabIndex = 240;
            this.bnClean.BtnClick += new System.EventHandler(this.bnClean_BtnClick);
            // 
            // bnSelectAll
            // 
            this.bnSelectAll.ColorText = System.Drawing.Color.White;
            this.bnSelectAll.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.bnSelectAll.Enabled = false;
            this.bnSelectAll.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.bnSelectAll.ImageDisabled = AV.Properties.Resources.TabSettings_Disabled;
            this.bnSelectAll.ImageNormal = AV.Properties.Resources.Btn_tabSettings__normal;
            this.bnSelectAll.ImagePressed = AV.Properties.Resources.Btn_tabSettings__pressed;
            this.bnSelectAll.ImageTracking = AV.Properties.Resources.Btn_tabSettings_hover;
            this.bnSelectAll.Location = new System.Drawing.Point(175, 470);
            this.bnSelectAll.Name = "bnSelectAll";
            this.bnSelectAll.Size = new System.Drawing.Size(100, 25);
            this.bnSelectAll.TabIndex = 239;
            this.bnSelectAll.BtnClick += new System.EventHandler(this.bnSelectAll_BtnClick);
            // 
            // btnRiskDetails
            // 
            this.btnRiskDetails.ColorText = System.Drawing.Color.White;
            this.btnRiskDetails.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnRiskDetails.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnRiskDetails.ImageDisabled = AV.Properties.Resources.TabSettings_Disabled;
            this.btnRiskDetails.ImageNormal = AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnRiskDetails.ImagePressed = AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnRiskDetails.ImageTracking = AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnRiskDetails.Location = new System.Drawing.Point(35, 470);
            this.btnRiskDetails.Name = "btnRiskDetails";
            this.btnRiskDetails.Size = new System.Drawing.Size(100, 25);
            this.btnRiskDetails.TabIndex = 219;
            this.btnRiskDetails.BtnClick += new System.EventHandler(this.listaThreats_DoubleClick);
            // 
            // btnDone
            // 
            this.btnDone.ColorText = System.Drawing.Color.White;
            this.btnDone.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnDone.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDone.ImageDisabled = AV.Properties.Resources.TabSettings_Disabled;
            this.btnDone.ImageNormal = AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnDone.ImagePressed = AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnDone.ImageTracking = AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnDone.Location = new System.Drawing.Point(715, 470);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(100, 25);
            this.btnDone.TabIndex = 199;
            this.btnDone.BtnClick += new System.EventHandler(this.btnDone_BtnClick);
            // 
            // btnMin
            // 
            this.btnMin.BackColor = System.Drawing.Color.Transparent;
            this.btnMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMin.Location = new System.Drawing.Point(775, 0);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(30, 20);
            this.btnMin.TabIndex = 11;
            this.btnMin.BtnClick += new System.EventHandler(this.btnMin_BtnClick);
            // 
            // btnCloseX
            // 
            this.btnCloseX.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCloseX.Location = new System.Drawing.Point(805, 0);
            this.btnCloseX.Name = "btnCloseX";
            this.btnCloseX.Size = new System.Drawing.Size(45, 20);
            this.btnCloseX.TabIndex = 10;
            this.btnCloseX.BtnClick += new System.EventHandler(this.btnCloseX_BtnClick);
            // 
            // lbDef
            // 
            this.lbDef.AutoEllipsis = true;
            this.lbDef.AutoSize = false;
            this.lbDef.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDef.ForeColor = System.Drawing.Color.White;
            this.lbDef.Location = new System.Drawing.Point(35, 261);
            this.lbDef.Name = "lbDef";
            this.lbDef.Size = new System.Drawing.Size(160, 18);
            this.lbDef.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDef.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbDef.Text = "Definitions version:";
            this.lbDef.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbDefVerStr
            // 
            this.lbDefVerStr.AutoEllipsis = true;
            this.lbDefVerStr.AutoSize = false;
            this.lbDefVerStr.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDefVerStr.ForeColor = System.Drawing.Color.White;
            this.lbDefVerStr.Location = new System.Drawing.Point(195, 261);
            this.lbDefVerStr.Name = "lbDefVerStr";
            this.lbDefVerStr.Size = new System.Drawing.Size(140, 18);
            this.lbDefVerStr.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDefVerStr.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbDefVerStr.Text = "Scan type:";
            this.lbDefVerStr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ScanFinished
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = AV.Properties.Resources.Overview;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.cActionDrop);
            this.Controls.Add(this.lbHelp);
            this.Controls.Add(this.lbPhone);
            this.Controls.Add(this.listThreats);
            this.Controls.Add(this.lbAction);
            this.Controls.Add(this.bnClean);
            this.Controls.Add(this.bnSelectAll);
            this.Controls.Add(this.lbRisksCleanedStr);
            this.Controls.Add(this.lbDefVerStr);
            this.Controls.Add(this.lbDurationStr);
            this.Controls.Add(this.lbScanTypeStr);
            this.Controls.Add(this.lbScanCleanSummary);
            this.Controls.Add(this.lbFilesScannedStr);
            this.Controls.Add(this.lbTracesFilesStr);
            this.Controls.Add(this.btnRiskDetails);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.lbRisksCleaned);
            this.Controls.Add(this.lbTracesDetectedFiles);
            this.Controls.Add(this.lbFilesScanned);
            this.Controls.Add(this.lbDef);
            this.Controls.Add(this.lbDuration);
            this.Controls.Add(this.lbScanType);
            this.Controls.Add(this.lbTimeStarted);
            this.Controls.Add(this.lbScanDetails);
            this.Controls.Add(this.lbSubtitle);
            this.Controls.Add(this.lbCleanResults);
            this.Controls.Add(this.btnMin);
            this.Controls.Add(this.btnCloseX);
            this.DoubleBuffered = true;
            this.Name = "ScanFinished";
            this.Size = new System.Drawing.Size(850, 550);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ScanFinished_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.listThreats)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private AV.Buttons.CloseMin btnMin;
        private AV.Buttons.CloseMin btnCloseX;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbCleanResults;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbSubtitle;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbScanDetails;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbTimeStarted;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbScanType;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbDuration;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbFilesScanned;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbTracesDetectedFiles;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbRisksCleaned;
        private AV.Buttons.TabSettings btnDone;
        private AV.Buttons.TabSettings btnRiskDetails;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbTracesFilesStr;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbFilesScannedStr;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbScanCleanSummary;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbScanTypeStr;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbDurationStr;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbRisksCleanedStr;
        private AV.Buttons.TabSettings bnSelectAll;
        private AV.Buttons.TabSettings bnClean;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbAction;
        private ComponentOwl.BetterListView.BetterListView listThreats;
        public ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbPhone;
        private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems1;
        private ComponentFactory.Krypton.Toolkit.KryptonDropButton cActionDrop;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbDef;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbDefVerStr;
        public ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbHelp;
    }
}
