/*
 * Shows a borderless help window whose background picture is chosen by the type of the screen
 * control passed in. A single button closes the window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AV.Buttons;

namespace AV
{
    public class popHelp : Form
    {
        #region Designer
        private IContainer components = null;
        private CloseMinHelp btnCloseX;

        #endregion

        public popHelp(UserControl ctrl)
        {
            InitializeComponent();
            // A null control shows the overview picture. A control of any other type keeps the
            // manage picture set in InitializeComponent.
            if (ctrl != null)
            {
                if (ctrl is Manage)
                    BackgroundImage = Properties.Resources.help_manage;
                else if (ctrl is Overview)
                    BackgroundImage = Properties.Resources.help_overview;
                else if (ctrl is Tools)
                    BackgroundImage = Properties.Resources.help_tools;
            }
            else
                BackgroundImage = Properties.Resources.help_overview;
        }

        private void btnCloseX_BtnClick(object sender, EventArgs e)
        {
            // The window has no border or title bar, so this button is its only built-in way to
            // close.
            this.Close();
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCloseX = new AV.Buttons.CloseMinHelp();
            this.SuspendLayout();
            // 
            // btnCloseX
            // 
            this.btnCloseX.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCloseX.Location = new System.Drawing.Point(802, 22);
            this.btnCloseX.Name = "btnCloseX";
            this.btnCloseX.Size = new System.Drawing.Size(25, 25);
            this.btnCloseX.TabIndex = 109;
            this.btnCloseX.BtnClick += new System.EventHandler(this.btnCloseX_BtnClick);
            // 
            // popHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = global::AV.Properties.Resources.help_manage;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(850, 550);
            this.Controls.Add(this.btnCloseX);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "popHelp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "popHelpOverview";
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
    }
}
