/*
 * Shows one finished scan's HistoryFile in a borderless dialog. The constructor builds the
 * controls, sets localized captions, applies the skin colour and then copies the history's summary
 * values and issue files into labels and list rows. Each row keeps its FileStatusDataSer in Tag,
 * so the Risk details button and a double-click can later open PopRiskDetails for the selected
 * row. The Risk details button starts disabled and is enabled only while a row is selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using ComponentOwl.BetterListView;

using AvSrvEngine;
using AV.Properties;
using AV.Translation;
using Helper;
using Global = Helper.Global;

namespace AV
{
    /// <summary>
    /// Holds no data of its own beyond its controls: the summary labels keep the formatted history
    /// values, and the list rows keep the issue objects that the event handlers later read back.
    /// The constructor's order matters because each step relies on the one before it.
    /// InitializeComponent creates the controls, captions and skin are applied to them, FillReport
    /// fills the labels and rows, and the visible list columns are added last. After that, the only
    /// state that changes is the list selection, which drives whether Risk details can be used.
    /// </summary>
    public class popScanReport : Form
    {
        public popScanReport(HistoryFile history)
        {
            // Must run first, because every control used below is created here.
            InitializeComponent();

            // Each caption comes from the localized Strings resources and replaces the English
            // text that InitializeComponent put in the designer.
            lbReviewScanDetails.Text    = Strings.ScanReport_lbReviewScanDetails;
            lbScanType.Text             = Strings.ScanFinished_lbScanType;
            lbRunType.Text              = Strings.ScanFinished_lbRunType;
            lbScanDetails.Text          = Strings.ScanFinished_ScanFinished_Scan_details;
            lbScanCleanSummary.Text     = Strings.ScanFinished_ScanFinished_Scan_and_clean_summary;
            lbFilesScanned.Text         = Strings.ScanFinished_lbFilesScanned;
            lbRisksCleaned.Text         = Strings.ScanFinished_lbRisksCleaned;
            lbDefinitions.Text          = Strings.ManageUpdates_InitializeComponent_Definition_version_;
            lbDuration.Text             = Strings.ScanFinished_ScanFinished_Duration;
            lbTracesDetectedFiles.Text  = Strings.TxtIssuesFound;
            btnRiskDetails.Text         = Strings.btnRiskDetails;            
            btnClose.Text               = Strings.Close;
            btnHelp.Text                = Strings.btnHelp;

            // Runs after the captions are set and overrides the white text colour from the
            // designer with Skin.GlobalTextColor.
            SetSkin();

            colCleanAction.Text         = Strings.colCleanAction;
            colRiskCategory.Text        = Strings.Risk_category;
            colRiskLevel.Text           = Strings.Risk_level;
            colRiskName.Text            = Strings.Risk_name;
            colRiskTraces.Text          = Strings.Risk_traces;

            // These columns are added in the same order as the subitems built in FillReport: name,
            // category, level, file name, cleaning result. Widths are scaled by the DPI ratio and
            // truncated by the int cast, so at a ratio of 1.25 the first column is 150 * 1.25 =
            // 187.5, giving 187.
            FillReport(history);
            // At a ratio of 1.0 these five widths add up to 150 + 102 + 112 + 304 + 90 = 758
            // pixels, which fits inside the list's 776-pixel design width.
            list.Columns.Add(Strings.Risk_name, (int)(150 * BaseForm.DpiRatio));
            list.Columns.Add(Strings.Risk_category, (int)(102 * BaseForm.DpiRatio));
            list.Columns.Add(Strings.Risk_level, (int)(112 * BaseForm.DpiRatio));
            list.Columns.Add(Strings.ToolsPCExplorer_List_File_name, (int)(304 * BaseForm.DpiRatio));
            list.Columns.Add(Strings.ScanFinished_List_Cleaning_result, (int)(90 * BaseForm.DpiRatio));
        }

        #region Skin

        /// <summary>
        /// Only StateCommon.TextColor is changed here. The plain ForeColor values from the designer
        /// stay white, and the buttons and the list keep their own text colours.
        /// </summary>
        private void SetSkin()
        {
            // The chained assignment gives every label the same colour in one statement.
            lbReviewScanDetails.StateCommon.TextColor =
                lbRisksCleanedStr.StateCommon.TextColor =
                lbScanTypeStr.StateCommon.TextColor =
                lbRunTypeStr.StateCommon.TextColor =
                lbDefVerStr.StateCommon.TextColor =
                lbDurationStr.StateCommon.TextColor =
                lbFilesScannedStr.StateCommon.TextColor =
                lbTracesFilesStr.StateCommon.TextColor =
                lbTracesDetectedFiles.StateCommon.TextColor =
                lbFilesScanned.StateCommon.TextColor =
                lbDuration.StateCommon.TextColor =
                lbDefinitions.StateCommon.TextColor =
                lbRunType.StateCommon.TextColor =
                lbScanType.StateCommon.TextColor =
                lbRisksCleaned.StateCommon.TextColor =
                lbScanCleanSummary.StateCommon.TextColor =
                lbScanDetails.StateCommon.TextColor =
                Skin.GlobalTextColor;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Sets the summary labels before the try block, so a failure while building rows still
        /// leaves the totals shown.
        /// </summary>
        private void FillReport(HistoryFile history)
        {
            // ScanType and RunType are turned into display text by helpers in ScanFinished and
            // ManageHistory, while DefinitionsVersion is shown exactly as stored.
            lbScanTypeStr.Text          = ScanFinished.GetScanTypeString(history.ScanType);
            lbRunTypeStr.Text           = ManageHistory.GetRunTypeString(history.RunType);
            lbDefVerStr.Text            = history.DefinitionsVersion;
            // The backslashes escape the colons in the TimeSpan custom format, and hh is only the
            // hours part. For example, 1 h 5 min 9 s gives "01:05:09".
            lbDurationStr.Text          = history.Duration.ToString("hh\\:mm\\:ss");
            // The three counts come straight from the history and are converted with the default
            // ToString. They are not checked against the number of rows added to the list below.
            lbFilesScannedStr.Text      = history.TotalScanned.ToString();
            lbTracesFilesStr.Text       = history.FoundCount.ToString();
            lbRisksCleanedStr.Text      = history.CleanedCount.ToString();

            try
            {
                // If any issue throws here, the exception is logged and the remaining issues are
                // not added. Rows added before the failure stay in the list.
                foreach (FileStatusDataSer issue in history.IssueFiles)
                {
                    // Each issue becomes one row whose main text is the malware name. The
                    // SubItems.Add calls that follow fill the remaining columns in order.
                    var lvi = new BetterListViewItem(issue.MalwareInfo.Name);
                    {
                        // The category is upper-cased with the parameterless ToUpper, which
                        // follows the current culture's casing rules.
                        lvi.SubItems.Add(issue.MalwareInfo.Type.ToUpper());
                        // The level column shows the image for the risk level derived from the
                        // malware type string.
                        lvi.SubItems.Add(ScanFinished.GetLevelImage(ScanFinished.GetRiskLevel(issue.MalwareInfo.Type)));
                        lvi.SubItems.Add(issue.FileDetails.Name);
                        lvi.SubItems.Add(ScanFinished.GetCleanResultStr(issue.CleanResult));
                        // The stored checked state is copied into the row. No handler in this
                        // dialog writes a changed check back to the issue.
                        lvi.Checked = issue.Checked;
                        // btnRiskDetails_BtnClick reads this Tag back to get the FileStatusDataSer
                        // for the selected row.
                        lvi.Tag = issue;
                        list.Items.Add(lvi);
                    }
                }
            }
            catch (Exception ex) { Logger.AppendLine(ex.ToString(), "popScanReport:FillReport", true); }
            // The button starts disabled whether or not any rows were added.
            // list_SelectedIndexChanged enables it later.
            btnRiskDetails.Enabled = false;
        }
        #endregion

        #region Events

        private void btnRiskDetails_BtnClick(object sender, EventArgs e)
        {
            // Does nothing when no item is selected, because SelectedItems[0] is read below.
            if (list.SelectedItems.Count == 0) return;
            // The cast relies on every row having been built by FillReport, which stores a
            // FileStatusDataSer in each Tag.
            var issue = (FileStatusDataSer)list.SelectedItems[0].Tag;
            // ShowDialog blocks until the details dialog closes, and the using block then disposes
            // it.
            using (var pop = new PopRiskDetails(issue))
                pop.ShowDialog();
        }

        /// <summary>
        /// The form has FormBorderStyle.None and so has no system close button. This handler is the
        /// only way the shown code closes it.
        /// </summary>
        private void btnCloseX_BtnClick(object sender, EventArgs e)
        {
            Close();
        }

        private void btnHelp_BtnClick(object sender, EventArgs e)
        {
            // Opens the address held in Global.Support through the shared helper. The dialog
            // itself stays open.
            Helper.Helper.GotoWeb(Global.Support);
        }
  
        /// <summary>
        /// Reuses the Risk details handler, which ignores its sender and event arguments, so
        /// passing nulls is fine.
        /// </summary>
        private void lista_DoubleClick(object sender, EventArgs e)
        {
            btnRiskDetails_BtnClick(null, null);
        }

        /// <summary>
        /// The enabled state is recomputed from the current selection each time this runs, so
        /// clearing the selection disables the button again.
        /// </summary>
        private void list_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is false, so a count above zero means exactly one selected row.
            btnRiskDetails.Enabled = list.SelectedItems.Count > 0;
        }
        #endregion

        #region Controls

        /// <summary>
        /// Starts disabled at the end of FillReport and is switched only by
        /// list_SelectedIndexChanged.
        /// </summary>
        private AV.Buttons.TabSettings btnRiskDetails;
        private KryptonWrapLabel lbRisksCleaned;
        /// <summary>
        /// Each item's Tag holds the FileStatusDataSer that the row was built from.
        /// </summary>
        private BetterListView list;
        private ColumnHeader colCleanAction;
        private ColumnHeader colRiskName;
        private ColumnHeader colRiskCategory;
        private ColumnHeader colRiskTraces;
        private ColumnHeader colRiskLevel;
        private KryptonWrapLabel lbScanDetails;
        private KryptonWrapLabel lbScanCleanSummary;
        private AV.Buttons.TabSettings btnClose;
        private AV.Buttons.TabSettings btnHelp;
        /// <summary>
        /// Sits at (754, 1) in the top-right corner of the 800-pixel-wide borderless form, where a
        /// title-bar close button would normally be.
        /// </summary>
        private AV.Buttons.CloseMin btnCloseX;              
        private KryptonWrapLabel lbDurationStr;
        private KryptonWrapLabel lbRunTypeStr;
        private KryptonWrapLabel lbScanTypeStr;
        private KryptonWrapLabel lbDefVerStr;
        /// <summary>
        /// Shows TotalScanned once FillReport has run. The designer text is visible only before
        /// that.
        /// </summary>
        private KryptonWrapLabel lbFilesScannedStr;
        private KryptonWrapLabel lbTracesFilesStr;
        private KryptonWrapLabel lbTracesDetectedFiles;
        private KryptonWrapLabel lbFilesScanned;
        private KryptonWrapLabel lbDuration;
        private KryptonWrapLabel lbDefinitions;
        private KryptonWrapLabel lbRunType;
        private KryptonWrapLabel lbScanType;
        /// <summary>
        /// Its designer text "None" is replaced by CleanedCount in FillReport.
        /// </summary>
        private KryptonWrapLabel lbRisksCleanedStr;
        private KryptonWrapLabel lbReviewScanDetails; 
        #endregion

        #region Designer
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null, and Dispose checks for null
        /// before using it.
        /// </summary>
        private IContainer components;
        
        /// <summary>
        /// The base Form disposes the child controls. This override also disposes components when
        /// it is set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form at 800x550 pixels with DPI auto-scaling from a 96 DPI design. It also
        /// wires the event handlers, so btnClose and btnCloseX share the same close handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnRiskDetails = new AV.Buttons.TabSettings();
            this.lbRisksCleaned = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.list = new ComponentOwl.BetterListView.BetterListView();
            this.colCleanAction = new System.Windows.Forms.ColumnHeader();
            this.colRiskName = new System.Windows.Forms.ColumnHeader();
            this.colRiskCategory = new System.Windows.Forms.ColumnHeader();
            this.colRiskTraces = new System.Windows.Forms.ColumnHeader();
            this.colRiskLevel = new System.Windows.Forms.ColumnHeader();
            this.lbScanDetails = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbScanCleanSummary = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.btnClose = new AV.Buttons.TabSettings();
            this.btnHelp = new AV.Buttons.TabSettings();
            this.btnCloseX = new AV.Buttons.CloseMin();
            this.lbDurationStr = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbRunTypeStr = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbScanTypeStr = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbDefVerStr = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbFilesScannedStr = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbTracesFilesStr = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbTracesDetectedFiles = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbFilesScanned = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbDuration = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbDefinitions = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbRunType = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbScanType = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbRisksCleanedStr = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbReviewScanDetails = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            ((System.ComponentModel.ISupportInitialize)(this.list)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRiskDetails
            // 
            this.btnRiskDetails.ColorText = System.Drawing.Color.Black;
            this.btnRiskDetails.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnRiskDetails.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnRiskDetails.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnRiskDetails.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnRiskDetails.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnRiskDetails.Location = new System.Drawing.Point(12, 504);
            this.btnRiskDetails.Name = "btnRiskDetails";
            this.btnRiskDetails.Size = new System.Drawing.Size(100, 25);
            this.btnRiskDetails.TabIndex = 223;
            this.btnRiskDetails.BtnClick += new System.EventHandler(this.btnRiskDetails_BtnClick);
            // 
            // lbRisksCleaned
            // 
            this.lbRisksCleaned.AutoEllipsis = true;
            this.lbRisksCleaned.AutoSize = false;
            this.lbRisksCleaned.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbRisksCleaned.ForeColor = System.Drawing.Color.White;
            this.lbRisksCleaned.Location = new System.Drawing.Point(394, 236);
            this.lbRisksCleaned.Name = "lbRisksCleaned";
            this.lbRisksCleaned.Size = new System.Drawing.Size(160, 36);
            this.lbRisksCleaned.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbRisksCleaned.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbRisksCleaned.Text = "Risks cleaned:";
            this.lbRisksCleaned.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // list
            // 
            this.list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.list.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.list.DoubleClick += new System.EventHandler(this.lista_DoubleClick);
            this.list.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.list.Location = new System.Drawing.Point(12, 336);
            this.list.MultiSelect = false;
            this.list.Name = "list";
            this.list.SelectedIndexChanged += new System.EventHandler(this.list_SelectedIndexChanged);
            this.list.Size = new System.Drawing.Size(776, 162);
            this.list.TabIndex = 222;
            // 
            // colCleanAction
            // 
            this.colCleanAction.Text = Translation.Strings.popScanReport_InitializeComponent_Clean_action_taken;
            this.colCleanAction.Width = 119;
            // 
            // colRiskName
            // 
            this.colRiskName.Text = Translation.Strings.Risk_name;
            this.colRiskName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colRiskName.Width = 110;
            // 
            // colRiskCategory
            // 
            this.colRiskCategory.Text = Translation.Strings.Risk_category;
            this.colRiskCategory.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colRiskCategory.Width = 183;
            // 
            // colRiskTraces
            // 
            this.colRiskTraces.Text = Translation.Strings.Risk_traces;
            this.colRiskTraces.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colRiskTraces.Width = 116;
            // 
            // colRiskLevel
            // 
            this.colRiskLevel.Text = Translation.Strings.Risk_level;
            this.colRiskLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colRiskLevel.Width = 253;
            // 
            // lbScanDetails
            // 
            this.lbScanDetails.AutoEllipsis = true;
            this.lbScanDetails.AutoSize = false;
            this.lbScanDetails.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanDetails.ForeColor = System.Drawing.Color.White;
            this.lbScanDetails.Location = new System.Drawing.Point(0, 128);
            this.lbScanDetails.Name = "lbScanDetails";
            this.lbScanDetails.Size = new System.Drawing.Size(320, 18);
            this.lbScanDetails.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanDetails.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbScanDetails.Text = "Scan details";
            this.lbScanDetails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbScanCleanSummary
            // 
            this.lbScanCleanSummary.AutoEllipsis = true;
            this.lbScanCleanSummary.AutoSize = false;
            this.lbScanCleanSummary.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanCleanSummary.ForeColor = System.Drawing.Color.White;
            this.lbScanCleanSummary.Location = new System.Drawing.Point(320, 128);
            this.lbScanCleanSummary.Name = "lbScanCleanSummary";
            this.lbScanCleanSummary.Size = new System.Drawing.Size(320, 18);
            this.lbScanCleanSummary.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanCleanSummary.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbScanCleanSummary.Text = "Scan and clean summary";
            this.lbScanCleanSummary.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnClose
            // 
            this.btnClose.ColorText = System.Drawing.Color.Black;
            this.btnClose.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnClose.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnClose.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnClose.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnClose.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnClose.Location = new System.Drawing.Point(564, 504);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 25);
            this.btnClose.TabIndex = 274;
            this.btnClose.BtnClick += new System.EventHandler(this.btnCloseX_BtnClick);
            // 
            // btnHelp
            // 
            this.btnHelp.ColorText = System.Drawing.Color.Black;
            this.btnHelp.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnHelp.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnHelp.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnHelp.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnHelp.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnHelp.Location = new System.Drawing.Point(688, 504);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(100, 25);
            this.btnHelp.TabIndex = 275;
            this.btnHelp.BtnClick += new System.EventHandler(this.btnHelp_BtnClick);
            // 
            // btnCloseX
            // 
            this.btnCloseX.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCloseX.Location = new System.Drawing.Point(754, 1);
            this.btnCloseX.Name = "btnCloseX";
            this.btnCloseX.Size = new System.Drawing.Size(45, 20);
            this.btnCloseX.TabIndex = 302;
            this.btnCloseX.BtnClick += new System.EventHandler(this.btnCloseX_BtnClick);
            // 
            // lbDurationStr
            // 
            this.lbDurationStr.AutoEllipsis = true;
            this.lbDurationStr.AutoSize = false;
            this.lbDurationStr.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDurationStr.ForeColor = System.Drawing.Color.White;
            this.lbDurationStr.Location = new System.Drawing.Point(155, 277);
            this.lbDurationStr.Name = "lbDurationStr";
            this.lbDurationStr.Size = new System.Drawing.Size(140, 36);
            this.lbDurationStr.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDurationStr.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbDurationStr.Text = "Scan type:";
            this.lbDurationStr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbRunTypeStr
            // 
            this.lbRunTypeStr.AutoEllipsis = true;
            this.lbRunTypeStr.AutoSize = false;
            this.lbRunTypeStr.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbRunTypeStr.ForeColor = System.Drawing.Color.White;
            this.lbRunTypeStr.Location = new System.Drawing.Point(155, 200);
            this.lbRunTypeStr.Name = "lbRunTypeStr";
            this.lbRunTypeStr.Size = new System.Drawing.Size(140, 36);
            this.lbRunTypeStr.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbRunTypeStr.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbRunTypeStr.Text = "Scan type:";
            this.lbRunTypeStr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbScanTypeStr
            // 
            this.lbScanTypeStr.AutoEllipsis = true;
            this.lbScanTypeStr.AutoSize = false;
            this.lbScanTypeStr.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanTypeStr.ForeColor = System.Drawing.Color.White;
            this.lbScanTypeStr.Location = new System.Drawing.Point(155, 164);
            this.lbScanTypeStr.Name = "lbScanTypeStr";
            this.lbScanTypeStr.Size = new System.Drawing.Size(140, 36);
            this.lbScanTypeStr.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanTypeStr.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbScanTypeStr.Text = "Scan type:";
            this.lbScanTypeStr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbDefVerStr
            // 
            this.lbDefVerStr.AutoEllipsis = true;
            this.lbDefVerStr.AutoSize = false;
            this.lbDefVerStr.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDefVerStr.ForeColor = System.Drawing.Color.White;
            this.lbDefVerStr.Location = new System.Drawing.Point(155, 236);
            this.lbDefVerStr.Name = "lbDefVerStr";
            this.lbDefVerStr.Size = new System.Drawing.Size(140, 36);
            this.lbDefVerStr.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDefVerStr.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbDefVerStr.Text = "Scan type:";
            this.lbDefVerStr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbFilesScannedStr
            // 
            this.lbFilesScannedStr.AutoEllipsis = true;
            this.lbFilesScannedStr.AutoSize = false;
            this.lbFilesScannedStr.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbFilesScannedStr.ForeColor = System.Drawing.Color.White;
            this.lbFilesScannedStr.Location = new System.Drawing.Point(574, 173);
            this.lbFilesScannedStr.Name = "lbFilesScannedStr";
            this.lbFilesScannedStr.Size = new System.Drawing.Size(90, 18);
            this.lbFilesScannedStr.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbFilesScannedStr.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbFilesScannedStr.Text = "123456";
            this.lbFilesScannedStr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbTracesFilesStr
            // 
            this.lbTracesFilesStr.AutoEllipsis = true;
            this.lbTracesFilesStr.AutoSize = false;
            this.lbTracesFilesStr.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbTracesFilesStr.ForeColor = System.Drawing.Color.White;
            this.lbTracesFilesStr.Location = new System.Drawing.Point(574, 209);
            this.lbTracesFilesStr.Name = "lbTracesFilesStr";
            this.lbTracesFilesStr.Size = new System.Drawing.Size(94, 18);
            this.lbTracesFilesStr.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbTracesFilesStr.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbTracesFilesStr.Text = "123456";
            this.lbTracesFilesStr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbTracesDetectedFiles
            // 
            this.lbTracesDetectedFiles.AutoEllipsis = true;
            this.lbTracesDetectedFiles.AutoSize = false;
            this.lbTracesDetectedFiles.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbTracesDetectedFiles.ForeColor = System.Drawing.Color.White;
            this.lbTracesDetectedFiles.Location = new System.Drawing.Point(394, 200);
            this.lbTracesDetectedFiles.Name = "lbTracesDetectedFiles";
            this.lbTracesDetectedFiles.Size = new System.Drawing.Size(160, 36);
            this.lbTracesDetectedFiles.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbTracesDetectedFiles.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbTracesDetectedFiles.Text = "Traces detected:";
            this.lbTracesDetectedFiles.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbFilesScanned
            // 
            this.lbFilesScanned.AutoEllipsis = true;
            this.lbFilesScanned.AutoSize = false;
            this.lbFilesScanned.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbFilesScanned.ForeColor = System.Drawing.Color.White;
            this.lbFilesScanned.Location = new System.Drawing.Point(394, 164);
            this.lbFilesScanned.Name = "lbFilesScanned";
            this.lbFilesScanned.Size = new System.Drawing.Size(180, 36);
            this.lbFilesScanned.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbFilesScanned.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbFilesScanned.Text = "Files scanned:";
            this.lbFilesScanned.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbDuration
            // 
            this.lbDuration.AutoEllipsis = true;
            this.lbDuration.AutoSize = false;
            this.lbDuration.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDuration.ForeColor = System.Drawing.Color.White;
            this.lbDuration.Location = new System.Drawing.Point(12, 277);
            this.lbDuration.Name = "lbDuration";
            this.lbDuration.Size = new System.Drawing.Size(140, 36);
            this.lbDuration.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDuration.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbDuration.Text = "Duration:";
            this.lbDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbDefinitions
            // 
            this.lbDefinitions.AutoEllipsis = true;
            this.lbDefinitions.AutoSize = false;
            this.lbDefinitions.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDefinitions.ForeColor = System.Drawing.Color.White;
            this.lbDefinitions.Location = new System.Drawing.Point(12, 236);
            this.lbDefinitions.Name = "lbDefinitions";
            this.lbDefinitions.Size = new System.Drawing.Size(140, 36);
            this.lbDefinitions.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDefinitions.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbDefinitions.Text = "Definitions version:";
            this.lbDefinitions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbRunType
            // 
            this.lbRunType.AutoEllipsis = true;
            this.lbRunType.AutoSize = false;
            this.lbRunType.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbRunType.ForeColor = System.Drawing.Color.White;
            this.lbRunType.Location = new System.Drawing.Point(12, 200);
            this.lbRunType.Name = "lbRunType";
            this.lbRunType.Size = new System.Drawing.Size(140, 36);
            this.lbRunType.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbRunType.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbRunType.Text = "Run type:";
            this.lbRunType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbScanType
            // 
            this.lbScanType.AutoEllipsis = true;
            this.lbScanType.AutoSize = false;
            this.lbScanType.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanType.ForeColor = System.Drawing.Color.White;
            this.lbScanType.Location = new System.Drawing.Point(12, 164);
            this.lbScanType.Name = "lbScanType";
            this.lbScanType.Size = new System.Drawing.Size(140, 36);
            this.lbScanType.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanType.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbScanType.Text = "Scan type:";
            this.lbScanType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbRisksCleanedStr
            // 
            this.lbRisksCleanedStr.AutoEllipsis = true;
            this.lbRisksCleanedStr.AutoSize = false;
            this.lbRisksCleanedStr.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbRisksCleanedStr.ForeColor = System.Drawing.Color.White;
            this.lbRisksCleanedStr.Location = new System.Drawing.Point(574, 245);
            this.lbRisksCleanedStr.Name = "lbRisksCleanedStr";
            this.lbRisksCleanedStr.Size = new System.Drawing.Size(140, 18);
            this.lbRisksCleanedStr.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbRisksCleanedStr.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbRisksCleanedStr.Text = "None";
            this.lbRisksCleanedStr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbReviewScanDetails
            // 
            this.lbReviewScanDetails.AutoEllipsis = true;
            this.lbReviewScanDetails.AutoSize = false;
            this.lbReviewScanDetails.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbReviewScanDetails.ForeColor = System.Drawing.Color.White;
            this.lbReviewScanDetails.Location = new System.Drawing.Point(12, 71);
            this.lbReviewScanDetails.Name = "lbReviewScanDetails";
            this.lbReviewScanDetails.Size = new System.Drawing.Size(776, 54);
            this.lbReviewScanDetails.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbReviewScanDetails.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbReviewScanDetails.Text = "Review scan details including summary and specific information on risks detected " +
    "and cleaned. Select a particular risk and click Risk details for more informatio" +
    "n.";
            this.lbReviewScanDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // popScanReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = global::AV.Properties.Resources.popScanReport;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(800, 550);
            this.Controls.Add(this.lbReviewScanDetails);
            this.Controls.Add(this.lbRisksCleanedStr);
            this.Controls.Add(this.lbDurationStr);
            this.Controls.Add(this.lbRunTypeStr);
            this.Controls.Add(this.lbScanTypeStr);
            this.Controls.Add(this.lbDefVerStr);
            this.Controls.Add(this.lbFilesScannedStr);
            this.Controls.Add(this.lbTracesFilesStr);
            this.Controls.Add(this.lbTracesDetectedFiles);
            this.Controls.Add(this.lbFilesScanned);
            this.Controls.Add(this.lbDuration);
            this.Controls.Add(this.lbDefinitions);
            this.Controls.Add(this.lbRunType);
            this.Controls.Add(this.lbScanType);
            this.Controls.Add(this.btnCloseX);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lbScanCleanSummary);
            this.Controls.Add(this.lbScanDetails);
            this.Controls.Add(this.btnRiskDetails);
            this.Controls.Add(this.lbRisksCleaned);
            this.Controls.Add(this.list);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "popScanReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "popScanReport";
            ((System.ComponentModel.ISupportInitialize)(this.list)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
