/*
 * Runs the free-trial registration dialog. The e-mail box shows grey placeholder text, which the
 * Enter, Leave and TextChanged handlers clear, restore and recolour. Send treats the placeholder
 * as empty and checks the address with MailAddress. It then posts form-encoded data to the
 * back-office link: MAC address, culture, label id, application version and the escaped address.
 * The dialog closes only after a response has been read. Any exception is logged and the dialog
 * stays open, so the user can try again.
 */
using System;
using System.Drawing;
using System.Text;
using System.Net.Mail;
using System.Net;
using System.IO;
using System.Windows.Forms;
using Helper;
using AV.Translation;

namespace AV
{
    public class popSendMail : Form
    {
        public popSendMail()
        {
            InitializeComponent();
            kryptonWrapLabel1.Text = String.Format(Strings.popSendMail_InitializeComponent_Antivirus_Free_Trial_Registration,Setup.LabelSetup.LabelName);
            kryptonWrapLabel2.Text = String.Format(Strings.popSendMail_InitializeComponent_,Setup.LabelSetup.LabelName);
            // The Enter handler is detached while the placeholder is set and focus is moved, so
            // those steps cannot clear the placeholder; it is reattached before SetSkin.
            txEmail.Enter -= txEmail_Enter;
            bnSend.Text = Strings.Start_Trial;
            txEmail.Text = Strings.SendMail_BoxText;
            DimmedTextColor();
            txEmail.Select(txEmail.Text.Length,0);
            bnSend.Focus();
            txEmail.Enter += txEmail_Enter;
            SetSkin();
        }

        void SetSkin()
        {
            kryptonWrapLabel1.StateCommon.TextColor = Skin.PopupsTextColor;
            kryptonWrapLabel2.StateCommon.TextColor = Skin.GlobalTextColor;
        }
        private void bnSend_BtnClick(object sender, EventArgs e)
        {
            // Both an empty box and the untouched placeholder count as no input, and nothing is
            // sent.
            if (string.IsNullOrEmpty(txEmail.Text) || txEmail.Text == Strings.SendMail_BoxText)
                return;

            // A failed check sends nothing; the error icon appears only for malformed text, as set
            // in IsEmailValid.
            if (!IsEmailValid())
                return;

            var data = GetData();
            var request = WebRequest.Create(Setup.LabelSetup.BackofficeLink);
            var byteArray = Encoding.UTF8.GetBytes(data);
            request.Method = "POST";
            // The timeout is 10000 ms, or 10 seconds, and applies to getting both the request
            // stream and the response.
            request.Timeout = 10000;
            request.ContentType = "application/x-www-form-urlencoded";
            // ContentLength is the UTF-8 byte count, not the character count, so it matches what
            // is written below.
            request.ContentLength = byteArray.Length;

            try
            {
                using (var dataStream = request.GetRequestStream())
                {
                    dataStream.Write(byteArray, 0, byteArray.Length);

                    // The body is read and discarded and never checked. For an HTTP request, an
                    // error status makes GetResponse throw a WebException, which the catch below
                    // handles.
                    using (var response = request.GetResponse())
                    {
                        using (var stream = response.GetResponseStream())
                        {
                            using (var reader = new StreamReader(stream))
                            {
                                reader.ReadToEnd();
                            }
                        }
                    }
                    
                    // Reached only when writing the request and reading the response both
                    // succeeded.
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged; the user sees no error and the dialog stays open.
                Logger.AppendLine(ex.Message, "Send", true);
            }
        }

        string GetData()
        {
            return string.Format(
                                "trialmail=1&mac={0}&language={1}&labelid={2}&appver={3}&mail={4}",
                                Helper.Helper.GetMacAddress(),
                                Helper.Helper.MyCultureInfo(),
                                1035,
                                Helper.Helper.ApplicationVersionStr,
                                Uri.EscapeDataString(txEmail.Text));
        }
        private void btnCloseX_BtnClick(object sender, EventArgs e)
        {
            Close();
        }

        private void txEmail_Enter(object sender, EventArgs e)
        {
            // Clears the box on focus only while it holds exactly the placeholder, so a typed
            // address survives.
            if (txEmail.Text == Strings.SendMail_BoxText)
                txEmail.Text = "";
        }

        void NormalTextColor()
        {
            txEmail.StateCommon.Content.Color1 = Color.Black;
        }

        private void txEmail_Leave(object sender, EventArgs e)
        {
            // Puts the placeholder back, in grey, when the box is left empty.
            if (txEmail.Text == Strings.SendMail_BoxText || string.IsNullOrEmpty(txEmail.Text))
            {
                txEmail.Text = Strings.SendMail_BoxText;
                DimmedTextColor();
            }
        }

        void DimmedTextColor()
        {
            txEmail.StateCommon.Content.Color1 = Color.DarkGray;
        }

        private void txEmail_TextChanged(object sender, EventArgs e)
        {
            // The colour follows the text, so typing the exact placeholder text also dims it.
            if (txEmail.Text == Strings.SendMail_BoxText)
                DimmedTextColor();
            else
                NormalTextColor();

            // Any edit clears a shown validation error until the next Send.
            errorProvider.SetError(txEmail, "");
        }

        MailAddress _address;

        /// <summary>
        /// Empty or null text makes MailAddress throw ArgumentException, which returns false with
        /// no message. Malformed text throws FormatException, which shows TxtInvalidEmail beside
        /// the box.
        /// </summary>
        bool IsEmailValid()
        {
            try
            {
                _address = new MailAddress(txEmail.Text);
                errorProvider.SetError(txEmail, "");

                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (FormatException)
            {
                string msg = Strings.TxtInvalidEmail;
                errorProvider.SetError(txEmail, msg);
                return false;
            }
        }

        private void btnMin_BtnClick(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        #region Designer

        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txEmail;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel kryptonWrapLabel2;
        private Buttons.RedRegister bnSend;
        private Buttons.CloseMin btnCloseX;
        private Buttons.CloseMin btnMin;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel kryptonWrapLabel1;
        private ErrorProvider errorProvider;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txEmail = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kryptonWrapLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.btnCloseX = new Buttons.CloseMin();
            this.bnSend = new Buttons.RedRegister();
            this.btnMin = new Buttons.CloseMin();
            this.pictureBox1 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.kryptonWrapLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.errorProvider = new ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // txEmail
            // 
            this.txEmail.Location = new Point(125, 260);
            this.txEmail.MinimumSize = new Size(222, 26);
            this.txEmail.Name = "txEmail";
            this.txEmail.Size = new Size(222, 26);
            this.txEmail.StateCommon.Border.Color1 = Color.Black;
            this.txEmail.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.txEmail.StateCommon.Border.Rounding = 5;
            this.txEmail.StateCommon.Content.Color1 = Color.Black;
            this.txEmail.StateCommon.Content.Font = new Font("Trebuchet MS", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.txEmail.TabIndex = 1;
            this.txEmail.Text = "Please enter your Email";
            this.txEmail.TextChanged += new EventHandler(this.txEmail_TextChanged);
            this.txEmail.Enter += new EventHandler(this.txEmail_Enter);
            this.txEmail.Leave += new EventHandler(this.txEmail_Leave);
            // 
            // kryptonWrapLabel2
            // 
            this.kryptonWrapLabel2.AutoEllipsis = true;
            this.kryptonWrapLabel2.AutoSize = false;
            this.kryptonWrapLabel2.Font = new Font("Trebuchet MS", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.kryptonWrapLabel2.ForeColor = Color.White;
            this.kryptonWrapLabel2.Location = new Point(40, 161);
            this.kryptonWrapLabel2.Name = "kryptonWrapLabel2";
            this.kryptonWrapLabel2.Size = new Size(520, 72);
            this.kryptonWrapLabel2.StateCommon.Font = new Font("Trebuchet MS", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.kryptonWrapLabel2.StateCommon.TextColor = Color.White;
            this.kryptonWrapLabel2.Text = "Please enter your email address below in order to\r\nstart using your FREE Northwind Defender Trial Version";
            this.kryptonWrapLabel2.TextAlign = ContentAlignment.TopCenter;
            // 
            // btnCloseX
            // 
            this.btnCloseX.BackColor = Color.Transparent;
            this.btnCloseX.Cursor = Cursors.Hand;
            this.btnCloseX.Location = new Point(555, 1);
            this.btnCloseX.Name = "btnCloseX";
            this.btnCloseX.Size = new Size(45, 20);
            this.btnCloseX.TabIndex = 2;
            this.btnCloseX.BtnClick += new EventHandler(this.btnCloseX_BtnClick);
            // 
            // bnSend
            // 
            this.bnSend.BackColor = Color.Transparent;
            this.bnSend.IsScanning = false;
            this.bnSend.Location = new Point(365, 260);
            this.bnSend.Name = "bnSend";
            this.bnSend.Size = new Size(116, 26);
            this.bnSend.TabIndex = 0;
            this.bnSend.TextColor = Color.White;
            this.bnSend.BtnClick += new EventHandler(this.bnSend_BtnClick);
            // 
            // btnMin
            // 
            this.btnMin.BackColor = Color.Transparent;
            this.btnMin.Cursor = Cursors.Hand;
            this.btnMin.Location = new Point(525, 0);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new Size(30, 20);
            this.btnMin.TabIndex = 10;
            this.btnMin.BtnClick += new EventHandler(this.btnMin_BtnClick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Image = Properties.Resources.line_email;
            this.pictureBox1.Location = new Point(41, 242);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(519, 2);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 51;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = Color.Transparent;
            this.pictureBox2.Image = Properties.Resources.line_email;
            this.pictureBox2.Location = new Point(41, 303);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(519, 2);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 52;
            this.pictureBox2.TabStop = false;
            // 
            // kryptonWrapLabel1
            // 
            this.kryptonWrapLabel1.AutoEllipsis = true;
            this.kryptonWrapLabel1.AutoSize = false;
            this.kryptonWrapLabel1.Font = new Font("Trebuchet MS", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.kryptonWrapLabel1.ForeColor = Color.FromArgb(255, 84, 84);
            this.kryptonWrapLabel1.Location = new Point(40, 88);
            this.kryptonWrapLabel1.Name = "kryptonWrapLabel1";
            this.kryptonWrapLabel1.Size = new Size(520, 70);
            this.kryptonWrapLabel1.StateCommon.Font = new Font("Trebuchet MS", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.kryptonWrapLabel1.StateCommon.TextColor = Color.FromArgb(255, 84, 84);
            this.kryptonWrapLabel1.Text = "Antivirus Free Trial Registration";
            this.kryptonWrapLabel1.TextAlign = ContentAlignment.TopCenter;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // popSendMail
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackgroundImage = Properties.Resources.email_popup;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(600, 400);
            this.Controls.Add(this.kryptonWrapLabel1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnMin);
            this.Controls.Add(this.btnCloseX);
            this.Controls.Add(this.bnSend);
            this.Controls.Add(this.kryptonWrapLabel2);
            this.Controls.Add(this.txEmail);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "popSendMail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "popSendMail";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
