namespace AV
{
    partial class ToolsHistory
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lbSystemToolsLongText = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbSystemTools = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbHistoryCleaner = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbClearSearch = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.listHistory = new ComponentOwl.BetterListView.BetterListView();
            this.colName = new ComponentOwl.BetterListView.BetterListViewColumnHeader();
            this.colDescription = new ComponentOwl.BetterListView.BetterListViewColumnHeader();
            this.kryptonWrapLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbPhone = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.bgClean = new System.ComponentModel.BackgroundWorker();
            this.pbOperation = new System.Windows.Forms.PictureBox();
            this.lbOperation = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.btnBack = new AV.Buttons.TabSettings();
            this.btnClearHistory = new AV.Buttons.TabSettings();
            this.btnUnselectAll = new AV.Buttons.TabSettings();
            this.btnSelectAll = new AV.Buttons.TabSettings();
            this.btnMin = new AV.Buttons.CloseMin();
            this.btnCloseX = new AV.Buttons.CloseMin();
            this.lbHelp = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            ((System.ComponentModel.ISupportInitialize)(this.listHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOperation)).BeginInit();
            this.SuspendLayout();
            // 
            // lbSystemToolsLongText
            // 
            this.lbSystemToolsLongText.AutoEllipsis = true;
            this.lbSystemToolsLongText.AutoSize = false;
            this.lbSystemToolsLongText.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSystemToolsLongText.ForeColor = System.Drawing.Color.White;
            this.lbSystemToolsLongText.Location = new System.Drawing.Point(0, 114);
            this.lbSystemToolsLongText.Name = "lbSystemToolsLongText";
            this.lbSystemToolsLongText.Size = new System.Drawing.Size(850, 36);
            this.lbSystemToolsLongText.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSystemToolsLongText.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbSystemToolsLongText.Text = "System Tools provide you abillity to view and rearrange computer settings ";
            this.lbSystemToolsLongText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbSystemTools
            // 
            this.lbSystemTools.AutoEllipsis = true;
            this.lbSystemTools.AutoSize = false;
            this.lbSystemTools.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSystemTools.ForeColor = System.Drawing.Color.FromArgb(255, 84, 84);
            this.lbSystemTools.Location = new System.Drawing.Point(125, 80);
            this.lbSystemTools.Name = "lbSystemTools";
            this.lbSystemTools.Size = new System.Drawing.Size(600, 24);
            this.lbSystemTools.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSystemTools.StateCommon.TextColor = System.Drawing.Color.FromArgb(255, 84, 84);
            this.lbSystemTools.Text = "SYSTEM TOOLS";
            this.lbSystemTools.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbHistoryCleaner
            // 
            this.lbHistoryCleaner.AutoEllipsis = true;
            this.lbHistoryCleaner.AutoSize = false;
            this.lbHistoryCleaner.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHistoryCleaner.ForeColor = System.Drawing.Color.White;
            this.lbHistoryCleaner.Location = new System.Drawing.Point(225, 206);
            this.lbHistoryCleaner.Name = "lbHistoryCleaner";
            this.lbHistoryCleaner.Size = new System.Drawing.Size(400, 23);
            this.lbHistoryCleaner.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHistoryCleaner.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbHistoryCleaner.Text = "History Cleaner";
            this.lbHistoryCleaner.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbClearSearch
            // 
            this.lbClearSearch.AutoEllipsis = true;
            this.lbClearSearch.AutoSize = false;
            this.lbClearSearch.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbClearSearch.ForeColor = System.Drawing.Color.White;
            this.lbClearSearch.Location = new System.Drawing.Point(0, 234);
            this.lbClearSearch.Name = "lbClearSearch";
            this.lbClearSearch.Size = new System.Drawing.Size(850, 60);
            this.lbClearSearch.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbClearSearch.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbClearSearch.Text = "Clear search and browse histories and temporary files stored by different programs on your computer";
            this.lbClearSearch.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // listHistory
            // 
            this.listHistory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listHistory.CheckBoxes = ComponentOwl.BetterListView.BetterListViewCheckBoxes.TwoState;
            this.listHistory.Columns.Add(this.colName);
            this.listHistory.Columns.Add(this.colDescription);
            this.listHistory.FontColumns = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.listHistory.FontGroups = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.listHistory.Location = new System.Drawing.Point(35, 331);
            this.listHistory.Name = "listHistory";
            this.listHistory.Size = new System.Drawing.Size(780, 130);
            this.listHistory.TabIndex = 276;
            this.listHistory.VScrollBarDisplayMode = ComponentOwl.BetterListView.BetterListViewScrollBarDisplayMode.Hide;
            this.listHistory.CheckedItemsChanged += new ComponentOwl.BetterListView.BetterListViewCheckedItemsChangedEventHandler(this.listHistory_CheckedItemsChanged);
            // 
            // colName
            // 
            this.colName.Name = "colName";
            this.colName.Text = AV.Translation.Strings.ToolsHistory_InitializeComponent_Name;
            this.colName.Width = 250;
            // 
            // colDescription
            // 
            this.colDescription.Name = "colDescription";
            this.colDescription.Text = AV.Translation.Strings.ToolsHistory_InitializeComponent_Description;
            this.colDescription.Width = 456;
            // 
            // kryptonWrapLabel1
            // 
            this.kryptonWrapLabel1.AutoEllipsis = true;
            this.kryptonWrapLabel1.AutoSize = false;
            this.kryptonWrapLabel1.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.kryptonWrapLabel1.ForeColor = System.Drawing.Color.White;
            this.kryptonWrapLabel1.Location = new System.Drawing.Point(35, 310);
            this.kryptonWrapLabel1.Name = "kryptonWrapLabel1";
            this.kryptonWrapLabel1.Size = new System.Drawing.Size(500, 20);
            this.kryptonWrapLabel1.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.kryptonWrapLabel1.StateCommon.TextColor = System.Drawing.Color.White;
            this.kryptonWrapLabel1.Text = "History items that can be cleaned";
            this.kryptonWrapLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            // bgClean
            // 
            this.bgClean.WorkerSupportsCancellation = true;
            this.bgClean.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgClean_DoWork);
            this.bgClean.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgClean_RunWorkerCompleted);
            // 
            // pbOperation
            // 
            this.pbOperation.BackColor = System.Drawing.Color.Transparent;
            this.pbOperation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbOperation.Image = AV.Properties.Resources.Tools_History_Cleaner_active;
            this.pbOperation.Location = new System.Drawing.Point(405, 160);
            this.pbOperation.Name = "pbOperation";
            this.pbOperation.Size = new System.Drawing.Size(40, 40);
            this.pbOperation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbOperation.TabIndex = 293;
            this.pbOperation.TabStop = false;
            // 
            // lbOperation
            // 
            this.lbOperation.AutoEllipsis = true;
            this.lbOperation.AutoSize = false;
            this.lbOperation.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbOperation.ForeColor = System.Drawing.Color.White;
            this.lbOperation.Location = new System.Drawing.Point(0, 270);
            this.lbOperation.Name = "lbOperation";
            this.lbOperation.Size = new System.Drawing.Size(850, 20);
            this.lbOperation.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbOperation.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbOperation.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnBack
            // 
            this.btnBack.ColorText = System.Drawing.Color.White;
            this.btnBack.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnBack.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnBack.ImageDisabled = AV.Properties.Resources.TabSettings_Disabled;
            this.btnBack.ImageNormal = AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnBack.ImagePressed = AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnBack.ImageTracking = AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnBack.Location = new System.Drawing.Point(715, 470);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(100, 25);
            this.btnBack.TabIndex = 285;
            this.btnBack.BtnClick += new System.EventHandler(this.btnBack_BtnClick);
            // 
            // btnClearHistory
            // 
            this.btnClearHistory.ColorText = System.Drawing.Color.White;
            this.btnClearHistory.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnClearHistory.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnClearHistory.ImageDisabled = AV.Properties.Resources.TabSettings_Disabled;
            this.btnClearHistory.ImageNormal = AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnClearHistory.ImagePressed = AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnClearHistory.ImageTracking = AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnClearHistory.Location = new System.Drawing.Point(315, 470);
            this.btnClearHistory.Name = "btnClearHistory";
            this.btnClearHistory.Size = new System.Drawing.Size(100, 25);
            this.btnClearHistory.TabIndex = 284;
            this.btnClearHistory.BtnClick += new System.EventHandler(this.btnClearHistory_BtnClick);
            // 
            // btnUnselectAll
            // 
            this.btnUnselectAll.ColorText = System.Drawing.Color.White;
            this.btnUnselectAll.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnUnselectAll.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnUnselectAll.ImageDisabled = AV.Properties.Resources.TabSettings_Disabled;
            this.btnUnselectAll.ImageNormal = AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnUnselectAll.ImagePressed = AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnUnselectAll.ImageTracking = AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnUnselectAll.Location = new System.Drawing.Point(175, 470);
            this.btnUnselectAll.Name = "btnUnselectAll";
            this.btnUnselectAll.Size = new System.Drawing.Size(100, 25);
            this.btnUnselectAll.TabIndex = 283;
            this.btnUnselectAll.BtnClick += new System.EventHandler(this.btnUnselectAll_BtnClick);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.ColorText = System.Drawing.Color.White;
            this.btnSelectAll.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnSelectAll.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectAll.ImageDisabled = AV.Properties.Resources.TabSettings_Disabled;
            this.btnSelectAll.ImageNormal = AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnSelectAll.ImagePressed = AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnSelectAll.ImageTracking = AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnSelectAll.Location = new System.Drawing.Point(35, 470);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(100, 25);
            this.btnSelectAll.TabIndex = 282;
            this.btnSelectAll.BtnClick += new System.EventHandler(this.btnSelectAll_BtnClick);
            // 
            // btnMin
            // 
            this.btnMin.BackColor = System.Drawing.Color.Transparent;
            this.btnMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMin.Location = new System.Drawing.Point(775, 0);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(30, 20);
            this.btnMin.TabIndex = 9;
            this.btnMin.BtnClick += new System.EventHandler(this.btnMin_BtnClick);
            // 
            // btnCloseX
            // 
            this.btnCloseX.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCloseX.Location = new System.Drawing.Point(805, 0);
            this.btnCloseX.Name = "btnCloseX";
            this.btnCloseX.Size = new System.Drawing.Size(45, 20);
            this.btnCloseX.TabIndex = 8;
            this.btnCloseX.BtnClick += new System.EventHandler(this.btnCloseX_BtnClick);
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
            // ToolsHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = AV.Properties.Resources.Overview;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.lbHelp);
            this.Controls.Add(this.lbPhone);
            this.Controls.Add(this.lbOperation);
            this.Controls.Add(this.pbOperation);
            this.Controls.Add(this.kryptonWrapLabel1);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnClearHistory);
            this.Controls.Add(this.btnUnselectAll);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnMin);
            this.Controls.Add(this.btnCloseX);
            this.Controls.Add(this.listHistory);
            this.Controls.Add(this.lbClearSearch);
            this.Controls.Add(this.lbHistoryCleaner);
            this.Controls.Add(this.lbSystemToolsLongText);
            this.Controls.Add(this.lbSystemTools);
            this.DoubleBuffered = true;
            this.Name = "ToolsHistory";
            this.Size = new System.Drawing.Size(850, 550);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolsHistory_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.listHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOperation)).EndInit();
            this.ResumeLayout(false);
        }

        private AV.Buttons.CloseMin btnCloseX;
        private AV.Buttons.CloseMin btnMin;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbSystemToolsLongText;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbSystemTools;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbHistoryCleaner;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbClearSearch;
        private ComponentOwl.BetterListView.BetterListView listHistory;
        private ComponentOwl.BetterListView.BetterListViewColumnHeader colName;
        private ComponentOwl.BetterListView.BetterListViewColumnHeader colDescription;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel kryptonWrapLabel1;
        private AV.Buttons.TabSettings btnSelectAll;
        private AV.Buttons.TabSettings btnUnselectAll;
        private AV.Buttons.TabSettings btnClearHistory;
        private AV.Buttons.TabSettings btnBack;
        public ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbPhone;
        private System.ComponentModel.BackgroundWorker bgClean;
        private System.Windows.Forms.PictureBox pbOperation;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbOperation;
        public ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbHelp;
    }
}
