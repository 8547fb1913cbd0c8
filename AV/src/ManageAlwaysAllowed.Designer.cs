namespace AV
{
    partial class ManageAlwaysAllowed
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbManageLongText = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbAllowed = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.listAlowed = new ComponentOwl.BetterListView.BetterListView();
            this.lbManageTitle = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbPhone = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.btnDelete = new AV.Buttons.TabSettings();
            this.btnBack = new AV.Buttons.TabSettings();
            this.btnAdd = new AV.Buttons.TabSettings();
            this.btnSelectAll = new AV.Buttons.TabSettings();
            this.btnMin = new AV.Buttons.CloseMin();
            this.btnCloseX = new AV.Buttons.CloseMin();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbHelp = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            ((System.ComponentModel.ISupportInitialize)(this.listAlowed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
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
            // lbAllowed
            // 
            this.lbAllowed.AutoEllipsis = true;
            this.lbAllowed.AutoSize = false;
            this.lbAllowed.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbAllowed.ForeColor = System.Drawing.Color.White;
            this.lbAllowed.Location = new System.Drawing.Point(225, 204);
            this.lbAllowed.Name = "lbAllowed";
            this.lbAllowed.Size = new System.Drawing.Size(400, 23);
            this.lbAllowed.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbAllowed.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbAllowed.Text = "Always allowed";
            this.lbAllowed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listAlowed
            // 
            this.listAlowed.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listAlowed.CheckBoxes = ComponentOwl.BetterListView.BetterListViewCheckBoxes.Enabled;
            this.listAlowed.Location = new System.Drawing.Point(35, 250);
            this.listAlowed.Name = "listAlowed";
            this.listAlowed.Size = new System.Drawing.Size(780, 211);
            this.listAlowed.TabIndex = 242;
            this.listAlowed.ItemChecked += new ComponentOwl.BetterListView.BetterListViewItemCheckedEventHandler(this.listAlowed_ItemChecked);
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
            // btnDelete
            // 
            this.btnDelete.ColorText = System.Drawing.Color.White;
            this.btnDelete.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnDelete.Enabled = false;
            this.btnDelete.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDelete.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnDelete.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnDelete.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnDelete.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnDelete.Location = new System.Drawing.Point(325, 470);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(150, 25);
            this.btnDelete.TabIndex = 240;
            this.btnDelete.BtnClick += new System.EventHandler(this.btnDelete_BtnClick);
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
            this.btnBack.Location = new System.Drawing.Point(715, 470);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(100, 25);
            this.btnBack.TabIndex = 239;
            this.btnBack.BtnClick += new System.EventHandler(this.btnBack_BtnClick);
            // 
            // btnAdd
            // 
            this.btnAdd.ColorText = System.Drawing.Color.White;
            this.btnAdd.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnAdd.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnAdd.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnAdd.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnAdd.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnAdd.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnAdd.Location = new System.Drawing.Point(35, 470);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(100, 25);
            this.btnAdd.TabIndex = 238;
            this.btnAdd.BtnClick += new System.EventHandler(this.btnAdd_BtnClick);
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
            this.btnSelectAll.Location = new System.Drawing.Point(175, 470);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(100, 25);
            this.btnSelectAll.TabIndex = 237;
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
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::AV.Properties.Resources.Manage_Always_Allowed_active;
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
            // ManageAlwaysAllowed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = global::AV.Properties.Resources.Overview;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.lbHelp);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbPhone);
            this.Controls.Add(this.lbManageTitle);
            this.Controls.Add(this.listAlowed);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.lbAllowed);
            this.Controls.Add(this.lbManageLongText);
            this.Controls.Add(this.btnMin);
            this.Controls.Add(this.btnCloseX);
            this.DoubleBuffered = true;
            this.Name = "ManageAlwaysAllowed";
            this.Size = new System.Drawing.Size(850, 550);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ManageAlwaysAllowed_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.listAlowed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AV.Buttons.CloseMin btnCloseX;
        private AV.Buttons.CloseMin btnMin;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbManageLongText;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbAllowed;
        private ComponentOwl.BetterListView.BetterListView listAlowed;
        private AV.Buttons.TabSettings btnDelete;
        private AV.Buttons.TabSettings btnBack;
        private AV.Buttons.TabSettings btnAdd;
        private AV.Buttons.TabSettings btnSelectAll;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbManageTitle;
        public ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbPhone;
        private System.Windows.Forms.PictureBox pictureBox1;
        public ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbHelp;
    }
}
