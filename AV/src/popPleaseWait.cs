/*
 * A modeless "please wait" box shown over the main window while a long task runs, with an
 * optional progress bar that the task advances one step at a time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace AV
{
    public class popPleaseWait : Form
    {
        private KryptonWrapLabel lbMessage;
        private ProgressBar progress;
        /// <summary>
        /// The owner is used only to centre the box when it loads.
        /// </summary>
        private readonly BaseForm _owner;

        public popPleaseWait(string message, BaseForm owner)
        {
            InitializeComponent();
            _owner = owner;
            lbMessage.Text = message;
        }

        public void SetProgressBar(int max)
        {
            // The maximum is kept at least 1. For example, a task with 0 steps gets a maximum of
            // 1, and Value 0 stays valid.
            progress.Maximum = Math.Max(max, 1);
            progress.Value = 0;
            progress.Visible = true;
        }

        public void UpdateProgress()
        {
            // Steps past the maximum are ignored, since a Value above Maximum would throw
            // ArgumentOutOfRangeException.
            if (progress.Value < progress.Maximum)
                progress.Value++;
        }

        private void popPleaseWait_Load(object sender, EventArgs e)
        {
            // Load runs before the box is first drawn, so it appears over a visible owner.
            // Otherwise it stays centred on the screen.
            if (_owner != null && _owner.Visible)
                Window.CenterToForm(this, _owner);
        }

        private void InitializeComponent()
        {
            lbMessage = new KryptonWrapLabel();
            progress = new ProgressBar();
            SuspendLayout();
            lbMessage.AutoSize = false;
            lbMessage.Location = new Point(20, 20);
            lbMessage.Size = new Size(320, 40);
            lbMessage.StateCommon.TextColor = Skin.PopupsTextColor;
            lbMessage.TextAlign = ContentAlignment.MiddleCenter;
            progress.Location = new Point(20, 70);
            progress.Size = new Size(320, 16);
            progress.Visible = false;
            BackgroundImage = Properties.Resources.small_popup;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(360, 100);
            Controls.Add(lbMessage);
            Controls.Add(progress);
            FormBorderStyle = FormBorderStyle.None;
            Name = "popPleaseWait";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Load += popPleaseWait_Load;
            ResumeLayout(false);
        }
    }
}
