/*
 * Common layout of the Manage and Tools hub pages: a title, a long text, one picture button with a
 * caption per page the hub leads to, the help link and icon, and the window buttons. Every click
 * goes to BaseFrm, which the host sets before the page is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AV.Buttons;
using ComponentFactory.Krypton.Toolkit;

namespace AV
{
    public class HubPage : UserControl
    {
        protected readonly KryptonWrapLabel lbTitle = new KryptonWrapLabel();
        protected readonly KryptonWrapLabel lbLongText = new KryptonWrapLabel();
        private readonly KryptonWrapLabel lbHelp = new KryptonWrapLabel();
        private readonly PictureBox pbHelp = new PictureBox();
        private readonly CloseMin btnMin = new CloseMin();
        private readonly CloseMin btnCloseX = new CloseMin();
        private int _tiles;

        public BaseForm BaseFrm { protected get; set; }

        protected HubPage()
        {
            SuspendLayout();
            BackgroundImage = Properties.Resources.Overview;
            BackgroundImageLayout = ImageLayout.Stretch;
            Size = new Size(850, 550);
            lbTitle.AutoSize = false;
            lbTitle.Location = new Point(125, 80);
            lbTitle.Size = new Size(600, 24);
            lbTitle.StateCommon.Font = new Font("Trebuchet MS", 14F, FontStyle.Bold);
            lbTitle.StateCommon.TextColor = Skin.LinksTextColor;
            lbTitle.TextAlign = ContentAlignment.MiddleCenter;
            lbLongText.AutoSize = false;
            lbLongText.Location = new Point(125, 110);
            lbLongText.Size = new Size(600, 40);
            lbLongText.StateCommon.TextColor = Skin.GlobalTextColor;
            lbLongText.TextAlign = ContentAlignment.MiddleCenter;
            lbHelp.Cursor = Cursors.Hand;
            lbHelp.Location = new Point(760, 490);
            lbHelp.StateCommon.TextColor = Skin.LinksTextColor;
            lbHelp.Text = Translation.Strings.btnHelp;
            lbHelp.Click += (s, e) => Helper.Helper.GotoWeb(Helper.Global.Support);
            pbHelp.BackColor = Color.Transparent;
            pbHelp.Cursor = Cursors.Hand;
            pbHelp.Image = Properties.Resources.main_help;
            pbHelp.Location = new Point(735, 490);
            pbHelp.Size = new Size(20, 20);
            pbHelp.Click += (s, e) => BaseFrm.OpenTransparentHelp(this);
            btnMin.Location = new Point(775, 0);
            btnMin.Size = new Size(30, 20);
            btnMin.BtnClick += (s, e) => BaseFrm.MinimazeForm();
            btnCloseX.Location = new Point(805, 0);
            btnCloseX.Size = new Size(30, 20);
            btnCloseX.BtnClick += (s, e) => BaseFrm.CloseXClick();
            MouseDown += (s, e) => BaseFrm.MoveMouse(e);
            Controls.AddRange(new Control[] { lbTitle, lbLongText, lbHelp, pbHelp, btnMin, btnCloseX });
            ResumeLayout(false);
        }

        /// <summary>
        /// Adds the next picture button with its caption and sub-caption; a click on either
        /// shows the page.
        /// </summary>
        protected void AddTile(Image image, Image imageActive, string text, string subText, Page page)
        {
            int x = 60 + (_tiles % 3) * 250, y = 170 + (_tiles / 3) * 160;
            _tiles++;
            var pb = new ImageButton { Image = image, ImageNormal = image, ImageTracking = imageActive, ImagePressed = imageActive, Location = new Point(x + 85, y), Size = new Size(64, 64), SizeMode = PictureBoxSizeMode.StretchImage, Cursor = Cursors.Hand, Name = page.ToString() };
            var lb = new KryptonWrapLabel { AutoSize = false, Location = new Point(x, y + 70), Size = new Size(234, 40), Text = text + (subText == null ? "" : Environment.NewLine + subText), TextAlign = ContentAlignment.TopCenter, Cursor = Cursors.Hand };
            lb.StateCommon.TextColor = Skin.GlobalTextColor;
            pb.Click += (s, e) => BaseFrm.ShowPage(page);
            lb.Click += (s, e) => BaseFrm.ShowPage(page);
            Controls.Add(pb);
            Controls.Add(lb);
        }

        /// <summary>
        /// Moves the shared header controls onto this page, as the other pages' constructors do.
        /// </summary>
        protected void AddHeader(Control[] header)
        {
            Controls.AddRange(header);
        }
    }
}
