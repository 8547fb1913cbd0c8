namespace AV
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    using ComponentFactory.Krypton.Toolkit;
    using AV.Buttons;
    using AV.Translation;
    using AV.Properties;

    public class PopUnquarantine : Form
    {
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbAsk;
        private IContainer components = null;
        private TabSettings bnYes;
        private TabSettings bnCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chMove;
        public PopUnquarantine(int numOfThreats)
        {
            InitializeComponent();
            lbAsk.Text = numOfThreats > 1 ? Strings.Are_you_sure_you_want_to_unquarantine_selected_threats_ : Strings.Are_you_sure_you_want_to_unquarantine_a_threat_;
            chMove.Text = Strings.Move_to_Always_Allowed;

            bnYes.Text = Strings.Yes;
            bnCancel.Text = Strings.Cancel;

            SetSkin();
        }

        private void SetSkin()
        {
            chMove.StateCommon.ShortText.Color1 = lbAsk.StateCommon.TextColor = Skin.GlobalTextColor;
        }

        public bool MoveToAllowed
        {
            get
            {
                return chMove.Checked;
            }
        }

        private void bnYes_BtnClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
        }

        private void bnCancel_BtnClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;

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
            this.lbAsk = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.bnYes = new AV.Buttons.TabSettings();
            this.bnCancel = new AV.Buttons.TabSettings();
            this.chMove = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.SuspendLayout();
            // 
            // lbAsk
            // 
            this.lbAsk.AutoEllipsis = true;
            this.lbAsk.AutoSize = false;
            this.lbAsk.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbAsk.ForeColor = System.Drawing.Color.White;
            this.lbAsk.Location = new System.Drawing.Point(30, 41);
            this.lbAsk.Name = "lbAsk";
            this.lbAsk.Size = new System.Drawing.Size(350, 36);
            this.lbAsk.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbAsk.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbAsk.Text = "Are you sure you want to unquarantine a threat?";
            this.lbAsk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bnYes
            // 
            this.bnYes.ColorText = System.Drawing.Color.Black;
            this.bnYes.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.bnYes.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.bnYes.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.bnYes.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.bnYes.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.bnYes.Location = new System.Drawing.Point(154, 113);
            this.bnYes.Name = "bnYes";
            this.bnYes.Size = new System.Drawing.Size(110, 25);
            this.bnYes.TabIndex = 6;
            this.bnYes.BtnClick += new System.EventHandler(this.bnYes_BtnClick);
            // 
            // bnCancel
            // 
            this.bnCancel.ColorText = System.Drawing.Color.Black;
            this.bnCancel.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.bnCancel.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.bnCancel.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.bnCancel.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.bnCancel.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.bnCancel.Location = new System.Drawing.Point(274, 113);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(110, 25);
            this.bnCancel.TabIndex = 7;
            this.bnCancel.BtnClick += new System.EventHandler(this.bnCancel_BtnClick);
            // 
            // chMove
            // 
            this.chMove.AutoSize = false;
            this.chMove.Images.CheckedDisabled = global::AV.Properties.Resources.tick_checked_disabled;
            this.chMove.Images.CheckedNormal = global::AV.Properties.Resources.tick_checked;
            this.chMove.Images.CheckedPressed = global::AV.Properties.Resources.tick_checked;
            this.chMove.Images.CheckedTracking = global::AV.Properties.Resources.tick_checked;
            this.chMove.Images.UncheckedDisabled = global::AV.Properties.Resources.tick_unchecked_disabled;
            this.chMove.Images.UncheckedNormal = global::AV.Properties.Resources.tick_unchecked;
            this.chMove.Images.UncheckedPressed = global::AV.Properties.Resources.tick_unchecked;
            this.chMove.Images.UncheckedTracking = global::AV.Properties.Resources.tick_unchecked;
            this.chMove.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.chMove.Location = new System.Drawing.Point(30, 80);
            this.chMove.Name = "chMove";
            this.chMove.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.chMove.Size = new System.Drawing.Size(350, 22);
            this.chMove.StateCommon.Padding = new System.Windows.Forms.Padding(10, -1, -1, -1);
            this.chMove.StateCommon.ShortText.Color1 = System.Drawing.Color.White;
            this.chMove.StateCommon.ShortText.Color2 = System.Drawing.Color.White;
            this.chMove.StateCommon.ShortText.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chMove.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.chMove.StateCommon.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.chMove.TabIndex = 234;
            this.chMove.Text = "Move to Always Allowed";
            this.chMove.Values.Text = "Move to Always Allowed";
            // 
            // PopUnquarantine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = global::AV.Properties.Resources.small_popup;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(400, 150);
            this.Controls.Add(this.chMove);
            this.Controls.Add(this.bnCancel);
            this.Controls.Add(this.bnYes);
            this.Controls.Add(this.lbAsk);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PopUnquarantine";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PopUnquarantine";
            this.ResumeLayout(false);
        }

        #endregion

    }
}
