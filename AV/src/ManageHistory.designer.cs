namespace AV
{
    partial class ManageHistory
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbManageTitle = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbManageLongText = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbHistory = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbHistorySub = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbHistoryFilesOlder = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbChange = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbPhone = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbHelp = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.btnBack = new AV.Buttons.TabSettings();
            this.btnDetails = new AV.Buttons.TabSettings();
            this.btnDelete = new AV.Buttons.TabSettings();
            this.btnSelectAll = new AV.Buttons.TabSettings();
            this.list = new ComponentOwl.BetterListView.BetterListView();
            this.btnMin = new AV.Buttons.CloseMin();
            this.btnCloseX = new AV.Buttons.CloseMin();
            this.bgScanHistory = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.list)).BeginInit();
            this.SuspendLayout();
            // 
            // lbManageTitle
            // 
            this.lbManageTitle.AutoEllipsis = true;
            this.lbManageTitle.AutoSize = false;
            this.lbManageTitle.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbManageTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.lbManageTitle.Location = new System.Drawing.Point(125, 80);
            this.lbManageTitle.Name = "lbManageTitle";
            this.lbManageTitle.Size = new System.Drawing.Size(600, 24);
            this.lbManageTitle.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbManageTitle.StateCommon.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.lbManageTitle.Text = "MANAGE Antivirus";
            this.lbManageTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbManageLongText
            // 
            this.lbManageLongText.AutoEllipsis = true;
            this.lbManageLongText.AutoSize = false;
            this.lbManageLongText.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbManageLongText.ForeColor = System.Drawing.Color.White;
            this.lbManageLongText.Location = new System.Drawing.Point(0, 114);
            this.lbManageLongText.Name = "lbManageLongText";
            this.lbManageLongText.Size = new System.Drawing.Size(850, 36);
            this.lbManageLongText.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbManageLongText.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbManageLongText.Text = "Manage your history, quarantine, blocked risks, allowed risks and schedule scans " +
                "of your computerof your computer";
            this.lbManageLongText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbHistory
            // 
            this.lbHistory.AutoEllipsis = true;
            this.lbHistory.AutoSize = false;
            this.lbHistory.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHistory.ForeColor = System.Drawing.Color.White;
            this.lbHistory.Location = new System.Drawing.Point(225, 204);
            this.lbHistory.Name = "lbHistory";
            this.lbHistory.Size = new System.Drawing.Size(400, 23);
            this.lbHistory.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHistory.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbHistory.Text = "History";
            this.lbHistory.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbHistorySub
            // 
            this.lbHistorySub.AutoEllipsis = true;
            this.lbHistorySub.AutoSize = false;
            this.lbHistorySub.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHistorySub.ForeColor = System.Drawing.Color.White;
            this.lbHistorySub.Location = new System.Drawing.Point(125, 235);
            this.lbHistorySub.Name = "lbHistorySub";
            this.lbHistorySub.Size = new System.Drawing.Size(600, 40);
            this.lbHistorySub.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHistorySub.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbHistorySub.Text = "View history report summaries or view complete history report";
            this.lbHistorySub.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbHistoryFilesOlder
            // 
            this.lbHistoryFilesOlder.AutoEllipsis = true;
            this.lbHistoryFilesOlder.AutoSize = false;
            this.lbHistoryFilesOlder.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHistoryFilesOlder.ForeColor = System.Drawing.Color.White;
            this.lbHistoryFilesOlder.Location = new System.Drawing.Point(35, 287);
            this.lbHistoryFilesOlder.Name = "lbHistoryFilesOlder";
            this.lbHistoryFilesOlder.Size = new System.Drawing.Size(500, 18);
            this.lbHistoryFilesOlder.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHistoryFilesOlder.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbHistoryFilesOlder.Text = "History files older than 15 days will be deleted";
            this.lbHistoryFilesOlder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbChange
            // 
            this.lbChange.AutoEllipsis = true;
            this.lbChange.AutoSize = false;
            this.lbChange.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbChange.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbChange.ForeColor = System.Drawing.Color.White;
            this.lbChange.Location = new System.Drawing.Point(655, 287);
            this.lbChange.Name = "lbChange";
            this.lbChange.Size = new System.Drawing.Size(160, 18);
            this.lbChange.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbChange.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbChange.Text = "Change";
            this.lbChange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbChange.Click += new System.EventHandler(this.lbChange_Click);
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
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::AV.Properties.Resources.Manage_History_active;
            this.pictureBox1.Location = new System.Drawing.Point(405, 160);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 316;
            this.pictureBox1.TabStop = false;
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
            // btnBack
            // 
            this.btnBack.ColorText = System.Drawing.Color.White;
            this.btnBack.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnBack.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnBack.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnBack.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnBack.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnBack.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnBack.Location = new System.Drawing.Point(715, 466);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(100, 25);
            this.btnBack.TabIndex = 218;
            this.btnBack.BtnClick += new System.EventHandler(this.btnBack_BtnClick);
            // 
            // btnDetails
            // 
            this.btnDetails.ColorText = System.Drawing.Color.White;
            this.btnDetails.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnDetails.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDetails.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnDetails.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnDetails.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnDetails.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnDetails.Location = new System.Drawing.Point(316, 466);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new System.Drawing.Size(100, 25);
            this.btnDetails.TabIndex = 217;
            this.btnDetails.BtnClick += new System.EventHandler(this.btnDetails_BtnClick);
            // 
            // btnDelete
            // 
            this.btnDelete.ColorText = System.Drawing.Color.White;
            this.btnDelete.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnDelete.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDelete.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnDelete.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnDelete.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnDelete.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnDelete.Location = new System.Drawing.Point(175, 466);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(100, 25);
            this.btnDelete.TabIndex = 216;
            this.btnDelete.BtnClick += new System.EventHandler(this.btnDelete_BtnClick);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.ColorText = System.Drawing.Color.White;
            this.btnSelectAll.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnSelectAll.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectAll.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnSelectAll.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnSelectAll.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnSelectAll.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnSelectAll.Location = new System.Drawing.Point(35, 466);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(100, 25);
            this.btnSelectAll.TabIndex = 215;
            this.btnSelectAll.BtnClick += new System.EventHandler(this.btnSelectAll_BtnClick);
            // 
            // list
            // 
            this.list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.list.CheckBoxes = ComponentOwl.BetterListView.BetterListViewCheckBoxes.TwoState;
            this.list.HeaderStyle = ComponentOwl.BetterListView.BetterListViewHeaderStyle.Sortable;
            this.list.Location = new System.Drawing.Point(35, 308);
            this.list.MultiSelect = false;
            this.list.Name = "list";
            this.list.Size = new System.Drawing.Size(780, 150);
            this.list.SortedColumnsRowsHighlight = ComponentOwl.BetterListView.BetterListViewSortedColumnsRowsHighlight.ShowAlways;
            this.list.TabIndex = 1;
            this.list.ItemChecked += new ComponentOwl.BetterListView.BetterListViewItemCheckedEventHandler(this.list_ItemChecked);
            this.list.SelectedItemsChanged += new ComponentOwl.BetterListView.BetterListViewSelectedItemsChangedEventHandler(this.listScan_SelectedItemsChanged);
            this.list.DoubleClick += new System.EventHandler(this.list_DoubleClick);
            this.list.Click += new System.EventHandler(this.list_Click);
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
            // bgScanHistory
            // 
            this.bgScanHistory.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgScanHistory_DoWork);
            this.bgScanHistory.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgScanHistory_RunWorkerCompleted);
            // 
            // ManageHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = global::AV.Properties.Resources.Overview;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.lbHelp);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbPhone);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnDetails);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.lbChange);
            this.Controls.Add(this.lbHistoryFilesOlder);
            this.Controls.Add(this.lbHistorySub);
            this.Controls.Add(this.list);
            this.Controls.Add(this.lbHistory);
            this.Controls.Add(this.lbManageLongText);
            this.Controls.Add(this.lbManageTitle);
            this.Controls.Add(this.btnMin);
            this.Controls.Add(this.btnCloseX);
            this.DoubleBuffered = true;
            this.Name = "ManageHistory";
            this.Size = new System.Drawing.Size(850, 550);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ManageHistory_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.list)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AV.Buttons.CloseMin btnCloseX;
        private AV.Buttons.CloseMin btnMin;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbManageTitle;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbManageLongText;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbHistory;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbHistorySub;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbHistoryFilesOlder;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbChange;
        private AV.Buttons.TabSettings btnSelectAll;
        private AV.Buttons.TabSettings btnDelete;
        private AV.Buttons.TabSettings btnDetails;
        private AV.Buttons.TabSettings btnBack;
        private ComponentOwl.BetterListView.BetterListView list;
        public ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbPhone;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.ComponentModel.BackgroundWorker bgScanHistory;
        public ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbHelp;
    }
}
