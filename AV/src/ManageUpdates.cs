/*
 * A Windows Forms page that shows the threat-definition version, the minutes since the last
 * definition update, the update schedule and the installed program version, and offers buttons to
 * check for definition or program updates. The constructor builds the controls, replaces their
 * placeholder text with localized strings and applies skin colors. UpdateGui refreshes the three
 * changing values from Global.Proxy and Global.Settings, and it runs again after each update
 * action on this page. Every button and mouse handler goes through BaseFrm, so BaseFrm must be set
 * before the user can interact with the page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using static AvSrvEngine.SavapiHelper;
using AV.Translation;
using ComponentFactory.Krypton.Toolkit;
using Helper;
using AV.Buttons;

namespace AV
{
    /// <summary>
    /// Holds a reference to every child control that InitializeComponent creates, so the
    /// constructor, SetSkin and UpdateGui can set texts, colors and the enabled state after the
    /// layout is built.
    /// </summary>
    public class ManageUpdates : UserControl
    {
        private IContainer components;
        private CloseMin btnCloseX;
        private CloseMin btnMin;
        private KryptonWrapLabel lbManageTitle;
        private KryptonWrapLabel lbManageLongText;
        private KryptonWrapLabel lbUpdates;
        private KryptonWrapLabel lbFromHere;
        private KryptonWrapLabel lbThreathDefinitions;
        private KryptonWrapLabel lbDefVersion;
        private KryptonWrapLabel lbDefUpdate;
        private KryptonWrapLabel lbUpdateFrequency;
        /// <summary>
        /// Shows Global.Proxy.DefinitionsVersion. It is rewritten on every UpdateGui call.
        /// </summary>
        private KryptonWrapLabel lbVersionDef;
        /// <summary>
        /// Shows the rounded number of minutes since Global.Settings.UpdateDate. The count is
        /// computed only when UpdateGui runs, so it does not advance while the page stays open.
        /// </summary>
        private KryptonWrapLabel lbUpdate;
        /// <summary>
        /// Holds the decoded schedule text, plus an optional on-service-start suffix. SetSkin gives
        /// it the link color.
        /// </summary>
        private KryptonWrapLabel lbFrequency;
        /// <summary>
        /// UpdateGui recomputes its Enabled state from the engine state after every refresh.
        /// </summary>
        private TabSettings btnCheckForNewer;
        private TabSettings btnReapply;
        private KryptonWrapLabel lbSoftware;
        private KryptonWrapLabel lbSoftVersion;
        private KryptonWrapLabel lbUpdateStatus;
        private KryptonWrapLabel lbVersionSoft;
        private KryptonWrapLabel lbTekuci;
        /// <summary>
        /// Its font is rebuilt at 8 points in SetSkin for the Danish culture only.
        /// </summary>
        private TabSettings btnCheckForAVUpdates;
        private TabSettings btnBack;
        public KryptonWrapLabel lbPhone;
        private PictureBox pictureBox1;
        /// <summary>
        /// Public, like lbPhone. Clicking it opens the Global.Support address through lbHelp_Click.
        /// </summary>
        public KryptonWrapLabel lbHelp;

        #region Start
        /// <summary>
        /// The host form. Closing, minimizing, dragging, navigating, dimming and update dialogs are
        /// all delegated to it.
        /// </summary>
        public BaseForm BaseFrm { get; set; }

        /// <summary>
        /// InitializeComponent must run first because it creates the labels that the following
        /// lines fill. The designer's placeholder texts are replaced here, and several strings are
        /// formatted with the product label name.
        /// </summary>
        public ManageUpdates()
        {
            InitializeComponent();
            // String.Format inserts the label name into the localized template. If the template
            // has no placeholder, the extra argument is ignored.
            lbManageTitle.Text = String.Format(Strings.Manage_lbManage, Setup.LabelSetup.LabelName);
            lbManageLongText.Text = Strings.Manage_lbManageLongText;

            lbUpdates.Text = String.Format(Strings.Manage_lbUpdates, Setup.LabelSetup.LabelName);
            lbFromHere.Text = String.Format(Strings.ManageUpdates_InitializeComponent_From_here__you_can_control, Setup.LabelSetup.LabelName);

            lbSoftware.Text = String.Format(Strings.ManageUpdates_InitializeComponent_Antivirus_Software, Setup.LabelSetup.LabelName);
            lbThreathDefinitions.Text = Strings.ManageUpdates_InitializeComponent_Threath_Definitions_Update;
            lbSoftware.Text = String.Format(Strings.ManageUpdates_InitializeComponent_Antivirus_Software, Setup.LabelSetup.LabelName);
            lbDefVersion.Text = Strings.ManageUpdates_InitializeComponent_Definition_version_;
            lbDefUpdate.Text = Strings.ManageUpdates_InitializeComponent_Definition_last_update_;
            lbUpdateFrequency.Text = Strings.ManageUpdates_InitializeComponent_Update_frequency_;
            lbSoftVersion.Text = String.Format(Strings.ManageUpdates_InitializeComponent_Antivirus_software_version_, Setup.LabelSetup.LabelName);
            lbUpdateStatus.Text = Strings.ManageUpdates_InitializeComponent_Update_status_;
            lbTekuci.Text = Strings.ManageUpdates_InitializeComponent_Current_version_installed;

            btnCheckForNewer.Text = Strings.btnCheckForNewer;
            btnReapply.Text = Strings.btnReapply;
            btnCheckForAVUpdates.Text = String.Format(Strings.btnCheckForAVUpdates, Setup.LabelSetup.LabelName);
            btnBack.Text = Strings.Back;

            // Set once at construction. UpdateGui never touches this label, so it keeps the
            // version read here.
            lbVersionSoft.Text = Helper.Helper.ApplicationVersionStr;

            lbHelp.Text = Strings.btnHelp;

            // Runs after the texts are set. Its colors overwrite the StateCommon colors fixed in
            // InitializeComponent.
            SetSkin();
        }
        /// <summary>
        /// Must run after InitializeComponent, because it assigns StateCommon.TextColor on labels
        /// that must already exist. It changes colors and one font and sets no text.
        /// </summary>
        private void SetSkin()
        {
            // The title and the two value labels get the link color, and every other label gets
            // the global text color.
            lbManageTitle.StateCommon.TextColor = lbFrequency.StateCommon.TextColor = lbVersionSoft.StateCommon.TextColor = Skin.LinksTextColor;

            #region 1
            // The culture string is compared with "da" exactly. Any other value, including a
            // regional form, falls through the switch without a change.
            string myCulture = Helper.Helper.MyCultureInfo();
            // Only the Danish culture changes this button's font, from the designer's 9 points
            // down to 8 points. Every other culture keeps the designer font.
            switch (myCulture)
            {
                case "da":
                    // The new Font object replaces the one set in InitializeComponent. Name, style
                    // and unit stay the same, and only the size drops.
                    btnCheckForAVUpdates.Font = new Font("Trebuchet MS", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
                    break;
            }
            #endregion
            // A chained assignment evaluates from right to left, so all thirteen labels receive
            // the same GlobalTextColor value. lbPhone and lbHelp are in neither this list nor the
            // link-color list, so they keep the white set in InitializeComponent.
            lbManageLongText.StateCommon.TextColor =
            lbUpdates.StateCommon.TextColor =
            lbFromHere.StateCommon.TextColor =
            lbThreathDefinitions.StateCommon.TextColor =
            lbDefUpdate.StateCommon.TextColor =
            lbUpdateFrequency.StateCommon.TextColor =
            lbVersionDef.StateCommon.TextColor =
            lbUpdate.StateCommon.TextColor =
            lbSoftware.StateCommon.TextColor =
            lbSoftVersion.StateCommon.TextColor =
            lbUpdateStatus.StateCommon.TextColor =
            lbTekuci.StateCommon.TextColor =
            lbDefVersion.StateCommon.TextColor = Skin.GlobalTextColor;
        }

        /// <summary>
        /// Public so the host can refresh the page. It also runs after each update attempt here.
        /// </summary>
        public void UpdateGui()
        {

            // The string is shown exactly as the proxy returns it, with no formatting.
            lbVersionDef.Text = Global.Proxy.DefinitionsVersion;
            // DateTime.MinValue means no update date was recorded, so the code falls back to
            // midnight today. At 14:30 that gives 870 minutes. Convert.ToInt32 rounds to the
            // nearest integer, and on exact halves it rounds to even, so 90.5 becomes 90.
            DateTime lastupddate = Global.Settings.UpdateDate != DateTime.MinValue
                                   ? Global.Settings.UpdateDate
                                   : DateTime.Today;
            // The subtraction uses local time on both sides. A recorded date later than now gives
            // a negative minute count, for example -5 for a date five minutes ahead.
            lbUpdate.Text = String.Format(Strings.ManageUpdates_UpdateGui__0__minutes_ago,
                                          Convert.ToInt32((DateTime.Now - lastupddate).TotalMinutes));

            // The setting packs three cases into one integer. -1 means manual. A value above 100
            // means minutes offset by 100, so 130 shows 30 minutes. Any other value is shown as
            // hours, so 6 shows 6 hours and 100 shows 100 hours.
            int interval = Global.Settings.DefinitionsUpdateInterval;
            // The checks run in order: exactly -1 first, then above 100, then everything else.
            if (interval == -1)
                lbFrequency.Text = Strings.Manually;
            else if (interval > 100)
            {
                lbFrequency.Text = String.Format(Strings.ManageUpdates_UpdateGui__0__minutes, interval - 100);
            }
            else
            {
                // Values of zero or below that are not -1 also land here, so 0 shows "0 hours" and
                // -2 shows "-2 hours".
                lbFrequency.Text = String.Format(Strings.ManageUpdates_UpdateGui__0__hours, interval);

            }
            // This suffix is appended to whichever schedule text was chosen above, including
            // "manual".
            if (Global.Settings.CheckForUpdatesOnServiceStart)
                lbFrequency.Text += " " + Strings.TxtOnServiceStart;
            // The definition-update button is disabled only in the Error engine state. Every
            // other state enables it.
            btnCheckForNewer.Enabled = !(Global.Proxy.SavapiState == SavapiState.Error);
        }
        #endregion Start
        /// <summary>
        /// Adds the host's shared header controls to this page. In Windows Forms a control has only
        /// one parent, so adding a control here removes it from its previous container. The scan
        /// label is hidden on this page.
        /// </summary>
        public ManageUpdates(KryptonWrapLabel lbOverview, KryptonWrapLabel lbScan, KryptonWrapLabel lbManage, KryptonWrapLabel lbTools, KryptonWrapLabel lbVer, KryptonWrapLabel lbDotCom, KryptonWrapLabel lbSettings, PictureBox pbSettings, KryptonBorderEdge kbBorder1, KryptonBorderEdge kbBorder2)
            : this()
        {
            Controls.Add(lbOverview);
            Controls.Add(lbScan);
            Controls.Add(lbManage);
            Controls.Add(lbTools);
            Controls.Add(lbVer);
            Controls.Add(lbDotCom);
            Controls.Add(lbSettings);
            Controls.Add(pbSettings);
            Controls.Add(kbBorder1);
            Controls.Add(kbBorder2);
            // Only the Visible flag changes, so the label is still a child of this page while it
            // is hidden.
            lbScan.Visible = false;
        }
        private void btnCloseX_BtnClick(object sender, EventArgs e)
        {
            // Every handler from here down dereferences BaseFrm with no null check, so a click on
            // a page whose BaseFrm was never assigned throws NullReferenceException.
            BaseFrm.CloseXClick();
        }

        private void btnMin_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.MinimazeForm();
        }

        private void ManageUpdates_MouseDown(object sender, MouseEventArgs e)
        {
            // Fires only for presses on the page's own surface. A press that lands on a child
            // label or button goes to that child and does not reach this handler.
            BaseFrm.MoveMouse(e);
        }

        private void btnBack_BtnClick(object sender, EventArgs e)
        {
            // Hands navigation to the host, which switches back to the Manage page. This page does
            // no cleanup or refresh of its own.
            BaseFrm.ShowPage(Page.Manage);
        }

        private void lbHelp_Click(object sender, EventArgs e)
        {
            // Opens the Global.Support address through the helper. No trial or registration check
            // applies here.
            Helper.Helper.GotoWeb((Global.Support));
        }

        private void btnCheckForNewer_BtnClick(object sender, EventArgs e)
        {
            // The trial notice is shown only when the product is both unregistered and past its
            // trial. A registered copy never reaches this branch.
            if ((!Global.IsRegistered) && Global.TrialExpired)
            {
                // The early return skips TryUpdate, so no popup opens and UpdateGui does not run.
                BaseFrm.ShowTrialExpired();
                return;
            }
            TryUpdate();
        }
        /// <summary>
        /// StartPosition must be Manual so that the location set by CenterToForm is used.
        /// ShowDialog blocks until the popup closes, and only then is the host undimmed and the
        /// page refreshed with the new values.
        /// </summary>
        private void TryUpdate()
        {
            BaseFrm.DimAll();
            // The popup is created anew on each click and is not kept between clicks.
            PopUpdate pop = new PopUpdate(false) { StartPosition = FormStartPosition.Manual };
            Window.CenterToForm(pop, BaseFrm);
            // A form shown with ShowDialog is hidden, not disposed, when it closes. The explicit
            // Dispose on the next line releases it.
            pop.ShowDialog();
            pop.Dispose();
            // UnDimAll is called only after the popup has closed. If ShowDialog throws, it is
            // skipped, and so are Dispose and the refresh.
            BaseFrm.UnDimAll();
            // This is the step that redraws the version, minutes and schedule labels with whatever
            // the popup changed.
            UpdateGui();
        }

        private void btnCheckForAVUpdates_BtnClick(object sender, EventArgs e)
        {
            // This is the same registration and trial gate as btnCheckForNewer_BtnClick. An
            // expired, unregistered copy gets the notice and returns before the cursor changes.
            if ((!Global.IsRegistered) && Global.TrialExpired)
            {
                BaseFrm.ShowTrialExpired();
                return;
            }
            try
            {
                // Sets the cursor on this control only, not on the host form.
                Cursor = Cursors.WaitCursor;
                DateTime startTime = DateTime.Now;
                // Pumps the message loop for about five seconds with 30 ms pauses, so the form
                // keeps repainting under the wait cursor.
                while ((DateTime.Now - startTime).Seconds < 5)
                {
                    Application.DoEvents();
                    Thread.Sleep(30);
                }
                // Dimming starts only after the wait loop ends. The nested try makes sure UnDimAll
                // runs even if UpdateAvailable or UpdateApp throws.
                BaseFrm.DimAll();
                // Whatever LocalSettings.UpdateAvailable returns is passed on to the host, which
                // handles the program update.
                try
                {
                    // UpdateAvailable is called here, after the wait and the dimming. Its result
                    // goes straight to the host without being inspected.
                    BaseFrm.UpdateApp(LocalSettings.UpdateAvailable());
                }
                finally
                {
                    BaseFrm.UnDimAll();
                }
            }
            finally
            {
                // The finally block restores the cursor even when the update call throws.
                Cursor = Cursors.Default;
            }
            // Runs only when no exception escaped the try blocks. After a throw, the cursor and
            // dimming are restored, but the page is not refreshed.
            UpdateGui();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when it is non-null. The base class then
            // releases the control's own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Must run even when disposing is false, so the base control can release its window
            // handle and other resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a fixed 850 by 550 page with DPI auto-scaling at 96 DPI. SuspendLayout and
        /// BeginInit hold back layout until every child is configured, and they are released at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            lbManageTitle = new KryptonWrapLabel();
            lbManageLongText = new KryptonWrapLabel();
            lbUpdates = new KryptonWrapLabel();
            lbFromHere = new KryptonWrapLabel();
            lbThreathDefinitions = new KryptonWrapLabel();
            lbDefVersion = new KryptonWrapLabel();
            lbDefUpdate = new KryptonWrapLabel();
            lbUpdateFrequency = new KryptonWrapLabel();
            lbVersionDef = new KryptonWrapLabel();
            lbUpdate = new KryptonWrapLabel();
            lbFrequency = new KryptonWrapLabel();
            lbSoftware = new KryptonWrapLabel();
            lbSoftVersion = new KryptonWrapLabel();
            lbUpdateStatus = new KryptonWrapLabel();
            lbVersionSoft = new KryptonWrapLabel();
            lbTekuci = new KryptonWrapLabel();
            btnBack = new TabSettings();
            btnCheckForAVUpdates = new TabSettings();
            btnReapply = new TabSettings();
            btnCheckForNewer = new TabSettings();
            btnMin = new CloseMin();
            btnCloseX = new CloseMin();
            lbPhone = new KryptonWrapLabel();
            pictureBox1 = new PictureBox();
            lbHelp = new KryptonWrapLabel();
            ((ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // lbManageTitle
            // 
            lbManageTitle.AutoEllipsis = true;
            lbManageTitle.AutoSize = false;
            lbManageTitle.Font = new Font("Trebuchet MS", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbManageTitle.ForeColor = Color.FromArgb(255, 84, 84);
            lbManageTitle.Location = new Point(125, 80);
            lbManageTitle.Name = "lbManageTitle";
            lbManageTitle.Size = new Size(600, 24);
            lbManageTitle.StateCommon.Font = new Font("Trebuchet MS", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbManageTitle.StateCommon.TextColor = Color.FromArgb(255, 84, 84);
            lbManageTitle.Text = "MANAGE ANTIVIRUS";
            lbManageTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbManageLongText
            // 
            lbManageLongText.AutoEllipsis = true;
            lbManageLongText.AutoSize = false;
            lbManageLongText.Font = new Font("Trebuchet MS", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbManageLongText.ForeColor = Color.White;
            lbManageLongText.Location = new Point(0, 114);
            lbManageLongText.Name = "lbManageLongText";
            lbManageLongText.Size = new Size(850, 36);
            lbManageLongText.StateCommon.Font = new Font("Trebuchet MS", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbManageLongText.StateCommon.TextColor = Color.White;
            lbManageLongText.Text = "Manage your history, quarantine, blocked risks, allowed risks and schedule scans of your computerof your computer";
            lbManageLongText.TextAlign = ContentAlignment.TopCenter;
            // 
            // lbUpdates
            // 
            lbUpdates.AutoEllipsis = true;
            lbUpdates.AutoSize = false;
            lbUpdates.Font = new Font("Trebuchet MS", 13F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbUpdates.ForeColor = Color.White;
            lbUpdates.Location = new Point(125, 204);
            lbUpdates.Name = "lbUpdates";
            lbUpdates.Size = new Size(600, 23);
            lbUpdates.StateCommon.Font = new Font("Trebuchet MS", 13F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbUpdates.StateCommon.TextColor = Color.White;
            lbUpdates.Text = "Antivirus updates";
            lbUpdates.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbFromHere
            // 
            lbFromHere.AutoEllipsis = true;
            lbFromHere.AutoSize = false;
            lbFromHere.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbFromHere.ForeColor = Color.White;
            lbFromHere.Location = new Point(0, 235);
            lbFromHere.Name = "lbFromHere";
            lbFromHere.Size = new Size(850, 40);
            lbFromHere.StateCommon.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbFromHere.StateCommon.TextColor = Color.White;
            lbFromHere.Text = "From here, you can control how Antivirus updates itself on your computer";
            lbFromHere.TextAlign = ContentAlignment.TopCenter;
            // 
            // lbThreathDefinitions
            // 
            lbThreathDefinitions.AutoEllipsis = true;
            lbThreathDefinitions.AutoSize = false;
            lbThreathDefinitions.Font = new Font("Trebuchet MS", 13F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbThreathDefinitions.ForeColor = Color.White;
            lbThreathDefinitions.Location = new Point(0, 275);
            lbThreathDefinitions.Name = "lbThreathDefinitions";
            lbThreathDefinitions.Size = new Size(425, 23);
            lbThreathDefinitions.StateCommon.Font = new Font("Trebuchet MS", 13F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbThreathDefinitions.StateCommon.TextColor = Color.White;
            lbThreathDefinitions.Text = "Threath Definitions Update";
            lbThreathDefinitions.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbDefVersion
            // 
            lbDefVersion.AutoEllipsis = true;
            lbDefVersion.AutoSize = false;
            lbDefVersion.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbDefVersion.ForeColor = Color.White;
            lbDefVersion.Location = new Point(40, 302);
            lbDefVersion.Name = "lbDefVersion";
            lbDefVersion.Size = new Size(180, 40);
            lbDefVersion.StateCommon.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbDefVersion.StateCommon.TextColor = Color.White;
            lbDefVersion.Text = "Definition version:";
            // 
            // lbDefUpdate
            // 
            lbDefUpdate.AutoEllipsis = true;
            lbDefUpdate.AutoSize = false;
            lbDefUpdate.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbDefUpdate.ForeColor = Color.White;
            lbDefUpdate.Location = new Point(40, 342);
            lbDefUpdate.Name = "lbDefUpdate";
            lbDefUpdate.Size = new Size(180, 40);
            lbDefUpdate.StateCommon.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbDefUpdate.StateCommon.TextColor = Color.White;
            lbDefUpdate.Text = "Definition last update:";
            // 
            // lbUpdateFrequency
            // 
            lbUpdateFrequency.AutoEllipsis = true;
            lbUpdateFrequency.AutoSize = false;
            lbUpdateFrequency.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbUpdateFrequency.ForeColor = Color.White;
            lbUpdateFrequency.Location = new Point(40, 382);
            lbUpdateFrequency.Name = "lbUpdateFrequency";
            lbUpdateFrequency.Size = new Size(180, 40);
            lbUpdateFrequency.StateCommon.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbUpdateFrequency.StateCommon.TextColor = Color.White;
            lbUpdateFrequency.Text = "Update frequency:";
            // 
            // lbVersionDef
            // 
            lbVersionDef.AutoEllipsis = true;
            lbVersionDef.AutoSize = false;
            lbVersionDef.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbVersionDef.ForeColor = Color.White;
            lbVersionDef.Location = new Point(220, 302);
            lbVersionDef.Name = "lbVersionDef";
            lbVersionDef.Size = new Size(180, 40);
            lbVersionDef.StateCommon.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbVersionDef.StateCommon.TextColor = Color.White;
            lbVersionDef.Text = "99999(05/08/2014)";
            // 
            // lbUpdate
            // 
            lbUpdate.AutoEllipsis = true;
            lbUpdate.AutoSize = false;
            lbUpdate.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbUpdate.ForeColor = Color.White;
            lbUpdate.Location = new Point(220, 342);
            lbUpdate.Name = "lbUpdate";
            lbUpdate.Size = new Size(180, 40);
            lbUpdate.StateCommon.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbUpdate.StateCommon.TextColor = Color.White;
            lbUpdate.Text = "999 minutes ago";
            // 
            // lbFrequency
            // 
            lbFrequency.AutoEllipsis = true;
            lbFrequency.AutoSize = false;
            lbFrequency.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbFrequency.ForeColor = Color.FromArgb(255, 84, 84);
            lbFrequency.Location = new Point(220, 382);
            lbFrequency.Name = "lbFrequency";
            lbFrequency.Size = new Size(280, 40);
            lbFrequency.StateCommon.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbFrequency.StateCommon.TextColor = Color.FromArgb(255, 84, 84);
            lbFrequency.Text = "na pola sata";
            // 
            // lbSoftware
            // 
            lbSoftware.AutoEllipsis = true;
            lbSoftware.AutoSize = false;
            lbSoftware.Font = new Font("Trebuchet MS", 13F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbSoftware.ForeColor = Color.White;
            lbSoftware.Location = new Point(425, 275);
            lbSoftware.Name = "lbSoftware";
            lbSoftware.Size = new Size(425, 23);
            lbSoftware.StateCommon.Font = new Font("Trebuchet MS", 13F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbSoftware.StateCommon.TextColor = Color.White;
            lbSoftware.Text = "Antivirus Software";
            lbSoftware.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbSoftVersion
            // 
            lbSoftVersion.AutoEllipsis = true;
            lbSoftVersion.AutoSize = false;
            lbSoftVersion.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbSoftVersion.ForeColor = Color.White;
            lbSoftVersion.Location = new Point(430, 302);
            lbSoftVersion.Name = "lbSoftVersion";
            lbSoftVersion.Size = new Size(230, 40);
            lbSoftVersion.StateCommon.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbSoftVersion.StateCommon.TextColor = Color.White;
            lbSoftVersion.Text = "Tallelor Antivirus software version:";
            lbSoftVersion.TextAlign = ContentAlignment.TopRight;
            // 
            // lbUpdateStatus
            // 
            lbUpdateStatus.AutoEllipsis = true;
            lbUpdateStatus.AutoSize = false;
            lbUpdateStatus.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbUpdateStatus.ForeColor = Color.White;
            lbUpdateStatus.Location = new Point(430, 342);
            lbUpdateStatus.Name = "lbUpdateStatus";
            lbUpdateStatus.Size = new Size(230, 40);
            lbUpdateStatus.StateCommon.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbUpdateStatus.StateCommon.TextColor = Color.White;
            lbUpdateStatus.Text = "Update status:";
            lbUpdateStatus.TextAlign = ContentAlignment.TopRight;
            // 
            // lbVersionSoft
            // 
            lbVersionSoft.AutoEllipsis = true;
            lbVersionSoft.AutoSize = false;
            lbVersionSoft.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbVersionSoft.ForeColor = Color.FromArgb(255, 84, 84);
            lbVersionSoft.Location = new Point(660, 302);
            lbVersionSoft.Name = "lbVersionSoft";
            lbVersionSoft.Size = new Size(180, 40);
            lbVersionSoft.StateCommon.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbVersionSoft.StateCommon.TextColor = Color.FromArgb(255, 84, 84);
            lbVersionSoft.Text = "9.9.9.9";
            // 
            // lbTekuci
            // 
            lbTekuci.AutoEllipsis = true;
            lbTekuci.AutoSize = false;
            lbTekuci.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbTekuci.ForeColor = Color.White;
            lbTekuci.Location = new Point(660, 342);
            lbTekuci.Name = "lbTekuci";
            lbTekuci.Size = new Size(180, 40);
            lbTekuci.StateCommon.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbTekuci.StateCommon.TextColor = Color.White;
            lbTekuci.Text = "Current version installed";
            // 
            // btnBack
            // 
            btnBack.ColorText = Color.White;
            btnBack.ColorTextDisabledColor = Color.Gainsboro;
            btnBack.Font = new Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            btnBack.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            btnBack.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            btnBack.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            btnBack.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            btnBack.Location = new Point(715, 470);
            btnBack.Name = "btnBack";
            btnBack.Size = new Size(100, 25);
            btnBack.TabIndex = 270;
            btnBack.BtnClick += new EventHandler(btnBack_BtnClick);
            // 
            // btnCheckForAVUpdates
            // 
            btnCheckForAVUpdates.ColorText = Color.White;
            btnCheckForAVUpdates.ColorTextDisabledColor = Color.Gainsboro;
            btnCheckForAVUpdates.Font = new Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            btnCheckForAVUpdates.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            btnCheckForAVUpdates.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            btnCheckForAVUpdates.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            btnCheckForAVUpdates.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            btnCheckForAVUpdates.Location = new Point(430, 430);
            btnCheckForAVUpdates.Name = "btnCheckForAVUpdates";
            btnCheckForAVUpdates.Size = new Size(250, 25);
            btnCheckForAVUpdates.TabIndex = 253;
            btnCheckForAVUpdates.BtnClick += new EventHandler(btnCheckForAVUpdates_BtnClick);
            // 
            // btnReapply
            // 
            btnReapply.ColorText = Color.White;
            btnReapply.ColorTextDisabledColor = Color.Gainsboro;
            btnReapply.Font = new Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            btnReapply.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            btnReapply.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            btnReapply.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            btnReapply.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            btnReapply.Location = new Point(40, 470);
            btnReapply.Name = "btnReapply";
            btnReapply.Size = new Size(200, 25);
            btnReapply.TabIndex = 230;
            btnReapply.Visible = false;
            // 
            // btnCheckForNewer
            // 
            btnCheckForNewer.ColorText = Color.White;
            btnCheckForNewer.ColorTextDisabledColor = Color.Gainsboro;
            btnCheckForNewer.Font = new Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            btnCheckForNewer.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            btnCheckForNewer.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            btnCheckForNewer.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            btnCheckForNewer.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            btnCheckForNewer.Location = new Point(40, 430);
            btnCheckForNewer.Name = "btnCheckForNewer";
            btnCheckForNewer.Size = new Size(200, 25);
            btnCheckForNewer.TabIndex = 229;
            btnCheckForNewer.BtnClick += new EventHandler(btnCheckForNewer_BtnClick);
            // 
            // btnMin
            // 
            btnMin.BackColor = Color.Transparent;
            btnMin.Cursor = Cursors.Hand;
            btnMin.Location = new Point(775, 0);
            btnMin.Name = "btnMin";
            btnMin.Size = new Size(30, 20);
            btnMin.TabIndex = 9;
            btnMin.BtnClick += new EventHandler(btnMin_BtnClick);
            // 
            // btnCloseX
            // 
            btnCloseX.BackColor = Color.Transparent;
            btnCloseX.Cursor = Cursors.Hand;
            btnCloseX.Location = new Point(805, 0);
            btnCloseX.Name = "btnCloseX";
            btnCloseX.Size = new Size(45, 20);
            btnCloseX.TabIndex = 8;
            btnCloseX.BtnClick += new EventHandler(btnCloseX_BtnClick);
            // 
            // lbPhone
            // 
            lbPhone.AutoSize = false;
            lbPhone.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbPhone.ForeColor = Color.White;
            lbPhone.Location = new Point(500, 10);
            lbPhone.Name = "lbPhone";
            lbPhone.Size = new Size(270, 20);
            lbPhone.StateCommon.Font = new Font("Trebuchet MS", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbPhone.StateCommon.TextColor = Color.White;
            lbPhone.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Image = Properties.Resources.Manage_AV_Updates_active;
            pictureBox1.Location = new Point(405, 160);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(40, 40);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 316;
            pictureBox1.TabStop = false;
            // 
            // lbHelp
            // 
            lbHelp.AutoSize = false;
            lbHelp.Cursor = Cursors.Hand;
            lbHelp.Font = new Font("Trebuchet MS", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbHelp.ForeColor = Color.White;
            lbHelp.Location = new Point(640, 515);
            lbHelp.Name = "lbHelp";
            lbHelp.Size = new Size(60, 30);
            lbHelp.StateCommon.Font = new Font("Trebuchet MS", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            lbHelp.StateCommon.TextColor = Color.White;
            lbHelp.Text = "Help";
            lbHelp.TextAlign = ContentAlignment.MiddleLeft;
            lbHelp.Click += new EventHandler(lbHelp_Click);
            // 
            // ManageUpdates
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackgroundImage = Properties.Resources.Overview;
            BackgroundImageLayout = ImageLayout.Stretch;
            Controls.Add(lbHelp);
            Controls.Add(pictureBox1);
            Controls.Add(lbPhone);
            Controls.Add(btnBack);
            Controls.Add(btnCheckForAVUpdates);
            Controls.Add(lbTekuci);
            Controls.Add(lbVersionSoft);
            Controls.Add(lbUpdateStatus);
            Controls.Add(lbSoftVersion);
            Controls.Add(lbSoftware);
            Controls.Add(btnReapply);
            Controls.Add(btnCheckForNewer);
            Controls.Add(lbFrequency);
            Controls.Add(lbUpdate);
            Controls.Add(lbVersionDef);
            Controls.Add(lbUpdateFrequency);
            Controls.Add(lbDefUpdate);
            Controls.Add(lbDefVersion);
            Controls.Add(lbThreathDefinitions);
            Controls.Add(lbFromHere);
            Controls.Add(lbUpdates);
            Controls.Add(lbManageLongText);
            Controls.Add(lbManageTitle);
            Controls.Add(btnMin);
            Controls.Add(btnCloseX);
            DoubleBuffered = true;
            Name = "ManageUpdates";
            Size = new Size(850, 550);
            MouseDown += new MouseEventHandler(ManageUpdates_MouseDown);
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);
        }
    }
}
