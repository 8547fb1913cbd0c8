/*
 * Shows a borderless, always-on-top alert for one blocked file and sends the chosen clean action
 * to the background service through the shared proxy. The caller must call SetData before the form
 * is shown, because Load reads _data. SetData subscribes the proxy's clean-completed event to the
 * owning form and to this popup. Clicking OK reads the picked action if the picker is visible,
 * shows the marquee bar and calls CleanFile. When the service reports completion, the popup closes
 * through the base form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Helper;
using AvSrvEngine;
using AV.Translation;

namespace AV
{
    /// <summary>
    /// Turns one detection into a single CleanFile request based on the user's choice. The
    /// constructor sets the label language, skin colours and DPI-scaled menu sizes without touching
    /// _data, so it can run before SetData. SetData sets the default action and decides whether the
    /// picker is shown, and Load then places the window and makes the final Disinfect decision.
    /// _data.Action is set in SetData and is overwritten on OK only when the picker is visible,
    /// using whatever text a menu click last put there. OnCleanCompleted detaches itself from the
    /// proxy, while the owner's OnFileCleaned stays subscribed.
    /// </summary>
    public class PopFound : Form
    {
        /// <summary>
        /// Record passed in by SetData; its Action field is overwritten here and the whole record
        /// is sent to CleanFile.
        /// </summary>
        private AvSrvEngine.FileStatusDataSer _data;
        /// <summary>
        /// Owner form whose OnFileCleaned is subscribed to the proxy and through which Close is
        /// invoked.
        /// </summary>
        private BaseForm _baseFrm;
        /// <summary>
        /// Holds contextAction, which is created with this container, so Dispose releases the menu
        /// through it.
        /// </summary>
        private IContainer components;
        private KryptonWrapLabel lbAtt;
        private KryptonWrapLabel lbSubAtt;
        private KryptonWrapLabel lbDetails;
        private KryptonWrapLabel lbWhatProgram;
        private Buttons.TabSettings bnOk;
        private KryptonDropButton cActionDrop;
        private KryptonWrapLabel lbActionToTake;
        private ContextMenuStrip contextAction;
        private ToolStripMenuItem cmiRecommended;
        private ToolStripMenuItem cmiQuarantine;
        private ToolStripMenuItem cmiDisinfect;
        private ToolStripMenuItem cmiDelete;
        private ToolStripMenuItem cmiIgnore;
        private ProgressBar progressBar;

        public PopFound()
        {
            InitializeComponent();
            Icon = Properties.Resources.Icon;

            // The culture is set before the Strings lookups below, so the labels use the user's
            // language.
            Translation.Strings.Culture = new System.Globalization.CultureInfo(Helper.Helper.MyCultureInfo());
           

            lbAtt.Text = Strings.PopFound_InitializeComponent_Attention;
            lbSubAtt.Text = Strings.PopFound_InitializeComponent_A_known_bad_file_was_blocked_from_opening;
            lbActionToTake.Text = Strings.Action_To_Take + ":";
            // The initial text shows the configured action; SetData replaces it when the user is
            // allowed to choose.
            cActionDrop.Text = ScanFinished.GetActionText(Helper.Global.Settings.CleanAction);
            lbDetails.Text = Strings.PopFound_InitializeComponent_Show_Details;
            bnOk.Text = Strings.OK;

            SetSkin();
        }

        private void SetSkin()
        {
            // These skin colours replace the red text colour that the designer gave lbAtt and
            // lbDetails.
            lbAtt.StateCommon.TextColor = lbDetails.StateCommon.TextColor = Skin.PopupsTextColor;
            
            // Sizes are scaled by DpiRatio, so at a ratio of 1.5 the menu becomes 252 by 174
            // pixels.
            contextAction.Size = new Size((int)(BaseForm.DpiRatio * 168f), (int)(BaseForm.DpiRatio * 116f));
            // All five items share one scaled size, and the int cast truncates, so a ratio of 1.5
            // gives 253 by 33 pixels (169 × 1.5 = 253.5).
            cmiRecommended.Size =
                cmiQuarantine.Size =
                cmiDisinfect.Size =
                cmiDelete.Size =
                cmiIgnore.Size = new Size((int)(BaseForm.DpiRatio * 169f), (int)(BaseForm.DpiRatio * 22f));


            lbSubAtt.StateCommon.TextColor = lbWhatProgram.StateCommon.TextColor = lbActionToTake.StateCommon.TextColor = Skin.GlobalTextColor;

        }
        

        /// <summary>
        /// Reads data.FileDetails.Name and data.MalwareInfo directly, so the record and both of
        /// these members must be non-null.
        /// </summary>
        public void SetData(FileStatusDataSer data, BaseForm baseFrm)
        {
            _data = data;
            _baseFrm = baseFrm;

            // Removing the handler before adding it means that repeated SetData calls with the
            // same owner leave only one copy of OnFileCleaned on the event.
            Helper.Global.Proxy.OnCleanFileCompleted -= baseFrm.OnFileCleaned;
            // Handlers run in the order they were added, so the owner's OnFileCleaned runs before
            // this popup closes.
            Helper.Global.Proxy.OnCleanFileCompleted += baseFrm.OnFileCleaned;
            Helper.Global.Proxy.OnCleanFileCompleted += OnCleanCompleted;

            lbWhatProgram.Text = data.FileDetails.Name;
            // These two lines reset the idle state: OK can be clicked and the marquee bar is
            // hidden until a clean request is sent.
            bnOk.Enabled = true;
            progressBar.Visible = false;

            // Disinfect is offered only when Removable is 1; Load narrows this further for files
            // inside archives.
            cmiDisinfect.Enabled = _data.MalwareInfo.Removable == 1;

            // With automatic action, the configured action applies and the picker is hidden.
            // Otherwise the picker shows Recommended, while _data.Action keeps the configured
            // value until OK reads the picker.
            if (Helper.Global.Settings.AutomaticAction)
            {
                _data.Action = (int)Helper.Global.Settings.CleanAction;
                lbActionToTake.Visible = cActionDrop.Visible = false;
            }
            else
            {
                cActionDrop.Text = ScanFinished.GetActionText(AvSrvEngine.SavapiHelper.CleanAction.Recommended);
                _data.Action = (int)Helper.Global.Settings.CleanAction;
                lbActionToTake.Visible = cActionDrop.Visible = true;
            }

            // A type of "virus", in any letter case, forces Quarantine and hides the picker,
            // overriding both branches above; because the picker is hidden, OK keeps this action.
            if (string.Equals(_data.MalwareInfo.Type, "virus", StringComparison.InvariantCultureIgnoreCase))
            {
                _data.Action = (int)AvSrvEngine.SavapiHelper.CleanAction.Quarantine;
                lbActionToTake.Visible = cActionDrop.Visible = false;
            }
            
        }

        /// <summary>
        /// Takes the action from the picker text only while the picker is shown, hides the picker,
        /// starts the marquee and sends the record. The result comes back later through
        /// OnCleanFileCompleted rather than from this call.
        /// </summary>
        private void bnOk_BtnClick(object sender, EventArgs e)
        {
            if (cActionDrop.Visible)
            {
                // GetActionCode turns the displayed text back into an action code, so the menu
                // item texts must be ones it recognises.
                _data.Action = (int)ScanFinished.GetActionCode(cActionDrop.Text);
            }
            
            // The marquee bar sits at y 178, in the same row as the label and picker at y 179, so
            // both are hidden to make room for it.
            lbActionToTake.Visible = cActionDrop.Visible = false;
            progressBar.Visible = true;

            // The request carries the whole record, including the file details and the Action set
            // just above or in SetData.
            Helper.Global.Proxy.CleanFile(_data);
            // Disabling OK stops a second CleanFile for the same record while the first is
            // pending.
            bnOk.Enabled = false;
        }

        /// <summary>
        /// Runs when the proxy raises its completion event. Removing the handler before closing
        /// means that later completions for other files no longer reach this popup once it is
        /// closed.
        /// </summary>
        private void OnCleanCompleted()
        {
            // Close runs through _baseFrm.Invoke, so it executes on the thread that owns the base
            // form's handle.
            Helper.Global.Proxy.OnCleanFileCompleted -= OnCleanCompleted;
            _baseFrm.Invoke(new Action(Close));
        }

        /// <summary>
        /// Only the five menu items are wired to this handler, so sender is always a
        /// ToolStripMenuItem here. Recommended is kept as its text and is mapped by GetActionCode
        /// when OK is clicked.
        /// </summary>
        private void SetAction_Click(object sender, EventArgs e)
        {
            // The picker keeps the item's displayed text, not its Tag.
            cActionDrop.Text = (sender as ToolStripMenuItem).Text;
        }

        private void lbDetails_Click(object sender, EventArgs e)
        {
            // The details window is also made TopMost so it can appear above this TopMost popup.
            // The using block disposes it when the modal dialog returns.
            using (var frmDetails = new PopRiskDetails(_data){TopMost = true})
            {
                frmDetails.ShowDialog();
            }
        }

        private void PopFound_Load(object sender, EventArgs e)
        {
            // Only the primary screen is used, whichever screen the user is working on.
            System.Drawing.Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            // The taskbar height is the screen height minus the working area. For example, a
            // 1920x1080 screen with 1040 working rows gives 40, so a 400x250 popup is placed at
            // (1510, 780).
            int taskbarHeight = Screen.PrimaryScreen.Bounds.Height - workingArea.Height;
            // The taskbar is assumed to be at the bottom. If it sits at the side, the working area
            // has the full height, taskbarHeight is 0, and a 250-pixel popup on a 1080-row screen
            // lands at y 820.
            DesktopLocation = new System.Drawing.Point((Screen.PrimaryScreen.Bounds.Width - this.Width) - 10, ((Screen.PrimaryScreen.Bounds.Height - taskbarHeight) - this.Height) - 10);
            // Load runs after SetData, so this check replaces the earlier one and also disables
            // Disinfect when ArchiveName is set.
            cmiDisinfect.Enabled = _data.MalwareInfo.Removable == 1 && _data.ArchiveName == null;

        }

        /// <summary>
        /// The popup has no border, so dragging over the form or over lbAtt is the only way to move
        /// it.
        /// </summary>
        private void PopFound_MouseMove(object sender, MouseEventArgs e)
        {
            // This handler is wired to both the form and lbAtt, and it passes the cursor position
            // relative to whichever control raised the event.
            Window.Move(this.Handle, e.X, e.Y);
        }



        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent never ran. Otherwise it owns
            // contextAction, and base.Dispose handles the controls added to the form.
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
            this.components = new System.ComponentModel.Container();
            this.lbAtt = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbSubAtt = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbDetails = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbWhatProgram = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.cActionDrop = new ComponentFactory.Krypton.Toolkit.KryptonDropButton();
            this.contextAction = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiRecommended = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiQuarantine = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiDisinfect = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiIgnore = new System.Windows.Forms.ToolStripMenuItem();
            this.lbActionToTake = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.bnOk = new AV.Buttons.TabSettings();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.contextAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbAtt
            // 
            this.lbAtt.AutoEllipsis = true;
            this.lbAtt.AutoSize = false;
            this.lbAtt.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbAtt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.lbAtt.Image = global::AV.Properties.Resources.attention_small;
            this.lbAtt.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbAtt.Location = new System.Drawing.Point(197, 21);
            this.lbAtt.Name = "lbAtt";
            this.lbAtt.Size = new System.Drawing.Size(190, 23);
            this.lbAtt.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbAtt.StateCommon.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.lbAtt.Text = "Attention";
            this.lbAtt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbAtt.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PopFound_MouseMove);
            // 
            // lbSubAtt
            // 
            this.lbSubAtt.AutoEllipsis = true;
            this.lbSubAtt.AutoSize = false;
            this.lbSubAtt.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSubAtt.ForeColor = System.Drawing.Color.White;
            this.lbSubAtt.Location = new System.Drawing.Point(10, 61);
            this.lbSubAtt.Name = "lbSubAtt";
            this.lbSubAtt.Size = new System.Drawing.Size(380, 54);
            this.lbSubAtt.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSubAtt.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbSubAtt.Text = "A known bad file was blocked from opening";
            this.lbSubAtt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lbDetails
            // 
            this.lbDetails.AutoEllipsis = true;
            this.lbDetails.AutoSize = false;
            this.lbDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbDetails.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.lbDetails.Location = new System.Drawing.Point(10, 218);
            this.lbDetails.Name = "lbDetails";
            this.lbDetails.Size = new System.Drawing.Size(180, 18);
            this.lbDetails.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbDetails.StateCommon.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.lbDetails.Text = "Show Details";
            this.lbDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbDetails.Click += new System.EventHandler(this.lbDetails_Click);
            // 
            // lbWhatProgram
            // 
            this.lbWhatProgram.AutoEllipsis = true;
            this.lbWhatProgram.AutoSize = false;
            this.lbWhatProgram.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWhatProgram.ForeColor = System.Drawing.Color.White;
            this.lbWhatProgram.Location = new System.Drawing.Point(10, 119);
            this.lbWhatProgram.Name = "lbWhatProgram";
            this.lbWhatProgram.Size = new System.Drawing.Size(380, 57);
            this.lbWhatProgram.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWhatProgram.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbWhatProgram.Text = "Program:";
            this.lbWhatProgram.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cActionDrop
            // 
            this.cActionDrop.ContextMenuStrip = this.contextAction;
            this.cActionDrop.Location = new System.Drawing.Point(181, 179);
            this.cActionDrop.Name = "cActionDrop";
            this.cActionDrop.OverrideDefault.Back.Color1 = System.Drawing.Color.Gray;
            this.cActionDrop.OverrideDefault.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.cActionDrop.OverrideDefault.Border.Rounding = 0;
            this.cActionDrop.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
            this.cActionDrop.Size = new System.Drawing.Size(206, 21);
            this.cActionDrop.Splitter = false;
            this.cActionDrop.StateCommon.Back.Color1 = System.Drawing.Color.Gray;
            this.cActionDrop.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.cActionDrop.StateCommon.Border.Rounding = 0;
            this.cActionDrop.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.cActionDrop.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.Black;
            this.cActionDrop.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cActionDrop.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.cActionDrop.StateCommon.Content.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.cActionDrop.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.Gray;
            this.cActionDrop.StateDisabled.Content.ShortText.Color2 = System.Drawing.Color.Silver;
            this.cActionDrop.StateTracking.Back.Color1 = System.Drawing.Color.Gray;
            this.cActionDrop.StateTracking.Border.Color1 = System.Drawing.Color.Gray;
            this.cActionDrop.StateTracking.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.cActionDrop.StateTracking.Border.Rounding = 0;
            this.cActionDrop.TabIndex = 350;
            this.cActionDrop.Values.Text = "";
            // 
            // contextAction
            // 
            this.contextAction.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiRecommended,
            this.cmiQuarantine,
            this.cmiDisinfect,
            this.cmiDelete,
            this.cmiIgnore});
            this.contextAction.Name = "contextMenuStrip1";
            this.contextAction.Size = new System.Drawing.Size(194, 114);
            // 
            // cmiRecommended
            // 
            this.cmiRecommended.Name = "cmiRecommended";
            this.cmiRecommended.Size = new System.Drawing.Size(193, 22);
            this.cmiRecommended.Tag = "recommended";
            this.cmiRecommended.Text = global::AV.Translation.Strings.ScanFinished_InitializeComponent_Recommended_Action;
            this.cmiRecommended.Click += new System.EventHandler(this.SetAction_Click);
            // 
            // cmiQuarantine
            // 
            this.cmiQuarantine.Name = "cmiQuarantine";
            this.cmiQuarantine.Size = new System.Drawing.Size(193, 22);
            this.cmiQuarantine.Tag = "quarantine";
            this.cmiQuarantine.Text = global::AV.Translation.Strings.Quarantine;
            this.cmiQuarantine.Click += new System.EventHandler(this.SetAction_Click);
            // 
            // cmiDisinfect
            // 
            this.cmiDisinfect.Name = "cmiDisinfect";
            this.cmiDisinfect.Size = new System.Drawing.Size(193, 22);
            this.cmiDisinfect.Tag = "disinfect";
            this.cmiDisinfect.Text = global::AV.Translation.Strings.ScanFinished_InitializeComponent_Disinfect;
            this.cmiDisinfect.Click += new System.EventHandler(this.SetAction_Click);
            // 
            // cmiDelete
            // 
            this.cmiDelete.Name = "cmiDelete";
            this.cmiDelete.Size = new System.Drawing.Size(193, 22);
            this.cmiDelete.Tag = "delete";
            this.cmiDelete.Text = global::AV.Translation.Strings.Delete;
            this.cmiDelete.Click += new System.EventHandler(this.SetAction_Click);
            // 
            // cmiIgnore
            // 
            this.cmiIgnore.Name = "cmiIgnore";
            this.cmiIgnore.Size = new System.Drawing.Size(193, 22);
            this.cmiIgnore.Tag = "ignore";
            this.cmiIgnore.Text = global::AV.Translation.Strings.ScanFinished_InitializeComponent_Ignore;
            this.cmiIgnore.Click += new System.EventHandler(this.SetAction_Click);
            // 
            // lbActionToTake
            // 
            this.lbActionToTake.AutoEllipsis = true;
            this.lbActionToTake.AutoSize = false;
            this.lbActionToTake.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbActionToTake.ForeColor = System.Drawing.Color.White;
            this.lbActionToTake.Location = new System.Drawing.Point(-2, 179);
            this.lbActionToTake.Name = "lbActionToTake";
            this.lbActionToTake.Size = new System.Drawing.Size(177, 20);
            this.lbActionToTake.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbActionToTake.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbActionToTake.StateDisabled.TextColor = System.Drawing.Color.Red;
            this.lbActionToTake.Text = "Action to take:";
            this.lbActionToTake.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bnOk
            // 
            this.bnOk.BackColor = System.Drawing.Color.Transparent;
            this.bnOk.ColorText = System.Drawing.Color.White;
            this.bnOk.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.bnOk.ImageDisabled = AV.Properties.Resources.TabSettings_Disabled;
            this.bnOk.ImageNormal = AV.Properties.Resources.Btn_tabSettings__normal;
            this.bnOk.ImagePressed = AV.Properties.Resources.Btn_tabSettings__pressed;
            this.bnOk.ImageTracking = AV.Properties.Resources.Btn_tabSettings_hover;
            this.bnOk.Location = new System.Drawing.Point(277, 211);
            this.bnOk.Name = "bnOk";
            this.bnOk.Size = new System.Drawing.Size(110, 25);
            this.bnOk.TabIndex = 22;
            this.bnOk.BtnClick += new System.EventHandler(this.bnOk_BtnClick);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(10, 178);
            this.progressBar.MarqueeAnimationSpeed = 40;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(378, 5);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 356;
            this.progressBar.Visible = false;
            // 
            // PopFound
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = global::AV.Properties.Resources.popAttention;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(400, 250);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.cActionDrop);
            this.Controls.Add(this.lbActionToTake);
            this.Controls.Add(this.bnOk);
            this.Controls.Add(this.lbWhatProgram);
            this.Controls.Add(this.lbDetails);
            this.Controls.Add(this.lbSubAtt);
            this.Controls.Add(this.lbAtt);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PopFound";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Threat found";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.PopFound_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PopFound_MouseMove);
            this.contextAction.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
