/*
 * Tells the user that the trial has expired and protection is off. The buy link opens the
 * product's purchase page; registration itself stays with the licence server.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AV.Translation;
using ComponentFactory.Krypton.Toolkit;

namespace AV
{
    public class popExpired : Form
    {
        private KryptonWrapLabel lbTitle;
        private KryptonWrapLabel lbText;
        private KryptonWrapLabel lbBuy;
        private Buttons.TabSettings bnClose;

        public popExpired(BaseForm baseFrm)
        {
            InitializeComponent();
            // Only a visible main window is used for centering; with none, the CenterScreen start
            // position set in InitializeComponent applies.
            if (baseFrm != null && baseFrm.Visible)
                Window.CenterToForm(this, baseFrm);
            // The title shows the product label, and the form's caption gets the same text in
            // InitializeComponent.
            lbTitle.Text = Setup.LabelSetup.LabelName;
            lbText.Text = Strings.Overview_lbSubscriptionExpired + Environment.NewLine + Strings.Overview_lbYourAtRisk;
            // With no buy link set, the label shows an empty string instead of null.
            lbBuy.Text = Helper.Global.BuyLink ?? "";
            bnClose.Text = Strings.Close;
        }

        private void lbBuy_Click(object sender, EventArgs e)
        {
            Helper.Helper.GotoWeb(Helper.Global.BuyLink);
        }

        private void bnClose_BtnClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Creates the labels and the Close button. It must run before the constructor fills in
        /// their texts. Sizes and positions are fixed pixels on a 440 by 205 client area.
        /// </summary>
        private void InitializeComponent()
        {
            lbTitle = new KryptonWrapLabel();
            lbText = new KryptonWrapLabel();
            lbBuy = new KryptonWrapLabel();
            bnClose = new Buttons.TabSettings();
            SuspendLayout();
            lbTitle.Location = new Point(20, 15);
            lbTitle.StateCommon.Font = new Font("Trebuchet MS", 14F, FontStyle.Bold);
            lbTitle.StateCommon.TextColor = Skin.PopupsTextColor;
            lbText.AutoSize = false;
            lbText.Location = new Point(20, 55);
            lbText.Size = new Size(400, 60);
            lbText.StateCommon.TextColor = Skin.PopupsTextColor;
            lbBuy.Cursor = Cursors.Hand;
            lbBuy.Location = new Point(20, 125);
            lbBuy.StateCommon.TextColor = Skin.LinksTextColor;
            lbBuy.Click += lbBuy_Click;
            bnClose.Location = new Point(300, 160);
            bnClose.Size = new Size(120, 30);
            bnClose.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            bnClose.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            bnClose.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            bnClose.BtnClick += bnClose_BtnClick;
            BackgroundImage = Properties.Resources.popExpired;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(440, 205);
            Controls.Add(lbTitle);
            Controls.Add(lbText);
            Controls.Add(lbBuy);
            Controls.Add(bnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "popExpired";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = Setup.LabelSetup.LabelName;
            ResumeLayout(false);
        }
    }
}
