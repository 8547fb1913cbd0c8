/*
 * A small modal notice: one message and an OK button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AV.Translation;
using ComponentFactory.Krypton.Toolkit;

namespace AV
{
    public class popPlease : Form
    {
        private KryptonWrapLabel lbMessage;
        private Buttons.TabSettings bnOk;

        public popPlease(string message)
        {
            // The controls exist only once InitializeComponent has run, so the texts are set after
            // it.
            InitializeComponent();
            lbMessage.Text = message;
            bnOk.Text = Strings.OK;
        }

        private void bnOk_BtnClick(object sender, EventArgs e)
        {
            // Setting DialogResult ends a ShowDialog call, and Close also closes the notice when
            // it was opened with Show.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            lbMessage = new KryptonWrapLabel();
            bnOk = new Buttons.TabSettings();
            SuspendLayout();
            lbMessage.AutoSize = false;
            lbMessage.Location = new Point(20, 20);
            lbMessage.Size = new Size(360, 70);
            lbMessage.StateCommon.TextColor = Skin.PopupsTextColor;
            lbMessage.TextAlign = ContentAlignment.MiddleCenter;
            bnOk.Location = new Point(140, 105);
            bnOk.Size = new Size(120, 30);
            bnOk.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            bnOk.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            bnOk.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            bnOk.BtnClick += bnOk_BtnClick;
            BackgroundImage = Properties.Resources.small_popup;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(400, 150);
            Controls.Add(lbMessage);
            Controls.Add(bnOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "popPlease";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = Setup.LabelSetup.LabelName;
            TopMost = true;
            ResumeLayout(false);
        }
    }
}
