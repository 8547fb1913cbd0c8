/*
 * Shown for an exception nothing else caught. The exception is already in the log; Send posts the
 * bug report (with the log) to the backoffice through Program.Send, then the window closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AV
{
    public class CrashReporter : Form
    {
        private Label lbText;
        private TextBox tbDetails;
        private Button bnSend;
        private Button bnClose;

        /// <summary>
        /// The details box shows the full exception text, with its stack trace and inner
        /// exceptions.
        /// </summary>
        public CrashReporter(Exception ex)
        {
            InitializeComponent();
            lbText.Text = Setup.LabelSetup.LabelName + " ran into an unexpected error. Send an error report so it can be fixed?";
            tbDetails.Text = ex.ToString();
        }

        /// <summary>
        /// The wait cursor stays on while Program.Send runs on the UI thread. The window closes
        /// after the send.
        /// </summary>
        private void bnSend_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            Program.Send(false);
            Close();
        }

        private void InitializeComponent()
        {
            lbText = new Label();
            tbDetails = new TextBox();
            bnSend = new Button();
            bnClose = new Button();
            SuspendLayout();
            lbText.Location = new Point(12, 12);
            lbText.Size = new Size(460, 36);
            tbDetails.Location = new Point(12, 52);
            tbDetails.Multiline = true;
            tbDetails.ReadOnly = true;
            tbDetails.ScrollBars = ScrollBars.Vertical;
            tbDetails.Size = new Size(460, 160);
            bnSend.Location = new Point(276, 222);
            bnSend.Size = new Size(110, 28);
            bnSend.Text = "Send report";
            bnSend.Click += bnSend_Click;
            bnClose.DialogResult = DialogResult.Cancel;
            bnClose.Location = new Point(392, 222);
            bnClose.Size = new Size(80, 28);
            bnClose.Text = "Close";
            AcceptButton = bnSend;
            CancelButton = bnClose;
            ClientSize = new Size(484, 262);
            Controls.Add(lbText);
            Controls.Add(tbDetails);
            Controls.Add(bnSend);
            Controls.Add(bnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "CrashReporter";
            StartPosition = FormStartPosition.CenterScreen;
            Text = Setup.LabelSetup.LabelName;
            TopMost = true;
            ResumeLayout(false);
        }
    }
}
