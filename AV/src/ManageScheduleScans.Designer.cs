using System;
using System.Windows.Forms;

namespace AV
{
    public partial class ManageScheduleScans : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Buttons.CloseMin btnCloseX;
        private Buttons.CloseMin btnMin;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbManageTitle;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbManageLongText;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbSchedule;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbScheduleSub;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbScheduledScans;
        private ComponentOwl.BetterListView.BetterListView lista;
        private ColumnHeader colScanType;
        private ColumnHeader colStatus;
        private ColumnHeader colScanTime;
        private ColumnHeader colDays;
        private Buttons.TabSettings bnSelectAll;
        private Buttons.TabSettings bnBack;
        private Buttons.TabSettings bnEnableDisable;
        private Buttons.TabSettings bnEdit;
        private Buttons.TabSettings bnAddNew;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbScanOptions;
        public ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbPhone;
        private PictureBox pictureBox1;
        public ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbHelp;
        private Buttons.TabSettings bnDelete;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbManageTitle = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbManageLongText = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbSchedule = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbScheduleSub = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbScheduledScans = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lista = new ComponentOwl.BetterListView.BetterListView();
            this.colScanType = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colScanTime = new System.Windows.Forms.ColumnHeader();
            this.colDays = new System.Windows.Forms.ColumnHeader();
            this.lbScanOptions = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.bnAddNew = new Buttons.TabSettings();
            this.bnEdit = new Buttons.TabSettings();
            this.bnDelete = new Buttons.TabSettings();
            this.bnEnableDisable = new Buttons.TabSettings();
            this.bnBack = new Buttons.TabSettings();
            this.bnSelectAll = new Buttons.TabSettings();
            this.btnMin = new Buttons.CloseMin();
            this.btnCloseX = new Buttons.CloseMin();
            this.lbPhone = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbHelp = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            ((System.ComponentModel.ISupportInitialize)(this.lista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lbManageTitle
            // 
            this.lbManageTitle.AutoEllipsis = true;
            this.lbManageTitle.AutoSize = false;
            this.lbManageTitle.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.lbManageTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.lbManageTitle.Location = new System.Drawing.Point(125, 80);
            this.lbManageTitle.Name = "lbManageTitle";
            this.lbManageTitle.Size = new System.Drawing.Size(600, 24);
            this.lbManageTitle.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.lbManageTitle.StateCommon.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.lbManageTitle.Text = "MANAGE Antivirus";
            this.lbManageTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbManageLongText
            // 
            this.lbManageLongText.AutoEllipsis = true;
            this.lbManageLongText.AutoSize = false;
            this.lbManageLongText.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.lbManageLongText.ForeColor = System.Drawing.Color.White;
            this.lbManageLongText.Location = new System.Drawing.Point(0, 114);
            this.lbManageLongText.Name = "lbManageLongText";
            this.lbManageLongText.Size = new System.Drawing.Size(850, 36);
            this.lbManageLongText.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.lbManageLongText.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbManageLongText.Text = "Manage your history, quarantine, blocked risks, allowed risks and schedule scans " +
    "of your computerof your computer";
            this.lbManageLongText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbSchedule
            // 
            this.lbSchedule.AutoEllipsis = true;
            this.lbSchedule.AutoSize = false;
            this.lbSchedule.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.lbSchedule.ForeColor = System.Drawing.Color.White;
            this.lbSchedule.Location = new System.Drawing.Point(225, 204);
            this.lbSchedule.Name = "lbSchedule";
            this.lbSchedule.Size = new System.Drawing.Size(400, 23);
            this.lbSchedule.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.lbSchedule.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbSchedule.Text = "Schedule scans";
            this.lbSchedule.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbScheduleSub
            // 
            this.lbScheduleSub.AutoEllipsis = true;
            this.lbScheduleSub.AutoSize = false;
            this.lbScheduleSub.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.lbScheduleSub.ForeColor = System.Drawing.Color.White;
            this.lbScheduleSub.Location = new System.Drawing.Point(175, 235);
            this.lbScheduleSub.Name = "lbScheduleSub";
            this.lbScheduleSub.Size = new System.Drawing.Size(500, 40);
            this.lbScheduleSub.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.lbScheduleSub.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbScheduleSub.Text = "Configure and schedule automated scans";
            this.lbScheduleSub.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbScheduledScans
            // 
            this.lbScheduledScans.AutoEllipsis = true;
            this.lbScheduledScans.AutoSize = false;
            this.lbScheduledScans.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.lbScheduledScans.ForeColor = System.Drawing.Color.White;
            this.lbScheduledScans.Location = new System.Drawing.Point(35, 308);
            this.lbScheduledScans.Name = "lbScheduledScans";
            this.lbScheduledScans.Size = new System.Drawing.Size(220, 20);
            this.lbScheduledScans.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.lbScheduledScans.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbScheduledScans.Text = "Scheduled scans";
            this.lbScheduledScans.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lista
            // 
            this.lista.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lista.CheckBoxes = ComponentOwl.BetterListView.BetterListViewCheckBoxes.TwoState;
            this.lista.Font = new System.Drawing.Font("Trebuchet MS", 8.75F);
            this.lista.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lista.Location = new System.Drawing.Point(35, 331);
            this.lista.Name = "lista";
            this.lista.Size = new System.Drawing.Size(780, 130);
            this.lista.TabIndex = 148;
            this.lista.ItemChecked += new ComponentOwl.BetterListView.BetterListViewItemCheckedEventHandler(this.lista_ItemChecked);
            this.lista.SelectedIndexChanged += new EventHandler(this.lista_SelectedIndexChanged);
            this.lista.DoubleClick += new EventHandler(this.lista_DoubleClick);
            // 
            // colScanType
            // 
            this.colScanType.Text = Translation.Strings.Scan_type;
            this.colScanType.Width = 160;
            // 
            // colStatus
            // 
            this.colStatus.Text = Translation.Strings.Status;
            this.colStatus.Width = 130;
            // 
            // colScanTime
            // 
            this.colScanTime.Text = Translation.Strings.Scan_time;
            this.colScanTime.Width = 130;
            // 
            // colDays
            // 
            this.colDays.Text = Translation.Strings.Days;
            this.colDays.Width = 100;
            // 
            // lbScanOptions
            // 
            this.lbScanOptions.AutoEllipsis = true;
            this.lbScanOptions.AutoSize = false;
            this.lbScanOptions.Cursor = Cursors.Hand;
            this.lbScanOptions.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 238);
            this.lbScanOptions.ForeColor = System.Drawing.Color.White;
            this.lbScanOptions.Location = new System.Drawing.Point(665, 309);
            this.lbScanOptions.Name = "lbScanOptions";
            this.lbScanOptions.Size = new System.Drawing.Size(150, 18);
            this.lbScanOptions.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 238);
            this.lbScanOptions.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbScanOptions.Text = "Scan options";
            this.lbScanOptions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbScanOptions.Click += new System.EventHandler(this.lbScanOptions_Click);
            // 
            // bnAddNew
            // 
            this.bnAddNew.ColorText = System.Drawing.Color.White;
            this.bnAddNew.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.bnAddNew.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            this.bnAddNew.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            this.bnAddNew.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            this.bnAddNew.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            this.bnAddNew.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            this.bnAddNew.Location = new System.Drawing.Point(549, 470);
            this.bnAddNew.Name = "bnAddNew";
            this.bnAddNew.Size = new System.Drawing.Size(150, 25);
            this.bnAddNew.TabIndex = 231;
            this.bnAddNew.BtnClick += new EventHandler(this.btnAddNew_BtnClick);
            // 
            // bnEdit
            // 
            this.bnEdit.ColorText = System.Drawing.Color.White;
            this.bnEdit.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.bnEdit.Enabled = false;
            this.bnEdit.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            this.bnEdit.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            this.bnEdit.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            this.bnEdit.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            this.bnEdit.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            this.bnEdit.Location = new System.Drawing.Point(433, 470);
            this.bnEdit.Name = "bnEdit";
            this.bnEdit.Size = new System.Drawing.Size(100, 25);
            this.bnEdit.TabIndex = 230;
            this.bnEdit.BtnClick += new EventHandler(this.btnEdit_BtnClick);
            // 
            // bnDelete
            // 
            this.bnDelete.ColorText = System.Drawing.Color.White;
            this.bnDelete.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.bnDelete.Enabled = false;
            this.bnDelete.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            this.bnDelete.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            this.bnDelete.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            this.bnDelete.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            this.bnDelete.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            this.bnDelete.Location = new System.Drawing.Point(317, 470);
            this.bnDelete.Name = "bnDelete";
            this.bnDelete.Size = new System.Drawing.Size(100, 25);
            this.bnDelete.TabIndex = 229;
            this.bnDelete.BtnClick += new EventHandler(this.btnDelete_BtnClick);
            // 
            // bnEnableDisable
            // 
            this.bnEnableDisable.ColorText = System.Drawing.Color.White;
            this.bnEnableDisable.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.bnEnableDisable.Enabled = false;
            this.bnEnableDisable.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            this.bnEnableDisable.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            this.bnEnableDisable.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            this.bnEnableDisable.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            this.bnEnableDisable.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            this.bnEnableDisable.Location = new System.Drawing.Point(151, 470);
            this.bnEnableDisable.Name = "bnEnableDisable";
            this.bnEnableDisable.Size = new System.Drawing.Size(150, 25);
            this.bnEnableDisable.TabIndex = 228;
            this.bnEnableDisable.BtnClick += new EventHandler(this.btnEnableDisable_BtnClick);
            // 
            // bnBack
            // 
            this.bnBack.ColorText = System.Drawing.Color.White;
            this.bnBack.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.bnBack.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            this.bnBack.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            this.bnBack.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            this.bnBack.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            this.bnBack.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            this.bnBack.Location = new System.Drawing.Point(715, 470);
            this.bnBack.Name = "bnBack";
            this.bnBack.Size = new System.Drawing.Size(100, 25);
            this.bnBack.TabIndex = 227;
            this.bnBack.BtnClick += new EventHandler(this.btnBack_BtnClick);
            // 
            // bnSelectAll
            // 
            this.bnSelectAll.ColorText = System.Drawing.Color.White;
            this.bnSelectAll.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.bnSelectAll.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            this.bnSelectAll.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            this.bnSelectAll.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            this.bnSelectAll.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            this.bnSelectAll.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            this.bnSelectAll.Location = new System.Drawing.Point(35, 470);
            this.bnSelectAll.Name = "bnSelectAll";
            this.bnSelectAll.Size = new System.Drawing.Size(100, 25);
            this.bnSelectAll.TabIndex = 226;
            this.bnSelectAll.BtnClick += new EventHandler(this.btnSelectAll_BtnClick);
            // 
            // btnMin
            // 
            this.btnMin.BackColor = System.Drawing.Color.Transparent;
            this.btnMin.Cursor = Cursors.Hand;
            this.btnMin.Location = new System.Drawing.Point(775, 0);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(30, 20);
            this.btnMin.TabIndex = 9;
            this.btnMin.BtnClick += new EventHandler(this.btnMin_BtnClick);
            // 
            // btnCloseX
            // 
            this.btnCloseX.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseX.Cursor = Cursors.Hand;
            this.btnCloseX.Location = new System.Drawing.Point(805, 0);
            this.btnCloseX.Name = "btnCloseX";
            this.btnCloseX.Size = new System.Drawing.Size(45, 20);
            this.btnCloseX.TabIndex = 8;
            this.btnCloseX.BtnClick += new EventHandler(this.btnCloseX_BtnClick);
            // 
            // lbPhone
            // 
            this.lbPhone.AutoSize = false;
            this.lbPhone.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.lbPhone.ForeColor = System.Drawing.Color.White;
            this.lbPhone.Location = new System.Drawing.Point(500, 10);
            this.lbPhone.Name = "lbPhone";
            this.lbPhone.Size = new System.Drawing.Size(270, 20);
            this.lbPhone.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.lbPhone.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = Properties.Resources.Manage_Schedule_Scans_active;
            this.pictureBox1.Location = new System.Drawing.Point(405, 160);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 316;
            this.pictureBox1.TabStop = false;
            // 
            // lbHelp
            // 
            this.lbHelp.AutoSize = false;
            this.lbHelp.Cursor = Cursors.Hand;
            this.lbHelp.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.lbHelp.ForeColor = System.Drawing.Color.White;
            this.lbHelp.Location = new System.Drawing.Point(640, 515);
            this.lbHelp.Name = "lbHelp";
            this.lbHelp.Size = new System.Drawing.Size(60, 30);
            this.lbHelp.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            this.lbHelp.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbHelp.Text = "Help";
            this.lbHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbHelp.Click += new System.EventHandler(this.lbHelp_Click);
            // 
            // ManageScheduleScans
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = Properties.Resources.Overview;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.lbHelp);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbPhone);
            this.Controls.Add(this.lbScanOptions);
            this.Controls.Add(this.bnAddNew);
            this.Controls.Add(this.bnEdit);
            this.Controls.Add(this.bnDelete);
            this.Controls.Add(this.bnEnableDisable);
            this.Controls.Add(this.bnBack);
            this.Controls.Add(this.bnSelectAll);
            this.Controls.Add(this.lista);
            this.Controls.Add(this.lbScheduledScans);
            this.Controls.Add(this.lbScheduleSub);
            this.Controls.Add(this.lbSchedule);
            this.Controls.Add(this.lbManageLongText);
            this.Controls.Add(this.lbManageTitle);
            this.Controls.Add(this.btnMin);
            this.Controls.Add(this.btnCloseX);
            this.DoubleBuffered = true;
            this.Name = "ManageScheduleScans";
            this.Size = new System.Drawing.Size(850, 550);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ManageScheduleScans_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.lista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
