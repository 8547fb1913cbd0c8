using System.ComponentModel;
using Helper;

namespace AV
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using ComponentFactory.Krypton.Toolkit;
    using AV.Buttons;
    using SavapiNET;
    using AV.Translation;

    public class PopUpdate : Form
    {
        private bool _auto = false;
        private Updater _upd;
        private System.ComponentModel.IContainer components = null;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbFirstScan;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbThreatsPercent;
        private System.Windows.Forms.ProgressBar pbDefs;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbOperationDetails;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbNoUpdate;
        private TabSettings bnCancel;
        private System.Windows.Forms.Timer waitTimer;

        public PopUpdate(bool auto)
        {
            _auto = auto;
            InitializeComponent();
            lbNoUpdate.Text = Strings.PopUpdate_InitializeComponent_You_have_the_latest_threat_definition_version;

            bnCancel.Text = Strings.Cancel;

            lbFirstScan.Visible = true;
            lbFirstScan.Text = Strings.PopUpdate_InitializeComponent_Preparing___;
            lbOperationDetails.Visible = false;
            lbThreatsPercent.Visible = false;
            lbOperationDetails.Text = Strings.Start_threat_definitions_update;
            pbDefs.Maximum = 100;
            pbDefs.Style = ProgressBarStyle.Marquee;

            SetSkin();
        }

        private void SetSkin()
        {
            lbNoUpdate.StateCommon.TextColor = lbOperationDetails.StateCommon.TextColor = lbThreatsPercent.StateCommon.TextColor = lbFirstScan.StateCommon.TextColor = Skin.GlobalTextColor;
        }

        private void PopUpdate_Shown(Object send, EventArgs e)
        {
            TopMost = true;
            _upd = new Updater();
            _upd.OnUpdateProgress += Up_OnUpdateProgress;
            _upd.UpdateFinished += Up_UpdateFinished;
            _upd.UpdateEngine();
            TopMost = false;
        }

        private void Up_UpdateFinished(object sender, UpdateFinishedEventArgs e)
        {
            // The tool ran in this process; the engine that scans is the service's.
            if (e.UpdateResult == UpdateResult.Updated)
                Global.Proxy.ReloadEngine();
            Invoke(new ThreatsUpdateFinished(OnThreatsUpdateFinished), new object[] { e });
        }

        private void OnThreatsUpdateFinished(UpdateFinishedEventArgs e)
        {
            Helper.Logger.AppendLine("UPDATE RESULT: " + e.UpdateResult, "OnThreatsUpdateFinished", false);
            if (e.UpdateResult == UpdateResult.Updated)
            {
                pbDefs.Style = ProgressBarStyle.Blocks;
                lbOperationDetails.Visible = false;
                lbFirstScan.Visible = true;
                lbFirstScan.Text = Strings.Done;
                pbDefs.Maximum = 100;
                pbDefs.Value = 100;
                bnCancel.Text = Strings.Close;
                lbThreatsPercent.Visible = false;
                DateTime now = DateTime.Now;
                DateTime updTime = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
                Global.Settings.UpdateDate = updTime;
            }
            else if(e.UpdateResult == UpdateResult.LatestDatabase || e.UpdateResult == UpdateResult.CheckSumError)
            {
                if (e.UpdateResult == UpdateResult.CheckSumError)
                    lbNoUpdate.Text = Strings.Threat_definitions_update_failed;
                lbNoUpdate.Visible = true;
                pbDefs.Visible = false;
                bnCancel.Text = Strings.Close;
                lbThreatsPercent.Visible = false;
            }
            // After an installed update the definitions are the latest, which the home page shows as up to date.
            Global.UpdateResult = e.UpdateResult == UpdateResult.Updated ? UpdateResult.LatestDatabase : e.UpdateResult;
            if (_auto)
            {
                this.Close();
            }
            this.waitTimer.Enabled = true;
            waitTimer.Start();
        }

        private void Up_OnUpdateProgress(SavapiUpdateProgress progress)
        {
            BeginInvoke(new ThreatsUpdateProgress(OnThreatsUpdateProgress), new object[] { progress });
        }

        private void OnThreatsUpdateProgress(SavapiUpdateProgress progress)
        {
            lbFirstScan.Visible = true;
            lbOperationDetails.Visible = false;
            lbThreatsPercent.Visible = true;
            if (progress.FilenumberOutOf == 0)
            {
                lbFirstScan.Text = Strings.PopUpdate_InitializeComponent_Preparing___;
                lbFirstScan.Visible = true;
                pbDefs.Style = ProgressBarStyle.Marquee;
            }
            else if (progress.PercentDone < 100 && progress.FilenumberCurrent < progress.FilenumberOutOf)
            {
                lbFirstScan.Text = Strings.Downloading_threat_definition_updates;
                lbOperationDetails.Visible = true;
                pbDefs.Style = ProgressBarStyle.Blocks;
                pbDefs.Value = progress.PercentDone;
                lbThreatsPercent.Text = string.Format("{0}%", progress.PercentDone);
                lbOperationDetails.Text = string.Format("{0} {1}%", progress.Filename, progress.PercentCurrentFile);
            }
            else
                if (progress.PercentDone == 100)
                {
                    pbDefs.Value = progress.PercentDone;
                    lbThreatsPercent.Text = string.Format("{0}%", progress.PercentDone);
                    lbFirstScan.Text = Strings.Applying_threat_definition_updates;
                    pbDefs.Style = ProgressBarStyle.Marquee;
                    lbOperationDetails.Visible = false;
                    lbThreatsPercent.Visible = false;
                    lbOperationDetails.Visible = false;
                }
        }

        private void PopUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            waitTimer.Stop();
        }

        private void bnCancel_BtnClick(object sender, EventArgs e)
        {
            if (_upd.UpdateRunning)
            {
                _upd.CancelUpdate();
                _upd.OnUpdateProgress -= Up_OnUpdateProgress;
                _upd.UpdateFinished -= Up_UpdateFinished;
                lbNoUpdate.Visible = true;
                lbOperationDetails.Visible = false;
                lbThreatsPercent.Visible = false;
                pbDefs.Visible = false;
                lbFirstScan.Visible = false;
                lbNoUpdate.Text = Strings.Threat_definitions_update_canceled;
                bnCancel.Text = Strings.Close;
            }
            else
            {
                Close();
            }
        }

        private void PopUpdate_MouseMove(object sender, MouseEventArgs e)
        {
            Window.Move(Handle, e.X, e.Y);
        }

        private void PopUpdate_Load(object sender, EventArgs e)
        {
            if (Owner != null)
            {
                BaseForm frm = (BaseForm)Owner;
                if (frm.WindowState == FormWindowState.Normal && frm.Visible)
                {
                    Window.CenterToForm(this, frm);
                }
                else
                {
                    Window.CenterToScreen(this);
                }
            }
        }
        
        private void waitTimer_Tick(object sender, EventArgs e)
        {
            waitTimer.Stop();
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lbFirstScan = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            lbThreatsPercent = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            pbDefs = new System.Windows.Forms.ProgressBar();
            lbOperationDetails = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            lbNoUpdate = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            bnCancel = new AV.Buttons.TabSettings();
            waitTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lbFirstScan
            // 
            this.lbFirstScan.AutoSize = false;
            this.lbFirstScan.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbFirstScan.ForeColor = System.Drawing.Color.White;
            this.lbFirstScan.Location = new System.Drawing.Point(35, 30);
            this.lbFirstScan.Name = "lbFirstScan";
            this.lbFirstScan.Size = new System.Drawing.Size(305, 36);
            this.lbFirstScan.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbFirstScan.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbFirstScan.Text = "Downloading threat definition updates";
            this.lbFirstScan.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbFirstScan.Visible = false;
            // 
            // lbThreatsPercent
            // 
            this.lbThreatsPercent.AutoSize = false;
            this.lbThreatsPercent.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbThreatsPercent.ForeColor = System.Drawing.Color.White;
            this.lbThreatsPercent.Location = new System.Drawing.Point(340, 48);
            this.lbThreatsPercent.Name = "lbThreatsPercent";
            this.lbThreatsPercent.Size = new System.Drawing.Size(40, 18);
            this.lbThreatsPercent.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbThreatsPercent.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbThreatsPercent.Text = "100%";
            this.lbThreatsPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pbDefs
            // 
            this.pbDefs.Location = new System.Drawing.Point(35, 69);
            this.pbDefs.Name = "pbDefs";
            this.pbDefs.Size = new System.Drawing.Size(330, 10);
            this.pbDefs.TabIndex = 15;
            // 
            // lbOperationDetails
            // 
            this.lbOperationDetails.AutoSize = false;
            this.lbOperationDetails.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbOperationDetails.ForeColor = System.Drawing.Color.White;
            this.lbOperationDetails.Location = new System.Drawing.Point(35, 85);
            this.lbOperationDetails.Name = "lbOperationDetails";
            this.lbOperationDetails.Size = new System.Drawing.Size(330, 21);
            this.lbOperationDetails.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbOperationDetails.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbOperationDetails.Text = "-";
            this.lbOperationDetails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbNoUpdate
            // 
            this.lbNoUpdate.AutoEllipsis = true;
            this.lbNoUpdate.AutoSize = false;
            this.lbNoUpdate.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbNoUpdate.ForeColor = System.Drawing.Color.White;
            this.lbNoUpdate.Location = new System.Drawing.Point(25, 50);
            this.lbNoUpdate.Name = "lbNoUpdate";
            this.lbNoUpdate.Size = new System.Drawing.Size(350, 54);
            this.lbNoUpdate.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbNoUpdate.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbNoUpdate.Text = "You have the latest threat definition version";
            this.lbNoUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbNoUpdate.Visible = false;
            // 
            // bnCancel
            // 
            this.bnCancel.ColorText = System.Drawing.Color.White;
            this.bnCancel.ColorTextDisabledColor = System.Drawing.Color.Silver;
            this.bnCancel.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.bnCancel.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.bnCancel.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.bnCancel.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.bnCancel.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.bnCancel.Location = new System.Drawing.Point(275, 110);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(110, 25);
            this.bnCancel.TabIndex = 12;
            this.bnCancel.BtnClick += new System.EventHandler(this.bnCancel_BtnClick);
            // 
            // waitTimer
            // 
            this.waitTimer.Interval = 10000;
            this.waitTimer.Tick += new System.EventHandler(this.waitTimer_Tick);
            // 
            // PopUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = global::AV.Properties.Resources.small_popup;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(400, 150);
            this.Controls.Add(this.lbNoUpdate);
            this.Controls.Add(this.lbOperationDetails);
            this.Controls.Add(this.pbDefs);
            this.Controls.Add(this.lbThreatsPercent);
            this.Controls.Add(this.lbFirstScan);
            this.Controls.Add(this.bnCancel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PopUpdate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "popUpdate";
            this.FormClosing += PopUpdate_FormClosing;
            this.Load += PopUpdate_Load;
            this.Shown += PopUpdate_Shown;
            this.MouseMove += PopUpdate_MouseMove;
            this.ResumeLayout(false);
        }
        #endregion

        #region Nested type: ThreatsUpdateFinished

        private delegate void ThreatsUpdateFinished(UpdateFinishedEventArgs progress);

        #endregion

        #region Nested type: ThreatsUpdateProgress

        private delegate void ThreatsUpdateProgress(SavapiUpdateProgress progress);

        #endregion
    }
}
