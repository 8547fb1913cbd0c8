using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AV.Buttons;

namespace AV
{
    partial class Overview
    {
        private ImageButton btnRisk;
        private ImageButton btnUpdate;
        private ImageButton btnScan;
        private CloseMin btnCloseX;
        private CloseMin btnMin;
        public BackgroundWorker bgGifWorker;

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
            components = new System.ComponentModel.Container();
            lbSubscriptionWillExpire = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            lbExpDate = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            lbYourAtRisk = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            lbNeedUpdate = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            lbActiveProtection = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            lbThreatDefinition = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            lbNextScheduled = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            lbAV = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            lbProtectedYouFrom = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            lbRisks = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            lbApStatus = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            lbHelp = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            lbPhone = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            pbHelp = new System.Windows.Forms.PictureBox();
            cScanTypeDrop = new ComponentFactory.Krypton.Toolkit.KryptonDropButton();
            contextAction = new System.Windows.Forms.ContextMenuStrip(this.components);
            cmiQuickScan = new System.Windows.Forms.ToolStripMenuItem();
            cmiDeepScan = new System.Windows.Forms.ToolStripMenuItem();
            cmiCustomScan = new System.Windows.Forms.ToolStripMenuItem();
            pbHeartBeat = new System.Windows.Forms.PictureBox();
            lbLastScan = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            btnRisk = new ImageButton();
            btnUpdate = new ImageButton();
            btnScan = new ImageButton();
            btnMin = new CloseMin();
            btnCloseX = new CloseMin();
            bgGifWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(pbHelp)).BeginInit();
            contextAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pbHeartBeat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnRisk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnScan)).BeginInit();
            SuspendLayout();
            // 
            // lbSubscriptionWillExpire
            // 
            lbSubscriptionWillExpire.AutoEllipsis = true;
            lbSubscriptionWillExpire.AutoSize = false;
            lbSubscriptionWillExpire.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbSubscriptionWillExpire.ForeColor = System.Drawing.Color.White;
            lbSubscriptionWillExpire.Location = new System.Drawing.Point(620, 50);
            lbSubscriptionWillExpire.Name = "lbSubscriptionWillExpire";
            lbSubscriptionWillExpire.Size = new System.Drawing.Size(216, 18);
            lbSubscriptionWillExpire.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbSubscriptionWillExpire.StateCommon.TextColor = System.Drawing.Color.White;
            lbSubscriptionWillExpire.Text = "Your subscription will expire on:";
            lbSubscriptionWillExpire.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbExpDate
            // 
            lbExpDate.AutoEllipsis = true;
            lbExpDate.AutoSize = false;
            lbExpDate.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbExpDate.ForeColor = System.Drawing.Color.White;
            lbExpDate.Location = new System.Drawing.Point(641, 68);
            lbExpDate.Name = "lbExpDate";
            lbExpDate.Size = new System.Drawing.Size(195, 23);
            lbExpDate.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbExpDate.StateCommon.TextColor = System.Drawing.Color.White;
            lbExpDate.Text = "15.08.2014";
            lbExpDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbYourAtRisk
            // 
            lbYourAtRisk.AutoEllipsis = true;
            lbYourAtRisk.AutoSize = false;
            lbYourAtRisk.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbYourAtRisk.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
            lbYourAtRisk.Location = new System.Drawing.Point(40, 252);
            lbYourAtRisk.Name = "lbYourAtRisk";
            lbYourAtRisk.Size = new System.Drawing.Size(300, 24);
            lbYourAtRisk.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbYourAtRisk.Text = "YOU ARE AT RISK";
            lbYourAtRisk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbNeedUpdate
            // 
            lbNeedUpdate.AutoEllipsis = true;
            lbNeedUpdate.AutoSize = false;
            lbNeedUpdate.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbNeedUpdate.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
            lbNeedUpdate.Location = new System.Drawing.Point(650, 252);
            lbNeedUpdate.Name = "lbNeedUpdate";
            lbNeedUpdate.Size = new System.Drawing.Size(200, 24);
            lbNeedUpdate.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbNeedUpdate.Text = "UNABLE TO CHECK";
            lbNeedUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbActiveProtection
            // 
            lbActiveProtection.AutoEllipsis = true;
            lbActiveProtection.AutoSize = false;
            lbActiveProtection.Font = new System.Drawing.Font("Trebuchet MS", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbActiveProtection.ForeColor = System.Drawing.Color.White;
            lbActiveProtection.Location = new System.Drawing.Point(0, 279);
            lbActiveProtection.Name = "lbActiveProtection";
            lbActiveProtection.Size = new System.Drawing.Size(160, 18);
            lbActiveProtection.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbActiveProtection.StateCommon.TextColor = System.Drawing.Color.White;
            lbActiveProtection.Text = "Active protection:";
            lbActiveProtection.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbThreatDefinition
            // 
            lbThreatDefinition.AutoEllipsis = true;
            lbThreatDefinition.AutoSize = false;
            lbThreatDefinition.Font = new System.Drawing.Font("Trebuchet MS", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbThreatDefinition.ForeColor = System.Drawing.Color.White;
            lbThreatDefinition.Location = new System.Drawing.Point(650, 279);
            lbThreatDefinition.Name = "lbThreatDefinition";
            lbThreatDefinition.Size = new System.Drawing.Size(200, 36);
            lbThreatDefinition.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbThreatDefinition.StateCommon.TextColor = System.Drawing.Color.White;
            lbThreatDefinition.Text = "Threath definitions:";
            // 
            // lbNextScheduled
            // 
            lbNextScheduled.AutoEllipsis = true;
            lbNextScheduled.AutoSize = false;
            lbNextScheduled.Font = new System.Drawing.Font("Trebuchet MS", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbNextScheduled.ForeColor = System.Drawing.Color.White;
            lbNextScheduled.Location = new System.Drawing.Point(265, 147);
            lbNextScheduled.Name = "lbNextScheduled";
            lbNextScheduled.Size = new System.Drawing.Size(320, 18);
            lbNextScheduled.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbNextScheduled.StateCommon.TextColor = System.Drawing.Color.White;
            lbNextScheduled.Text = "Next scheduled scan:";
            lbNextScheduled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbAV
            // 
            lbAV.AutoEllipsis = true;
            lbAV.AutoSize = false;
            lbAV.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbAV.ForeColor = System.Drawing.Color.White;
            lbAV.Location = new System.Drawing.Point(225, 446);
            lbAV.Name = "lbAV";
            lbAV.Size = new System.Drawing.Size(400, 20);
            lbAV.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbAV.StateCommon.TextColor = System.Drawing.Color.White;
            lbAV.Text = "antivirus";
            lbAV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lbAV.Visible = false;
            // 
            // lbProtectedYouFrom
            // 
            lbProtectedYouFrom.AutoEllipsis = true;
            lbProtectedYouFrom.AutoSize = false;
            lbProtectedYouFrom.Font = new System.Drawing.Font("Trebuchet MS", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbProtectedYouFrom.ForeColor = System.Drawing.Color.White;
            lbProtectedYouFrom.Location = new System.Drawing.Point(164, 469);
            lbProtectedYouFrom.Name = "lbProtectedYouFrom";
            lbProtectedYouFrom.Size = new System.Drawing.Size(300, 20);
            lbProtectedYouFrom.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbProtectedYouFrom.StateCommon.TextColor = System.Drawing.Color.White;
            lbProtectedYouFrom.Text = "Protected you from:";
            lbProtectedYouFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbRisks
            // 
            lbRisks.AutoEllipsis = true;
            lbRisks.AutoSize = false;
            lbRisks.Font = new System.Drawing.Font("Trebuchet MS", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbRisks.ForeColor = System.Drawing.Color.White;
            lbRisks.Location = new System.Drawing.Point(464, 469);
            lbRisks.Name = "lbRisks";
            lbRisks.Size = new System.Drawing.Size(300, 20);
            lbRisks.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbRisks.StateCommon.TextColor = System.Drawing.Color.White;
            lbRisks.Text = "{0} Risks";
            lbRisks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbApStatus
            // 
            lbApStatus.Cursor = System.Windows.Forms.Cursors.Hand;
            lbApStatus.Font = new System.Drawing.Font("Trebuchet MS", 9.5F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbApStatus.ForeColor = System.Drawing.Color.White;
            lbApStatus.Location = new System.Drawing.Point(160, 279);
            lbApStatus.MaximumSize = new System.Drawing.Size(190, 36);
            lbApStatus.Name = "lbApStatus";
            lbApStatus.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            lbApStatus.Size = new System.Drawing.Size(114, 18);
            lbApStatus.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 9.5F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbApStatus.StateCommon.TextColor = System.Drawing.Color.White;
            lbApStatus.Text = "Active protection:";
            lbApStatus.Click += btnRisk_BtnClick;
            // 
            // lbHelp
            // 
            lbHelp.AutoSize = false;
            lbHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            lbHelp.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbHelp.ForeColor = System.Drawing.Color.White;
            lbHelp.Location = new System.Drawing.Point(640, 515);
            lbHelp.Name = "lbHelp";
            lbHelp.Size = new System.Drawing.Size(60, 30);
            lbHelp.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbHelp.StateCommon.TextColor = System.Drawing.Color.White;
            lbHelp.Text = "Help";
            lbHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbHelp.Click += lbHelp_Click;
            // 
            // lbPhone
            // 
            lbPhone.AutoSize = false;
            lbPhone.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbPhone.ForeColor = System.Drawing.Color.White;
            lbPhone.Location = new System.Drawing.Point(500, 10);
            lbPhone.Name = "lbPhone";
            lbPhone.Size = new System.Drawing.Size(270, 20);
            lbPhone.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbPhone.StateCommon.TextColor = System.Drawing.Color.White;
            lbPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbHelp
            // 
            pbHelp.BackColor = System.Drawing.Color.Transparent;
            pbHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            pbHelp.Image = Properties.Resources.main_help;
            pbHelp.Location = new System.Drawing.Point(560, 520);
            pbHelp.Name = "pbHelp";
            pbHelp.Size = new System.Drawing.Size(20, 20);
            pbHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pbHelp.TabIndex = 134;
            pbHelp.TabStop = false;
            pbHelp.Click += pbHelp_Click;
            // 
            // cScanTypeDrop
            // 
            cScanTypeDrop.ContextMenuStrip = contextAction;
            cScanTypeDrop.Location = new System.Drawing.Point(365, 389);
            cScanTypeDrop.Name = "cScanTypeDrop";
            cScanTypeDrop.OverrideDefault.Back.Color1 = System.Drawing.Color.FromArgb(64, 64, 64);
            cScanTypeDrop.OverrideDefault.Back.Color2 = System.Drawing.Color.FromArgb(64, 64, 64);
            cScanTypeDrop.OverrideDefault.Border.Color1 = System.Drawing.Color.FromArgb(64, 64, 64);
            cScanTypeDrop.OverrideDefault.Border.Color2 = System.Drawing.Color.FromArgb(64, 64, 64);
            cScanTypeDrop.OverrideDefault.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            cScanTypeDrop.OverrideDefault.Border.Rounding = 0;
            cScanTypeDrop.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            cScanTypeDrop.Size = new System.Drawing.Size(120, 25);
            cScanTypeDrop.Splitter = false;
            cScanTypeDrop.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(64, 64, 64);
            cScanTypeDrop.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(64, 64, 64);
            cScanTypeDrop.StateCommon.Border.Color1 = System.Drawing.Color.FromArgb(64, 64, 64);
            cScanTypeDrop.StateCommon.Border.Color2 = System.Drawing.Color.FromArgb(64, 64, 64);
            cScanTypeDrop.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            cScanTypeDrop.StateCommon.Border.Rounding = 0;
            cScanTypeDrop.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.White;
            cScanTypeDrop.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.White;
            cScanTypeDrop.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            cScanTypeDrop.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            cScanTypeDrop.StateCommon.Content.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            cScanTypeDrop.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.Gray;
            cScanTypeDrop.StateDisabled.Content.ShortText.Color2 = System.Drawing.Color.Silver;
            cScanTypeDrop.StateTracking.Back.Color1 = System.Drawing.Color.FromArgb(64, 64, 64);
            cScanTypeDrop.StateTracking.Back.Color2 = System.Drawing.Color.FromArgb(64, 64, 64);
            cScanTypeDrop.StateTracking.Border.Color1 = System.Drawing.Color.FromArgb(64, 64, 64);
            cScanTypeDrop.StateTracking.Border.Color2 = System.Drawing.Color.FromArgb(64, 64, 64);
            cScanTypeDrop.StateTracking.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            cScanTypeDrop.StateTracking.Border.Rounding = 0;
            cScanTypeDrop.TabIndex = 349;
            cScanTypeDrop.Values.Text = "";
            // 
            // contextAction
            // 
            contextAction.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            contextAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { cmiQuickScan, cmiDeepScan, cmiCustomScan });
            contextAction.Name = "contextMenuStrip1";
            contextAction.ShowImageMargin = false;
            contextAction.Size = new System.Drawing.Size(119, 70);
            // 
            // cmiQuickScan
            // 
            cmiQuickScan.Name = "cmiQuickScan";
            cmiQuickScan.Size = new System.Drawing.Size(118, 22);
            cmiQuickScan.Tag = "quick";
            cmiQuickScan.Text = "Quick scan";
            cmiQuickScan.Click += SetScanType_Click;
            // 
            // cmiDeepScan
            // 
            cmiDeepScan.Name = "cmiDeepScan";
            cmiDeepScan.Size = new System.Drawing.Size(118, 22);
            cmiDeepScan.Tag = "deep";
            cmiDeepScan.Text = "Deep scan";
            cmiDeepScan.Click += SetScanType_Click;
            // 
            // cmiCustomScan
            // 
            cmiCustomScan.Name = "cmiCustomScan";
            cmiCustomScan.Size = new System.Drawing.Size(118, 22);
            cmiCustomScan.Tag = "custom";
            cmiCustomScan.Text = "Custom scan";
            cmiCustomScan.Click += SetScanType_Click;
            // 
            // pbHeartBeat
            // 
            pbHeartBeat.BackColor = System.Drawing.Color.Transparent;
            pbHeartBeat.Image = Properties.Resources.h_enabled;
            pbHeartBeat.Location = new System.Drawing.Point(40, 304);
            pbHeartBeat.Name = "pbHeartBeat";
            pbHeartBeat.Size = new System.Drawing.Size(210, 110);
            pbHeartBeat.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pbHeartBeat.TabIndex = 368;
            pbHeartBeat.TabStop = false;
            // 
            // lbLastScan
            // 
            lbLastScan.AutoEllipsis = true;
            lbLastScan.AutoSize = false;
            lbLastScan.Font = new System.Drawing.Font("Trebuchet MS", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbLastScan.ForeColor = System.Drawing.Color.White;
            lbLastScan.Location = new System.Drawing.Point(265, 120);
            lbLastScan.Name = "lbLastScan";
            lbLastScan.Size = new System.Drawing.Size(320, 18);
            lbLastScan.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lbLastScan.StateCommon.TextColor = System.Drawing.Color.White;
            lbLastScan.Text = "Last scan:";
            lbLastScan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRisk
            // 
            btnRisk.BackColor = System.Drawing.Color.Transparent;
            btnRisk.Cursor = System.Windows.Forms.Cursors.Hand;
            btnRisk.HeaderButton = false;
            btnRisk.Image = Properties.Resources.btnRisk;
            btnRisk.ImageDisabled = null;
            btnRisk.ImageNormal = Properties.Resources.btnRisk;
            btnRisk.ImagePressed = Properties.Resources.btnRisk_pressed;
            btnRisk.ImageTracking = Properties.Resources.btnRisk_hover;
            btnRisk.IsPressed = false;
            btnRisk.Location = new System.Drawing.Point(15, 250);
            btnRisk.Name = "btnRisk";
            btnRisk.Size = new System.Drawing.Size(25, 25);
            btnRisk.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            btnRisk.TabIndex = 384;
            btnRisk.TabStop = false;
            btnRisk.Text = null;
            btnRisk.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnRisk.TextAlternateColor = System.Drawing.Color.White;
            btnRisk.TextColor = System.Drawing.Color.White;
            btnRisk.TextDisabledColor = System.Drawing.Color.FromArgb(80, 255, 255, 255);
            btnRisk.TextFont = new System.Drawing.Font("Trebuchet MS", 14F);
            btnRisk.Click += btnRisk_BtnClick;
            // 
            // btnUpdate
            // 
            btnUpdate.BackColor = System.Drawing.Color.Transparent;
            btnUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            btnUpdate.HeaderButton = false;
            btnUpdate.Image = Properties.Resources.btnUpdate;
            btnUpdate.ImageDisabled = null;
            btnUpdate.ImageNormal = Properties.Resources.btnUpdate;
            btnUpdate.ImagePressed = Properties.Resources.btnUpdate_pressed;
            btnUpdate.ImageTracking = Properties.Resources.btnUpdate_hover;
            btnUpdate.IsPressed = false;
            btnUpdate.Location = new System.Drawing.Point(625, 252);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new System.Drawing.Size(25, 25);
            btnUpdate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            btnUpdate.TabIndex = 383;
            btnUpdate.TabStop = false;
            btnUpdate.Text = null;
            btnUpdate.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnUpdate.TextAlternateColor = System.Drawing.Color.White;
            btnUpdate.TextColor = System.Drawing.Color.White;
            btnUpdate.TextDisabledColor = System.Drawing.Color.FromArgb(80, 255, 255, 255);
            btnUpdate.TextFont = new System.Drawing.Font("Trebuchet MS", 14F);
            btnUpdate.Click += btnUpdate_BtnClick;
            // 
            // btnScan
            // 
            btnScan.BackColor = System.Drawing.Color.Transparent;
            btnScan.HeaderButton = false;
            btnScan.Image = Properties.Resources.Red_normal;
            btnScan.ImageDisabled = null;
            btnScan.ImageNormal = Properties.Resources.Red_normal;
            btnScan.ImagePressed = Properties.Resources.Red_pressed;
            btnScan.ImageTracking = Properties.Resources.Red_hover;
            btnScan.IsPressed = false;
            btnScan.Location = new System.Drawing.Point(350, 207);
            btnScan.Name = "btnScan";
            btnScan.Size = new System.Drawing.Size(150, 150);
            btnScan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            btnScan.TabIndex = 382;
            btnScan.TabStop = false;
            btnScan.Text = "Scan";
            btnScan.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnScan.TextAlternateColor = System.Drawing.Color.White;
            btnScan.TextColor = System.Drawing.Color.White;
            btnScan.TextDisabledColor = System.Drawing.Color.FromArgb(80, 255, 255, 255);
            btnScan.TextFont = new System.Drawing.Font("Trebuchet MS", 14F);
            btnScan.Click += btnScan_BtnClick;
            // 
            // btnMin
            // 
            btnMin.BackColor = System.Drawing.Color.Transparent;
            btnMin.Cursor = System.Windows.Forms.Cursors.Hand;
            btnMin.Location = new System.Drawing.Point(775, 0);
            btnMin.Name = "btnMin";
            btnMin.Size = new System.Drawing.Size(30, 20);
            btnMin.TabIndex = 8;
            btnMin.BtnClick += btnMin_BtnClick;
            // 
            // btnCloseX
            // 
            btnCloseX.BackColor = System.Drawing.Color.Transparent;
            btnCloseX.Cursor = System.Windows.Forms.Cursors.Hand;
            btnCloseX.Location = new System.Drawing.Point(805, 0);
            btnCloseX.Name = "btnCloseX";
            btnCloseX.Size = new System.Drawing.Size(45, 20);
            btnCloseX.TabIndex = 7;
            btnCloseX.BtnClick += btnCloseX_BtnClick;
            // 
            // bgGifWorker
            // 
            bgGifWorker.DoWork += backgroundWorker1_DoWork;
            // 
            // Overview
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackgroundImage = Properties.Resources.Overview;
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            Controls.Add(btnRisk);
            Controls.Add(btnUpdate);
            Controls.Add(btnScan);
            Controls.Add(lbLastScan);
            Controls.Add(pbHeartBeat);
            Controls.Add(cScanTypeDrop);
            Controls.Add(pbHelp);
            Controls.Add(lbPhone);
            Controls.Add(lbHelp);
            Controls.Add(lbApStatus);
            Controls.Add(lbRisks);
            Controls.Add(lbProtectedYouFrom);
            Controls.Add(lbAV);
            Controls.Add(lbNextScheduled);
            Controls.Add(lbThreatDefinition);
            Controls.Add(lbActiveProtection);
            Controls.Add(lbNeedUpdate);
            Controls.Add(lbYourAtRisk);
            Controls.Add(lbExpDate);
            Controls.Add(lbSubscriptionWillExpire);
            Controls.Add(btnMin);
            Controls.Add(btnCloseX);
            DoubleBuffered = true;
            Name = "Overview";
            Size = new System.Drawing.Size(850, 550);
            MouseDown += Overview_MouseDown;
            ((System.ComponentModel.ISupportInitialize)(pbHelp)).EndInit();
            contextAction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pbHeartBeat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnRisk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnScan)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        #endregion

        public ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbPhone;
        public ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbHelp;
        public PictureBox pbHelp;
        public ComponentFactory.Krypton.Toolkit.KryptonDropButton cScanTypeDrop;
        private PictureBox pbHeartBeat;
        private ContextMenuStrip contextAction;
        private ToolStripMenuItem cmiQuickScan;
        private ToolStripMenuItem cmiDeepScan;
        private ToolStripMenuItem cmiCustomScan;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbLastScan;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbSubscriptionWillExpire;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbExpDate;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbYourAtRisk;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbNeedUpdate;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbActiveProtection;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbThreatDefinition;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbNextScheduled;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbAV;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbProtectedYouFrom;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbRisks;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbApStatus;

        #region Nested type: ImageAnimation

        public class ImageAnimation
        {
            public Bitmap[] Images { get; private set; }
            public ImageAnimation(bool state)
            {
                if(!state)
                {
                    Images = new Bitmap[27];
                    Images[0] = Properties.Resources._1;
                    Images[1] = Properties.Resources._2;
                    Images[2] = Properties.Resources._3;
                    Images[3] = Properties.Resources._4;
                    Images[4] = Properties.Resources._5;
                    Images[5] = Properties.Resources._6;
                    Images[6] = Properties.Resources._7;
                    Images[7] = Properties.Resources._8;
                    Images[8] = Properties.Resources._9;
                    Images[9] = Properties.Resources._10;
                    Images[10] = Properties.Resources._11;
                    Images[11] = Properties.Resources._12;
                    Images[12] = Properties.Resources._13;
                    Images[13] = Properties.Resources._14;
                    Images[14] = Properties.Resources._15;
                    Images[15] = Properties.Resources._16;
                    Images[16] = Properties.Resources._17;
                    Images[17] = Properties.Resources._18;
                    Images[18] = Properties.Resources._19;
                    Images[19] = Properties.Resources._20;
                    Images[20] = Properties.Resources._21;
                    Images[21] = Properties.Resources._22;
                    Images[22] = Properties.Resources._23;
                    Images[23] = Properties.Resources._24;
                    Images[24] = Properties.Resources._25;
                    Images[25] = Properties.Resources._26;
                    Images[26] = Properties.Resources._27;
                }
                else
                {
                    Images = new Bitmap[27];
                    Images[0] = Properties.Resources._1e;
                    Images[1] = Properties.Resources._2e;
                    Images[2] = Properties.Resources._3e;
                    Images[3] = Properties.Resources._4e;
                    Images[4] = Properties.Resources._5e;
                    Images[5] = Properties.Resources._6e;
                    Images[6] = Properties.Resources._7e;
                    Images[7] = Properties.Resources._8e;
                    Images[8] = Properties.Resources._9e;
                    Images[9] = Properties.Resources._10e;
                    Images[10] = Properties.Resources._11e;
                    Images[11] = Properties.Resources._12e;
                    Images[12] = Properties.Resources._13e;
                    Images[13] = Properties.Resources._14e;
                    Images[14] = Properties.Resources._15e;
                    Images[15] = Properties.Resources._16e;
                    Images[16] = Properties.Resources._17e;
                    Images[17] = Properties.Resources._18e;
                    Images[18] = Properties.Resources._19e;
                    Images[19] = Properties.Resources._20e;
                    Images[20] = Properties.Resources._21e;
                    Images[21] = Properties.Resources._22e;
                    Images[22] = Properties.Resources._23e;
                    Images[23] = Properties.Resources._24e;
                    Images[24] = Properties.Resources._25e;
                    Images[25] = Properties.Resources._26e;
                    Images[26] = Properties.Resources._27e;
                }
            }
        }

        #endregion
    }
}
