namespace AV
{
    partial class popSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(popSettings));
            this.kryptonContextMenuItem14 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.contextUpdates = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem15min = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem30min = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHourly = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3hours = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6hours = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTwiceDaily = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDaily = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemManually = new System.Windows.Forms.ToolStripMenuItem();
            this.contextLanguage = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.langEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.langGerman = new System.Windows.Forms.ToolStripMenuItem();
            this.langSpanish = new System.Windows.Forms.ToolStripMenuItem();
            this.langFrench = new System.Windows.Forms.ToolStripMenuItem();
            this.langDutch = new System.Windows.Forms.ToolStripMenuItem();
            this.langPortuguese = new System.Windows.Forms.ToolStripMenuItem();
            this.langRussian = new System.Windows.Forms.ToolStripMenuItem();
            this.japaneseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.langDanish = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.lbQuarantine = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.contextAction = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiRecommended = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiQuarantine = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiDisinfect = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiIgnore = new System.Windows.Forms.ToolStripMenuItem();
            this.tabSettings = new AV.TablessControl();
            this.tabScanOptions = new System.Windows.Forms.TabPage();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.numUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.lbArchiveLimitRecursionDepth = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.cActionDrop = new ComponentFactory.Krypton.Toolkit.KryptonDropButton();
            this.lbActionToTake = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbActionAutomatic = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.btnExtensions = new AV.Buttons.TabSettings();
            this.lbEnableAP = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.cbUseExtensionList = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbScanAllFiles = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbEnableAP = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbArchiveLimitRecursionDepth = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbActionAutomatic = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lbHeuristicMacroVirus = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.cbHeuristicMacroVirus = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lbActionOnDetection = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbHeuristicDetectionHigh = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbHeuristicDetectionMedium = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbHeuristicDetectionLow = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbHeuristicDetectionLevel = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.cbHeuristicDetectionHigh = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbHeuristicDetectionMedium = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbHeuristicDetectionLow = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lbHeuristicEnable = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.cbHeuristicEnable = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.btnApplySO = new AV.Buttons.TabSettings();
            this.btnCancelSO = new AV.Buttons.TabSettings();
            this.btnOKSO = new AV.Buttons.TabSettings();
            this.btnDefaultsSO = new AV.Buttons.TabSettings();
            this.btnHelpSO = new AV.Buttons.TabSettings();
            this.lbScanUSB = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.cbScanUSB = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbExcludeRemovableMedia = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbArchive = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lbExclude = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbUseExtensionList = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbAllFiles = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbScanArchives = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbScanSettings = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbSelection = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.btnScanOptionsSO = new AV.Buttons.TabSettings();
            this.btnGeneralSO = new AV.Buttons.TabSettings();
            this.btnCloseSO = new AV.Buttons.CloseMin();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.dropBtnLanguage = new ComponentFactory.Krypton.Toolkit.KryptonDropButton();
            this.lbSelectLanguage = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbFromHere = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.dropBtnUpdates = new ComponentFactory.Krypton.Toolkit.KryptonDropButton();
            this.lbAlwaysCheck = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.btnApply = new AV.Buttons.TabSettings();
            this.btnCancel = new AV.Buttons.TabSettings();
            this.btnOK = new AV.Buttons.TabSettings();
            this.btnRestoreDefaults = new AV.Buttons.TabSettings();
            this.btnHelp = new AV.Buttons.TabSettings();
            this.ckbNewerDefinition = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lbWillCheck = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbThreatDefinition = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.btnScanOptions = new AV.Buttons.TabSettings();
            this.btnGeneral = new AV.Buttons.TabSettings();
            this.btnCloseG = new AV.Buttons.CloseMin();
            this.btnApplyEP = new AV.Buttons.TabSettings();
            this.btnCancelEP = new AV.Buttons.TabSettings();
            this.btnOKEP = new AV.Buttons.TabSettings();
            this.btnHelpEP = new AV.Buttons.TabSettings();
            this.btnAdvanced = new AV.Buttons.TabSettings();
            this.btnScanOptionsEP = new AV.Buttons.TabSettings();
            this.btnGeneralEP = new AV.Buttons.TabSettings();
            this.btnCloseEP = new AV.Buttons.CloseMin();
            this.contextUpdates.SuspendLayout();
            this.contextLanguage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.contextAction.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.tabScanOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.tabGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonContextMenuItem14
            // 
            this.kryptonContextMenuItem14.Text = "Menu Item";
            // 
            // contextUpdates
            // 
            this.contextUpdates.AutoSize = false;
            this.contextUpdates.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.contextUpdates.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem15min,
            this.toolStripMenuItem30min,
            this.toolStripMenuItemHourly,
            this.toolStripMenuItem3hours,
            this.toolStripMenuItem6hours,
            this.toolStripMenuItemTwiceDaily,
            this.toolStripMenuItemDaily,
            this.toolStripMenuItemManually});
            this.contextUpdates.Name = "contextUpdates";
            this.contextUpdates.ShowImageMargin = false;
            this.contextUpdates.Size = new System.Drawing.Size(155, 180);
            // 
            // toolStripMenuItem15min
            // 
            this.toolStripMenuItem15min.Name = "toolStripMenuItem15min";
            this.toolStripMenuItem15min.Size = new System.Drawing.Size(138, 22);
            this.toolStripMenuItem15min.Tag = "115";
            this.toolStripMenuItem15min.Text = AV.Translation.Strings.popSettings_InitializeComponent_Every_15_minutes;
            this.toolStripMenuItem15min.Click += new System.EventHandler(this.SetUpdatesText);
            // 
            // toolStripMenuItem30min
            // 
            this.toolStripMenuItem30min.Name = "toolStripMenuItem30min";
            this.toolStripMenuItem30min.Size = new System.Drawing.Size(138, 22);
            this.toolStripMenuItem30min.Tag = "130";
            this.toolStripMenuItem30min.Text = AV.Translation.Strings.popSettings_InitializeComponent_Every_30_minutes;
            this.toolStripMenuItem30min.Click += new System.EventHandler(this.SetUpdatesText);
            // 
            // toolStripMenuItemHourly
            // 
            this.toolStripMenuItemHourly.Name = "toolStripMenuItemHourly";
            this.toolStripMenuItemHourly.Size = new System.Drawing.Size(138, 22);
            this.toolStripMenuItemHourly.Tag = "1";
            this.toolStripMenuItemHourly.Text = AV.Translation.Strings.popSettings_InitializeComponent_Hourly;
            this.toolStripMenuItemHourly.Click += new System.EventHandler(this.SetUpdatesText);
            // 
            // toolStripMenuItem3hours
            // 
            this.toolStripMenuItem3hours.Name = "toolStripMenuItem3hours";
            this.toolStripMenuItem3hours.Size = new System.Drawing.Size(138, 22);
            this.toolStripMenuItem3hours.Tag = "3";
            this.toolStripMenuItem3hours.Text = AV.Translation.Strings.popSettings_InitializeComponent_Every_3_hours;
            this.toolStripMenuItem3hours.Click += new System.EventHandler(this.SetUpdatesText);
            // 
            // toolStripMenuItem6hours
            // 
            this.toolStripMenuItem6hours.Name = "toolStripMenuItem6hours";
            this.toolStripMenuItem6hours.Size = new System.Drawing.Size(138, 22);
            this.toolStripMenuItem6hours.Tag = "6";
            this.toolStripMenuItem6hours.Text = AV.Translation.Strings.popSettings_InitializeComponent_Every_6_hours;
            this.toolStripMenuItem6hours.Click += new System.EventHandler(this.SetUpdatesText);
            // 
            // toolStripMenuItemTwiceDaily
            // 
            this.toolStripMenuItemTwiceDaily.Name = "toolStripMenuItemTwiceDaily";
            this.toolStripMenuItemTwiceDaily.Size = new System.Drawing.Size(138, 22);
            this.toolStripMenuItemTwiceDaily.Tag = "12";
            this.toolStripMenuItemTwiceDaily.Text = AV.Translation.Strings.popSettings_InitializeComponent_Twice_daily;
            this.toolStripMenuItemTwiceDaily.Click += new System.EventHandler(this.SetUpdatesText);
            // 
            // toolStripMenuItemDaily
            // 
            this.toolStripMenuItemDaily.Name = "toolStripMenuItemDaily";
            this.toolStripMenuItemDaily.Size = new System.Drawing.Size(138, 22);
            this.toolStripMenuItemDaily.Tag = "24";
            this.toolStripMenuItemDaily.Text = AV.Translation.Strings.popSettings_InitializeComponent_Daily;
            this.toolStripMenuItemDaily.Click += new System.EventHandler(this.SetUpdatesText);
            // 
            // toolStripMenuItemManually
            // 
            this.toolStripMenuItemManually.Name = "toolStripMenuItemManually";
            this.toolStripMenuItemManually.Size = new System.Drawing.Size(138, 22);
            this.toolStripMenuItemManually.Tag = "-1";
            this.toolStripMenuItemManually.Text = AV.Translation.Strings.Manually;
            this.toolStripMenuItemManually.Click += new System.EventHandler(this.SetUpdatesText);
            // 
            // contextLanguage
            // 
            this.contextLanguage.AutoSize = false;
            this.contextLanguage.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.contextLanguage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.langEnglish,
            this.langGerman,
            this.langSpanish,
            this.langFrench,
            this.langDutch,
            this.langPortuguese,
            this.langRussian,
            this.japaneseToolStripMenuItem,
            this.langDanish});
            this.contextLanguage.Name = "contextUpdates";
            this.contextLanguage.ShowImageMargin = false;
            this.contextLanguage.Size = new System.Drawing.Size(155, 217);
            // 
            // langEnglish
            // 
            this.langEnglish.Name = "langEnglish";
            this.langEnglish.Size = new System.Drawing.Size(127, 22);
            this.langEnglish.Tag = "en";
            this.langEnglish.Text = "English";
            this.langEnglish.Click += new System.EventHandler(this.SetLanguage_Click);
            // 
            // langGerman
            // 
            this.langGerman.Name = "langGerman";
            this.langGerman.Size = new System.Drawing.Size(127, 22);
            this.langGerman.Tag = "de";
            this.langGerman.Text = "German";
            this.langGerman.Click += new System.EventHandler(this.SetLanguage_Click);
            // 
            // langSpanish
            // 
            this.langSpanish.Name = "langSpanish";
            this.langSpanish.Size = new System.Drawing.Size(127, 22);
            this.langSpanish.Tag = "es";
            this.langSpanish.Text = "Spanish";
            this.langSpanish.Click += new System.EventHandler(this.SetLanguage_Click);
            // 
            // langFrench
            // 
            this.langFrench.Name = "langFrench";
            this.langFrench.Size = new System.Drawing.Size(127, 22);
            this.langFrench.Tag = "fr";
            this.langFrench.Text = "French";
            this.langFrench.Click += new System.EventHandler(this.SetLanguage_Click);
            // 
            // langDutch
            // 
            this.langDutch.Name = "langDutch";
            this.langDutch.Size = new System.Drawing.Size(127, 22);
            this.langDutch.Tag = "nl";
            this.langDutch.Text = "Dutch";
            this.langDutch.Click += new System.EventHandler(this.SetLanguage_Click);
            // 
            // langPortuguese
            // 
            this.langPortuguese.Name = "langPortuguese";
            this.langPortuguese.Size = new System.Drawing.Size(127, 22);
            this.langPortuguese.Tag = "pt";
            this.langPortuguese.Text = "Portuguese";
            this.langPortuguese.Click += new System.EventHandler(this.SetLanguage_Click);
            // 
            // langRussian
            // 
            this.langRussian.Name = "langRussian";
            this.langRussian.Size = new System.Drawing.Size(127, 22);
            this.langRussian.Tag = "ru";
            this.langRussian.Text = "Russian";
            this.langRussian.Click += new System.EventHandler(this.SetLanguage_Click);
            // 
            // japaneseToolStripMenuItem
            // 
            this.japaneseToolStripMenuItem.Name = "japaneseToolStripMenuItem";
            this.japaneseToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.japaneseToolStripMenuItem.Tag = "ja";
            this.japaneseToolStripMenuItem.Text = "Japanese";
            this.japaneseToolStripMenuItem.Click += new System.EventHandler(this.SetLanguage_Click);
            // 
            // langDanish
            // 
            this.langDanish.Name = "langDanish";
            this.langDanish.Size = new System.Drawing.Size(127, 22);
            this.langDanish.Tag = "da";
            this.langDanish.Text = "Danish";
            this.langDanish.Click += new System.EventHandler(this.SetLanguage_Click);
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox5.Image = global::AV.Properties.Resources.line;
            this.pictureBox5.Location = new System.Drawing.Point(25, 322);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(400, 1);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox5.TabIndex = 301;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox4.Image = global::AV.Properties.Resources.line;
            this.pictureBox4.Location = new System.Drawing.Point(25, 177);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(400, 1);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabIndex = 300;
            this.pictureBox4.TabStop = false;
            // 
            // lbQuarantine
            // 
            this.lbQuarantine.AutoEllipsis = true;
            this.lbQuarantine.AutoSize = false;
            this.lbQuarantine.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbQuarantine.ForeColor = System.Drawing.Color.White;
            this.lbQuarantine.Location = new System.Drawing.Point(68, 402);
            this.lbQuarantine.Name = "lbQuarantine";
            this.lbQuarantine.Size = new System.Drawing.Size(500, 18);
            this.lbQuarantine.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbQuarantine.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbQuarantine.Text = "Quarantine a copy of original mail";
            this.lbQuarantine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // contextAction
            // 
            this.contextAction.AutoSize = false;
            this.contextAction.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.contextAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiRecommended,
            this.cmiQuarantine,
            this.cmiDisinfect,
            this.cmiDelete,
            this.cmiIgnore});
            this.contextAction.Name = "contextMenuStrip1";
            this.contextAction.ShowImageMargin = false;
            this.contextAction.Size = new System.Drawing.Size(169, 116);
            // 
            // cmiRecommended
            // 
            this.cmiRecommended.Name = "cmiRecommended";
            this.cmiRecommended.Size = new System.Drawing.Size(168, 22);
            this.cmiRecommended.Tag = "recommended";
            this.cmiRecommended.Text = AV.Translation.Strings.ScanFinished_InitializeComponent_Recommended_Action;
            this.cmiRecommended.Click += new System.EventHandler(this.SetAction_Click);
            // 
            // cmiQuarantine
            // 
            this.cmiQuarantine.Name = "cmiQuarantine";
            this.cmiQuarantine.Size = new System.Drawing.Size(168, 22);
            this.cmiQuarantine.Tag = "quarantine";
            this.cmiQuarantine.Text = AV.Translation.Strings.Quarantine;
            this.cmiQuarantine.Click += new System.EventHandler(this.SetAction_Click);
            // 
            // cmiDisinfect
            // 
            this.cmiDisinfect.Name = "cmiDisinfect";
            this.cmiDisinfect.Size = new System.Drawing.Size(168, 22);
            this.cmiDisinfect.Tag = "disinfect";
            this.cmiDisinfect.Text = AV.Translation.Strings.ScanFinished_InitializeComponent_Disinfect;
            this.cmiDisinfect.Click += new System.EventHandler(this.SetAction_Click);
            // 
            // cmiDelete
            // 
            this.cmiDelete.Name = "cmiDelete";
            this.cmiDelete.Size = new System.Drawing.Size(168, 22);
            this.cmiDelete.Tag = "delete";
            this.cmiDelete.Text = AV.Translation.Strings.Delete;
            this.cmiDelete.Click += new System.EventHandler(this.SetAction_Click);
            // 
            // cmiIgnore
            // 
            this.cmiIgnore.Name = "cmiIgnore";
            this.cmiIgnore.Size = new System.Drawing.Size(168, 22);
            this.cmiIgnore.Tag = "ignore";
            this.cmiIgnore.Text = AV.Translation.Strings.ScanFinished_InitializeComponent_Ignore;
            this.cmiIgnore.Click += new System.EventHandler(this.SetAction_Click);
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.tabScanOptions);
            this.tabSettings.Controls.Add(this.tabGeneral);
            this.tabSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSettings.Location = new System.Drawing.Point(0, 0);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.SelectedIndex = 0;
            this.tabSettings.Size = new System.Drawing.Size(750, 550);
            this.tabSettings.TabIndex = 0;
            // 
            // tabScanOptions
            // 
            this.tabScanOptions.BackgroundImage = global::AV.Properties.Resources.popSettings;
            this.tabScanOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tabScanOptions.Controls.Add(this.pictureBox6);
            this.tabScanOptions.Controls.Add(this.pictureBox3);
            this.tabScanOptions.Controls.Add(this.numUpDown);
            this.tabScanOptions.Controls.Add(this.lbArchiveLimitRecursionDepth);
            this.tabScanOptions.Controls.Add(this.cActionDrop);
            this.tabScanOptions.Controls.Add(this.lbActionToTake);
            this.tabScanOptions.Controls.Add(this.lbActionAutomatic);
            this.tabScanOptions.Controls.Add(this.btnExtensions);
            this.tabScanOptions.Controls.Add(this.lbEnableAP);
            this.tabScanOptions.Controls.Add(this.cbUseExtensionList);
            this.tabScanOptions.Controls.Add(this.cbScanAllFiles);
            this.tabScanOptions.Controls.Add(this.cbEnableAP);
            this.tabScanOptions.Controls.Add(this.cbArchiveLimitRecursionDepth);
            this.tabScanOptions.Controls.Add(this.cbActionAutomatic);
            this.tabScanOptions.Controls.Add(this.lbHeuristicMacroVirus);
            this.tabScanOptions.Controls.Add(this.cbHeuristicMacroVirus);
            this.tabScanOptions.Controls.Add(this.lbActionOnDetection);
            this.tabScanOptions.Controls.Add(this.lbHeuristicDetectionHigh);
            this.tabScanOptions.Controls.Add(this.lbHeuristicDetectionMedium);
            this.tabScanOptions.Controls.Add(this.lbHeuristicDetectionLow);
            this.tabScanOptions.Controls.Add(this.lbHeuristicDetectionLevel);
            this.tabScanOptions.Controls.Add(this.cbHeuristicDetectionHigh);
            this.tabScanOptions.Controls.Add(this.cbHeuristicDetectionMedium);
            this.tabScanOptions.Controls.Add(this.cbHeuristicDetectionLow);
            this.tabScanOptions.Controls.Add(this.lbHeuristicEnable);
            this.tabScanOptions.Controls.Add(this.cbHeuristicEnable);
            this.tabScanOptions.Controls.Add(this.btnApplySO);
            this.tabScanOptions.Controls.Add(this.btnCancelSO);
            this.tabScanOptions.Controls.Add(this.btnOKSO);
            this.tabScanOptions.Controls.Add(this.btnDefaultsSO);
            this.tabScanOptions.Controls.Add(this.btnHelpSO);
            this.tabScanOptions.Controls.Add(this.lbScanUSB);
            this.tabScanOptions.Controls.Add(this.cbScanUSB);
            this.tabScanOptions.Controls.Add(this.cbExcludeRemovableMedia);
            this.tabScanOptions.Controls.Add(this.cbArchive);
            this.tabScanOptions.Controls.Add(this.lbExclude);
            this.tabScanOptions.Controls.Add(this.lbUseExtensionList);
            this.tabScanOptions.Controls.Add(this.lbAllFiles);
            this.tabScanOptions.Controls.Add(this.lbScanArchives);
            this.tabScanOptions.Controls.Add(this.lbScanSettings);
            this.tabScanOptions.Controls.Add(this.lbSelection);
            this.tabScanOptions.Controls.Add(this.btnScanOptionsSO);
            this.tabScanOptions.Controls.Add(this.btnGeneralSO);
            this.tabScanOptions.Controls.Add(this.btnCloseSO);
            this.tabScanOptions.Location = new System.Drawing.Point(0, 0);
            this.tabScanOptions.Name = "tabScanOptions";
            this.tabScanOptions.Padding = new System.Windows.Forms.Padding(3);
            this.tabScanOptions.Size = new System.Drawing.Size(750, 550);
            this.tabScanOptions.TabIndex = 1;
            this.tabScanOptions.Text = AV.Translation.Strings.Scan_options;
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox6.Image = global::AV.Properties.Resources.line;
            this.pictureBox6.Location = new System.Drawing.Point(45, 225);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(400, 1);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox6.TabIndex = 386;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Image = global::AV.Properties.Resources.line;
            this.pictureBox3.Location = new System.Drawing.Point(45, 361);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(400, 1);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 369;
            this.pictureBox3.TabStop = false;
            // 
            // numUpDown
            // 
            this.numUpDown.Location = new System.Drawing.Point(658, 160);
            this.numUpDown.Name = "numUpDown";
            this.numUpDown.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.numUpDown.Size = new System.Drawing.Size(54, 22);
            this.numUpDown.StateCommon.Content.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.numUpDown.StateCommon.Content.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.numUpDown.TabIndex = 351;
            this.numUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numUpDown.ValueChanged += new System.EventHandler(this.OnSettingChanged);
            // 
            // lbArchiveLimitRecursionDepth
            // 
            this.lbArchiveLimitRecursionDepth.AutoEllipsis = true;
            this.lbArchiveLimitRecursionDepth.AutoSize = false;
            this.lbArchiveLimitRecursionDepth.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbArchiveLimitRecursionDepth.ForeColor = System.Drawing.Color.White;
            this.lbArchiveLimitRecursionDepth.Location = new System.Drawing.Point(432, 160);
            this.lbArchiveLimitRecursionDepth.Name = "lbArchiveLimitRecursionDepth";
            this.lbArchiveLimitRecursionDepth.Size = new System.Drawing.Size(220, 20);
            this.lbArchiveLimitRecursionDepth.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbArchiveLimitRecursionDepth.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbArchiveLimitRecursionDepth.Text = "Limit recursion depth";
            this.lbArchiveLimitRecursionDepth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cActionDrop
            // 
            this.cActionDrop.ContextMenuStrip = this.contextAction;
            this.cActionDrop.Enabled = false;
            this.cActionDrop.Location = new System.Drawing.Point(446, 261);
            this.cActionDrop.Name = "cActionDrop";
            this.cActionDrop.OverrideDefault.Back.Color1 = System.Drawing.Color.Gray;
            this.cActionDrop.OverrideDefault.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)));
            this.cActionDrop.OverrideDefault.Border.Rounding = 0;
            this.cActionDrop.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.cActionDrop.Size = new System.Drawing.Size(169, 21);
            this.cActionDrop.Splitter = false;
            this.cActionDrop.StateCommon.Back.Color1 = System.Drawing.Color.Gray;
            this.cActionDrop.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)));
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
            this.cActionDrop.StateTracking.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)));
            this.cActionDrop.StateTracking.Border.Rounding = 0;
            this.cActionDrop.TabIndex = 348;
            this.cActionDrop.Values.Text = "";
            this.cActionDrop.TextChanged += new System.EventHandler(this.OnSettingChanged);
            // 
            // lbActionToTake
            // 
            this.lbActionToTake.AutoEllipsis = true;
            this.lbActionToTake.AutoSize = false;
            this.lbActionToTake.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbActionToTake.ForeColor = System.Drawing.Color.White;
            this.lbActionToTake.Location = new System.Drawing.Point(306, 261);
            this.lbActionToTake.Name = "lbActionToTake";
            this.lbActionToTake.Size = new System.Drawing.Size(140, 20);
            this.lbActionToTake.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbActionToTake.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbActionToTake.StateDisabled.TextColor = System.Drawing.Color.Red;
            this.lbActionToTake.Text = "Action to take:";
            this.lbActionToTake.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbActionAutomatic
            // 
            this.lbActionAutomatic.AutoEllipsis = true;
            this.lbActionAutomatic.AutoSize = false;
            this.lbActionAutomatic.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbActionAutomatic.ForeColor = System.Drawing.Color.White;
            this.lbActionAutomatic.Location = new System.Drawing.Point(66, 262);
            this.lbActionAutomatic.Name = "lbActionAutomatic";
            this.lbActionAutomatic.Size = new System.Drawing.Size(220, 18);
            this.lbActionAutomatic.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbActionAutomatic.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbActionAutomatic.Text = "Automatically  take action";
            this.lbActionAutomatic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnExtensions
            // 
            this.btnExtensions.ColorText = System.Drawing.Color.White;
            this.btnExtensions.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnExtensions.Enabled = false;
            this.btnExtensions.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnExtensions.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnExtensions.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnExtensions.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnExtensions.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnExtensions.Location = new System.Drawing.Point(92, 187);
            this.btnExtensions.Name = "btnExtensions";
            this.btnExtensions.Size = new System.Drawing.Size(150, 25);
            this.btnExtensions.TabIndex = 229;
            this.btnExtensions.BtnClick += new System.EventHandler(this.btnExtensions_BtnClick);
            // 
            // lbEnableAP
            // 
            this.lbEnableAP.AutoEllipsis = true;
            this.lbEnableAP.AutoSize = false;
            this.lbEnableAP.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbEnableAP.ForeColor = System.Drawing.Color.White;
            this.lbEnableAP.Location = new System.Drawing.Point(66, 100);
            this.lbEnableAP.Name = "lbEnableAP";
            this.lbEnableAP.Size = new System.Drawing.Size(300, 18);
            this.lbEnableAP.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbEnableAP.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbEnableAP.Text = "Enable AP";
            this.lbEnableAP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbUseExtensionList
            // 
            this.cbUseExtensionList.Images.CheckedDisabled = global::AV.Properties.Resources.radio_checked_disabled;
            this.cbUseExtensionList.Images.CheckedNormal = global::AV.Properties.Resources.radio_checked;
            this.cbUseExtensionList.Images.CheckedPressed = global::AV.Properties.Resources.radio_checked;
            this.cbUseExtensionList.Images.CheckedTracking = global::AV.Properties.Resources.radio_checked;
            this.cbUseExtensionList.Images.UncheckedDisabled = global::AV.Properties.Resources.radio_unchecked_disabled;
            this.cbUseExtensionList.Images.UncheckedNormal = global::AV.Properties.Resources.radio_unchecked;
            this.cbUseExtensionList.Images.UncheckedPressed = global::AV.Properties.Resources.radio_unchecked;
            this.cbUseExtensionList.Images.UncheckedTracking = global::AV.Properties.Resources.radio_unchecked;
            this.cbUseExtensionList.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            this.cbUseExtensionList.Location = new System.Drawing.Point(69, 159);
            this.cbUseExtensionList.Name = "cbUseExtensionList";
            this.cbUseExtensionList.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.cbUseExtensionList.Size = new System.Drawing.Size(21, 15);
            this.cbUseExtensionList.TabIndex = 154;
            this.cbUseExtensionList.Values.Text = "";
            this.cbUseExtensionList.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
            // 
            // cbScanAllFiles
            // 
            this.cbScanAllFiles.Checked = true;
            this.cbScanAllFiles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbScanAllFiles.Images.CheckedDisabled = global::AV.Properties.Resources.radio_checked_disabled;
            this.cbScanAllFiles.Images.CheckedNormal = global::AV.Properties.Resources.radio_checked;
            this.cbScanAllFiles.Images.CheckedPressed = global::AV.Properties.Resources.radio_checked;
            this.cbScanAllFiles.Images.CheckedTracking = global::AV.Properties.Resources.radio_checked;
            this.cbScanAllFiles.Images.UncheckedDisabled = global::AV.Properties.Resources.radio_unchecked_disabled;
            this.cbScanAllFiles.Images.UncheckedNormal = global::AV.Properties.Resources.radio_unchecked;
            this.cbScanAllFiles.Images.UncheckedPressed = global::AV.Properties.Resources.radio_unchecked;
            this.cbScanAllFiles.Images.UncheckedTracking = global::AV.Properties.Resources.radio_unchecked;
            this.cbScanAllFiles.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            this.cbScanAllFiles.Location = new System.Drawing.Point(69, 130);
            this.cbScanAllFiles.Name = "cbScanAllFiles";
            this.cbScanAllFiles.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.cbScanAllFiles.Size = new System.Drawing.Size(21, 15);
            this.cbScanAllFiles.TabIndex = 154;
            this.cbScanAllFiles.Values.Text = "";
            this.cbScanAllFiles.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
            // 
            // cbEnableAP
            // 
            this.cbEnableAP.Images.CheckedDisabled = global::AV.Properties.Resources.tick_checked_disabled;
            this.cbEnableAP.Images.CheckedNormal = global::AV.Properties.Resources.tick_checked;
            this.cbEnableAP.Images.CheckedPressed = global::AV.Properties.Resources.tick_checked;
            this.cbEnableAP.Images.CheckedTracking = global::AV.Properties.Resources.tick_checked;
            this.cbEnableAP.Images.UncheckedDisabled = global::AV.Properties.Resources.tick_unchecked_disabled;
            this.cbEnableAP.Images.UncheckedNormal = global::AV.Properties.Resources.tick_unchecked;
            this.cbEnableAP.Images.UncheckedPressed = global::AV.Properties.Resources.tick_unchecked;
            this.cbEnableAP.Images.UncheckedTracking = global::AV.Properties.Resources.tick_unchecked;
            this.cbEnableAP.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            this.cbEnableAP.Location = new System.Drawing.Point(45, 102);
            this.cbEnableAP.Name = "cbEnableAP";
            this.cbEnableAP.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.cbEnableAP.Size = new System.Drawing.Size(21, 15);
            this.cbEnableAP.TabIndex = 154;
            this.cbEnableAP.Values.Text = "";
            this.cbEnableAP.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
            // 
            // cbArchiveLimitRecursionDepth
            // 
            this.cbArchiveLimitRecursionDepth.Images.CheckedDisabled = global::AV.Properties.Resources.tick_checked_disabled;
            this.cbArchiveLimitRecursionDepth.Images.CheckedNormal = global::AV.Properties.Resources.tick_checked;
            this.cbArchiveLimitRecursionDepth.Images.CheckedPressed = global::AV.Properties.Resources.tick_checked;
            this.cbArchiveLimitRecursionDepth.Images.CheckedTracking = global::AV.Properties.Resources.tick_checked;
            this.cbArchiveLimitRecursionDepth.Images.UncheckedDisabled = global::AV.Properties.Resources.tick_unchecked_disabled;
            this.cbArchiveLimitRecursionDepth.Images.UncheckedNormal = global::AV.Properties.Resources.tick_unchecked;
            this.cbArchiveLimitRecursionDepth.Images.UncheckedPressed = global::AV.Properties.Resources.tick_unchecked;
            this.cbArchiveLimitRecursionDepth.Images.UncheckedTracking = global::AV.Properties.Resources.tick_unchecked;
            this.cbArchiveLimitRecursionDepth.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            this.cbArchiveLimitRecursionDepth.Location = new System.Drawing.Point(411, 163);
            this.cbArchiveLimitRecursionDepth.Name = "cbArchiveLimitRecursionDepth";
            this.cbArchiveLimitRecursionDepth.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.cbArchiveLimitRecursionDepth.Size = new System.Drawing.Size(21, 15);
            this.cbArchiveLimitRecursionDepth.TabIndex = 152;
            this.cbArchiveLimitRecursionDepth.Values.Text = "";
            this.cbArchiveLimitRecursionDepth.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
            // 
            // cbActionAutomatic
            // 
            this.cbActionAutomatic.Images.CheckedDisabled = global::AV.Properties.Resources.tick_checked_disabled;
            this.cbActionAutomatic.Images.CheckedNormal = global::AV.Properties.Resources.tick_checked;
            this.cbActionAutomatic.Images.CheckedPressed = global::AV.Properties.Resources.tick_checked;
            this.cbActionAutomatic.Images.CheckedTracking = global::AV.Properties.Resources.tick_checked;
            this.cbActionAutomatic.Images.UncheckedDisabled = global::AV.Properties.Resources.tick_unchecked_disabled;
            this.cbActionAutomatic.Images.UncheckedNormal = global::AV.Properties.Resources.tick_unchecked;
            this.cbActionAutomatic.Images.UncheckedPressed = global::AV.Properties.Resources.tick_unchecked;
            this.cbActionAutomatic.Images.UncheckedTracking = global::AV.Properties.Resources.tick_unchecked;
            this.cbActionAutomatic.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            this.cbActionAutomatic.Location = new System.Drawing.Point(45, 264);
            this.cbActionAutomatic.Name = "cbActionAutomatic";
            this.cbActionAutomatic.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.cbActionAutomatic.Size = new System.Drawing.Size(21, 15);
            this.cbActionAutomatic.TabIndex = 150;
            this.cbActionAutomatic.Values.Text = "";
            this.cbActionAutomatic.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
            // 
            // lbHeuristicMacroVirus
            // 
            this.lbHeuristicMacroVirus.AutoEllipsis = true;
            this.lbHeuristicMacroVirus.AutoSize = false;
            this.lbHeuristicMacroVirus.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHeuristicMacroVirus.ForeColor = System.Drawing.Color.White;
            this.lbHeuristicMacroVirus.Location = new System.Drawing.Point(66, 374);
            this.lbHeuristicMacroVirus.Name = "lbHeuristicMacroVirus";
            this.lbHeuristicMacroVirus.Size = new System.Drawing.Size(684, 18);
            this.lbHeuristicMacroVirus.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHeuristicMacroVirus.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbHeuristicMacroVirus.Text = "Macrovirus heuristic";
            this.lbHeuristicMacroVirus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbHeuristicMacroVirus
            // 
            this.cbHeuristicMacroVirus.Images.CheckedDisabled = global::AV.Properties.Resources.tick_checked_disabled;
            this.cbHeuristicMacroVirus.Images.CheckedNormal = global::AV.Properties.Resources.tick_checked;
            this.cbHeuristicMacroVirus.Images.CheckedPressed = global::AV.Properties.Resources.tick_checked;
            this.cbHeuristicMacroVirus.Images.CheckedTracking = global::AV.Properties.Resources.tick_checked;
            this.cbHeuristicMacroVirus.Images.UncheckedDisabled = global::AV.Properties.Resources.tick_unchecked_disabled;
            this.cbHeuristicMacroVirus.Images.UncheckedNormal = global::AV.Properties.Resources.tick_unchecked;
            this.cbHeuristicMacroVirus.Images.UncheckedPressed = global::AV.Properties.Resources.tick_unchecked;
            this.cbHeuristicMacroVirus.Images.UncheckedTracking = global::AV.Properties.Resources.tick_unchecked;
            this.cbHeuristicMacroVirus.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            this.cbHeuristicMacroVirus.Location = new System.Drawing.Point(45, 376);
            this.cbHeuristicMacroVirus.Name = "cbHeuristicMacroVirus";
            this.cbHeuristicMacroVirus.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.cbHeuristicMacroVirus.Size = new System.Drawing.Size(21, 15);
            this.cbHeuristicMacroVirus.TabIndex = 138;
            this.cbHeuristicMacroVirus.Values.Text = "";
            this.cbHeuristicMacroVirus.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
            // 
            // lbActionOnDetection
            // 
            this.lbActionOnDetection.AutoEllipsis = true;
            this.lbActionOnDetection.AutoSize = false;
            this.lbActionOnDetection.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbActionOnDetection.ForeColor = System.Drawing.Color.White;
            this.lbActionOnDetection.Location = new System.Drawing.Point(12, 234);
            this.lbActionOnDetection.Name = "lbActionOnDetection";
            this.lbActionOnDetection.Size = new System.Drawing.Size(220, 18);
            this.lbActionOnDetection.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbActionOnDetection.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbActionOnDetection.Text = "Action on detection:";
            this.lbActionOnDetection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbHeuristicDetectionHigh
            // 
            this.lbHeuristicDetectionHigh.AutoEllipsis = true;
            this.lbHeuristicDetectionHigh.AutoSize = false;
            this.lbHeuristicDetectionHigh.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHeuristicDetectionHigh.ForeColor = System.Drawing.Color.White;
            this.lbHeuristicDetectionHigh.Location = new System.Drawing.Point(605, 435);
            this.lbHeuristicDetectionHigh.Name = "lbHeuristicDetectionHigh";
            this.lbHeuristicDetectionHigh.Size = new System.Drawing.Size(107, 18);
            this.lbHeuristicDetectionHigh.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHeuristicDetectionHigh.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbHeuristicDetectionHigh.Text = "High";
            this.lbHeuristicDetectionHigh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbHeuristicDetectionMedium
            // 
            this.lbHeuristicDetectionMedium.AutoEllipsis = true;
            this.lbHeuristicDetectionMedium.AutoSize = false;
            this.lbHeuristicDetectionMedium.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHeuristicDetectionMedium.ForeColor = System.Drawing.Color.White;
            this.lbHeuristicDetectionMedium.Location = new System.Drawing.Point(455, 435);
            this.lbHeuristicDetectionMedium.Name = "lbHeuristicDetectionMedium";
            this.lbHeuristicDetectionMedium.Size = new System.Drawing.Size(110, 18);
            this.lbHeuristicDetectionMedium.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHeuristicDetectionMedium.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbHeuristicDetectionMedium.Text = "Medium";
            this.lbHeuristicDetectionMedium.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbHeuristicDetectionLow
            // 
            this.lbHeuristicDetectionLow.AutoEllipsis = true;
            this.lbHeuristicDetectionLow.AutoSize = false;
            this.lbHeuristicDetectionLow.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHeuristicDetectionLow.ForeColor = System.Drawing.Color.White;
            this.lbHeuristicDetectionLow.Location = new System.Drawing.Point(316, 435);
            this.lbHeuristicDetectionLow.Name = "lbHeuristicDetectionLow";
            this.lbHeuristicDetectionLow.Size = new System.Drawing.Size(94, 18);
            this.lbHeuristicDetectionLow.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHeuristicDetectionLow.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbHeuristicDetectionLow.Text = "Low";
            this.lbHeuristicDetectionLow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbHeuristicDetectionLevel
            // 
            this.lbHeuristicDetectionLevel.AutoEllipsis = true;
            this.lbHeuristicDetectionLevel.AutoSize = false;
            this.lbHeuristicDetectionLevel.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHeuristicDetectionLevel.ForeColor = System.Drawing.Color.White;
            this.lbHeuristicDetectionLevel.Location = new System.Drawing.Point(46, 431);
            this.lbHeuristicDetectionLevel.Name = "lbHeuristicDetectionLevel";
            this.lbHeuristicDetectionLevel.Size = new System.Drawing.Size(220, 18);
            this.lbHeuristicDetectionLevel.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHeuristicDetectionLevel.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbHeuristicDetectionLevel.Text = "Detection level:";
            this.lbHeuristicDetectionLevel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cbHeuristicDetectionHigh
            // 
            this.cbHeuristicDetectionHigh.Enabled = false;
            this.cbHeuristicDetectionHigh.Images.CheckedDisabled = global::AV.Properties.Resources.radio_checked_disabled;
            this.cbHeuristicDetectionHigh.Images.CheckedNormal = global::AV.Properties.Resources.radio_checked;
            this.cbHeuristicDetectionHigh.Images.CheckedPressed = global::AV.Properties.Resources.radio_checked;
            this.cbHeuristicDetectionHigh.Images.CheckedTracking = global::AV.Properties.Resources.radio_checked;
            this.cbHeuristicDetectionHigh.Images.UncheckedDisabled = global::AV.Properties.Resources.radio_unchecked_disabled;
            this.cbHeuristicDetectionHigh.Images.UncheckedNormal = global::AV.Properties.Resources.radio_unchecked;
            this.cbHeuristicDetectionHigh.Images.UncheckedPressed = global::AV.Properties.Resources.radio_unchecked;
            this.cbHeuristicDetectionHigh.Images.UncheckedTracking = global::AV.Properties.Resources.radio_unchecked;
            this.cbHeuristicDetectionHigh.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            this.cbHeuristicDetectionHigh.Location = new System.Drawing.Point(578, 435);
            this.cbHeuristicDetectionHigh.Name = "cbHeuristicDetectionHigh";
            this.cbHeuristicDetectionHigh.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.cbHeuristicDetectionHigh.Size = new System.Drawing.Size(21, 15);
            this.cbHeuristicDetectionHigh.TabIndex = 127;
            this.cbHeuristicDetectionHigh.Values.Text = "";
            this.cbHeuristicDetectionHigh.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
            // 
            // cbHeuristicDetectionMedium
            // 
            this.cbHeuristicDetectionMedium.Checked = true;
            this.cbHeuristicDetectionMedium.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbHeuristicDetectionMedium.Enabled = false;
            this.cbHeuristicDetectionMedium.Images.CheckedDisabled = global::AV.Properties.Resources.radio_checked_disabled;
            this.cbHeuristicDetectionMedium.Images.CheckedNormal = global::AV.Properties.Resources.radio_checked;
            this.cbHeuristicDetectionMedium.Images.CheckedPressed = global::AV.Properties.Resources.radio_checked;
            this.cbHeuristicDetectionMedium.Images.CheckedTracking = global::AV.Properties.Resources.radio_checked;
            this.cbHeuristicDetectionMedium.Images.UncheckedDisabled = global::AV.Properties.Resources.radio_unchecked_disabled;
            this.cbHeuristicDetectionMedium.Images.UncheckedNormal = global::AV.Properties.Resources.radio_unchecked;
            this.cbHeuristicDetectionMedium.Images.UncheckedPressed = global::AV.Properties.Resources.radio_unchecked;
            this.cbHeuristicDetectionMedium.Images.UncheckedTracking = global::AV.Properties.Resources.radio_unchecked;
            this.cbHeuristicDetectionMedium.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            this.cbHeuristicDetectionMedium.Location = new System.Drawing.Point(428, 435);
            this.cbHeuristicDetectionMedium.Name = "cbHeuristicDetectionMedium";
            this.cbHeuristicDetectionMedium.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.cbHeuristicDetectionMedium.Size = new System.Drawing.Size(21, 15);
            this.cbHeuristicDetectionMedium.TabIndex = 126;
            this.cbHeuristicDetectionMedium.Values.Text = "";
            this.cbHeuristicDetectionMedium.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
            // 
            // cbHeuristicDetectionLow
            // 
            this.cbHeuristicDetectionLow.Enabled = false;
            this.cbHeuristicDetectionLow.Images.CheckedDisabled = global::AV.Properties.Resources.radio_checked_disabled;
            this.cbHeuristicDetectionLow.Images.CheckedNormal = global::AV.Properties.Resources.radio_checked;
            this.cbHeuristicDetectionLow.Images.CheckedPressed = global::AV.Properties.Resources.radio_checked;
            this.cbHeuristicDetectionLow.Images.CheckedTracking = global::AV.Properties.Resources.radio_checked;
            this.cbHeuristicDetectionLow.Images.UncheckedDisabled = global::AV.Properties.Resources.radio_unchecked_disabled;
            this.cbHeuristicDetectionLow.Images.UncheckedNormal = global::AV.Properties.Resources.radio_unchecked;
            this.cbHeuristicDetectionLow.Images.UncheckedPressed = global::AV.Properties.Resources.radio_unchecked;
            this.cbHeuristicDetectionLow.Images.UncheckedTracking = global::AV.Properties.Resources.radio_unchecked;
            this.cbHeuristicDetectionLow.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            this.cbHeuristicDetectionLow.Location = new System.Drawing.Point(289, 435);
            this.cbHeuristicDetectionLow.Name = "cbHeuristicDetectionLow";
            this.cbHeuristicDetectionLow.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.cbHeuristicDetectionLow.Size = new System.Drawing.Size(21, 15);
            this.cbHeuristicDetectionLow.TabIndex = 125;
            this.cbHeuristicDetectionLow.Values.Text = "";
            this.cbHeuristicDetectionLow.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
            // 
            // lbHeuristicEnable
            // 
            this.lbHeuristicEnable.AutoEllipsis = true;
            this.lbHeuristicEnable.AutoSize = false;
            this.lbHeuristicEnable.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHeuristicEnable.ForeColor = System.Drawing.Color.White;
            this.lbHeuristicEnable.Location = new System.Drawing.Point(66, 404);
            this.lbHeuristicEnable.Name = "lbHeuristicEnable";
            this.lbHeuristicEnable.Size = new System.Drawing.Size(684, 18);
            this.lbHeuristicEnable.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHeuristicEnable.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbHeuristicEnable.Text = "Enable Advanced Heuristic Analisys and Detections";
            this.lbHeuristicEnable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbHeuristicEnable
            // 
            this.cbHeuristicEnable.Images.CheckedDisabled = global::AV.Properties.Resources.tick_checked_disabled;
            this.cbHeuristicEnable.Images.CheckedNormal = global::AV.Properties.Resources.tick_checked;
            this.cbHeuristicEnable.Images.CheckedPressed = global::AV.Properties.Resources.tick_checked;
            this.cbHeuristicEnable.Images.CheckedTracking = global::AV.Properties.Resources.tick_checked;
            this.cbHeuristicEnable.Images.UncheckedDisabled = global::AV.Properties.Resources.tick_unchecked_disabled;
            this.cbHeuristicEnable.Images.UncheckedNormal = global::AV.Properties.Resources.tick_unchecked;
            this.cbHeuristicEnable.Images.UncheckedPressed = global::AV.Properties.Resources.tick_unchecked;
            this.cbHeuristicEnable.Images.UncheckedTracking = global::AV.Properties.Resources.tick_unchecked;
            this.cbHeuristicEnable.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            this.cbHeuristicEnable.Location = new System.Drawing.Point(45, 406);
            this.cbHeuristicEnable.Name = "cbHeuristicEnable";
            this.cbHeuristicEnable.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.cbHeuristicEnable.Size = new System.Drawing.Size(21, 15);
            this.cbHeuristicEnable.TabIndex = 122;
            this.cbHeuristicEnable.Values.Text = "";
            this.cbHeuristicEnable.CheckedChanged += new System.EventHandler(this.OnHeuristicsChanged);
            // 
            // btnApplySO
            // 
            this.btnApplySO.ColorText = System.Drawing.Color.White;
            this.btnApplySO.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnApplySO.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnApplySO.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnApplySO.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnApplySO.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnApplySO.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnApplySO.Location = new System.Drawing.Point(499, 493);
            this.btnApplySO.Name = "btnApplySO";
            this.btnApplySO.Size = new System.Drawing.Size(100, 25);
            this.btnApplySO.TabIndex = 109;
            this.btnApplySO.BtnClick += new System.EventHandler(this.btnApply_BtnClick);
            // 
            // btnCancelSO
            // 
            this.btnCancelSO.ColorText = System.Drawing.Color.White;
            this.btnCancelSO.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnCancelSO.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancelSO.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnCancelSO.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnCancelSO.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnCancelSO.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnCancelSO.Location = new System.Drawing.Point(383, 493);
            this.btnCancelSO.Name = "btnCancelSO";
            this.btnCancelSO.Size = new System.Drawing.Size(100, 25);
            this.btnCancelSO.TabIndex = 108;
            this.btnCancelSO.BtnClick += new System.EventHandler(this.btnCancel_BtnClick);
            // 
            // btnOKSO
            // 
            this.btnOKSO.ColorText = System.Drawing.Color.White;
            this.btnOKSO.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnOKSO.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOKSO.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnOKSO.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnOKSO.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnOKSO.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnOKSO.Location = new System.Drawing.Point(267, 493);
            this.btnOKSO.Name = "btnOKSO";
            this.btnOKSO.Size = new System.Drawing.Size(100, 25);
            this.btnOKSO.TabIndex = 107;
            this.btnOKSO.BtnClick += new System.EventHandler(this.btnOK_BtnClick);
            // 
            // btnDefaultsSO
            // 
            this.btnDefaultsSO.ColorText = System.Drawing.Color.White;
            this.btnDefaultsSO.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnDefaultsSO.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDefaultsSO.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnDefaultsSO.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnDefaultsSO.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnDefaultsSO.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnDefaultsSO.Location = new System.Drawing.Point(45, 493);
            this.btnDefaultsSO.Name = "btnDefaultsSO";
            this.btnDefaultsSO.Size = new System.Drawing.Size(150, 25);
            this.btnDefaultsSO.TabIndex = 106;
            this.btnDefaultsSO.BtnClick += new System.EventHandler(this.btnRestoreDefaults_BtnClick);
            // 
            // btnHelpSO
            // 
            this.btnHelpSO.ColorText = System.Drawing.Color.White;
            this.btnHelpSO.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnHelpSO.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnHelpSO.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnHelpSO.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnHelpSO.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnHelpSO.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnHelpSO.Location = new System.Drawing.Point(615, 493);
            this.btnHelpSO.Name = "btnHelpSO";
            this.btnHelpSO.Size = new System.Drawing.Size(100, 25);
            this.btnHelpSO.TabIndex = 105;
            this.btnHelpSO.BtnClick += new System.EventHandler(this.btnHelp_BtnClick);
            // 
            // lbScanUSB
            // 
            this.lbScanUSB.AutoEllipsis = true;
            this.lbScanUSB.AutoSize = false;
            this.lbScanUSB.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanUSB.ForeColor = System.Drawing.Color.White;
            this.lbScanUSB.Location = new System.Drawing.Point(92, 329);
            this.lbScanUSB.Name = "lbScanUSB";
            this.lbScanUSB.Size = new System.Drawing.Size(260, 18);
            this.lbScanUSB.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanUSB.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbScanUSB.Text = "Scan USB drives on insertion";
            this.lbScanUSB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbScanUSB
            // 
            this.cbScanUSB.Images.CheckedDisabled = global::AV.Properties.Resources.tick_checked_disabled;
            this.cbScanUSB.Images.CheckedNormal = global::AV.Properties.Resources.tick_checked;
            this.cbScanUSB.Images.CheckedPressed = global::AV.Properties.Resources.tick_checked;
            this.cbScanUSB.Images.CheckedTracking = global::AV.Properties.Resources.tick_checked;
            this.cbScanUSB.Images.UncheckedDisabled = global::AV.Properties.Resources.tick_unchecked_disabled;
            this.cbScanUSB.Images.UncheckedNormal = global::AV.Properties.Resources.tick_unchecked;
            this.cbScanUSB.Images.UncheckedPressed = global::AV.Properties.Resources.tick_unchecked;
            this.cbScanUSB.Images.UncheckedTracking = global::AV.Properties.Resources.tick_unchecked;
            this.cbScanUSB.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            this.cbScanUSB.Location = new System.Drawing.Point(71, 331);
            this.cbScanUSB.Name = "cbScanUSB";
            this.cbScanUSB.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.cbScanUSB.Size = new System.Drawing.Size(21, 15);
            this.cbScanUSB.TabIndex = 39;
            this.cbScanUSB.Values.Text = "";
            this.cbScanUSB.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
            // 
            // cbExcludeRemovableMedia
            // 
            this.cbExcludeRemovableMedia.Images.CheckedDisabled = global::AV.Properties.Resources.tick_checked_disabled;
            this.cbExcludeRemovableMedia.Images.CheckedNormal = global::AV.Properties.Resources.tick_checked;
            this.cbExcludeRemovableMedia.Images.CheckedPressed = global::AV.Properties.Resources.tick_checked;
            this.cbExcludeRemovableMedia.Images.CheckedTracking = global::AV.Properties.Resources.tick_checked;
            this.cbExcludeRemovableMedia.Images.UncheckedDisabled = global::AV.Properties.Resources.tick_unchecked_disabled;
            this.cbExcludeRemovableMedia.Images.UncheckedNormal = global::AV.Properties.Resources.tick_unchecked;
            this.cbExcludeRemovableMedia.Images.UncheckedPressed = global::AV.Properties.Resources.tick_unchecked;
            this.cbExcludeRemovableMedia.Images.UncheckedTracking = global::AV.Properties.Resources.tick_unchecked;
            this.cbExcludeRemovableMedia.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            this.cbExcludeRemovableMedia.Location = new System.Drawing.Point(45, 307);
            this.cbExcludeRemovableMedia.Name = "cbExcludeRemovableMedia";
            this.cbExcludeRemovableMedia.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.cbExcludeRemovableMedia.Size = new System.Drawing.Size(21, 15);
            this.cbExcludeRemovableMedia.TabIndex = 38;
            this.cbExcludeRemovableMedia.Values.Text = "";
            this.cbExcludeRemovableMedia.CheckedChanged += new System.EventHandler(this.OnExcludeUsbChanged);
            // 
            // cbArchive
            // 
            this.cbArchive.Images.CheckedDisabled = global::AV.Properties.Resources.tick_checked_disabled;
            this.cbArchive.Images.CheckedNormal = global::AV.Properties.Resources.tick_checked;
            this.cbArchive.Images.CheckedPressed = global::AV.Properties.Resources.tick_checked;
            this.cbArchive.Images.CheckedTracking = global::AV.Properties.Resources.tick_checked;
            this.cbArchive.Images.UncheckedDisabled = global::AV.Properties.Resources.tick_unchecked_disabled;
            this.cbArchive.Images.UncheckedNormal = global::AV.Properties.Resources.tick_unchecked;
            this.cbArchive.Images.UncheckedPressed = global::AV.Properties.Resources.tick_unchecked;
            this.cbArchive.Images.UncheckedTracking = global::AV.Properties.Resources.tick_unchecked;
            this.cbArchive.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            this.cbArchive.Location = new System.Drawing.Point(411, 133);
            this.cbArchive.Name = "cbArchive";
            this.cbArchive.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.cbArchive.Size = new System.Drawing.Size(21, 15);
            this.cbArchive.TabIndex = 20;
            this.cbArchive.Values.Text = "";
            this.cbArchive.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
            // 
            // lbExclude
            // 
            this.lbExclude.AutoEllipsis = true;
            this.lbExclude.AutoSize = false;
            this.lbExclude.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbExclude.ForeColor = System.Drawing.Color.White;
            this.lbExclude.Location = new System.Drawing.Point(66, 307);
            this.lbExclude.Name = "lbExclude";
            this.lbExclude.Size = new System.Drawing.Size(280, 18);
            this.lbExclude.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbExclude.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbExclude.Text = "Exclude removable media (e.g. USB):";
            this.lbExclude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbUseExtensionList
            // 
            this.lbUseExtensionList.AutoEllipsis = true;
            this.lbUseExtensionList.AutoSize = false;
            this.lbUseExtensionList.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbUseExtensionList.ForeColor = System.Drawing.Color.White;
            this.lbUseExtensionList.Location = new System.Drawing.Point(92, 159);
            this.lbUseExtensionList.Name = "lbUseExtensionList";
            this.lbUseExtensionList.Size = new System.Drawing.Size(220, 18);
            this.lbUseExtensionList.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbUseExtensionList.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbUseExtensionList.Text = "Use extension list*";
            this.lbUseExtensionList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbAllFiles
            // 
            this.lbAllFiles.AutoEllipsis = true;
            this.lbAllFiles.AutoSize = false;
            this.lbAllFiles.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbAllFiles.ForeColor = System.Drawing.Color.White;
            this.lbAllFiles.Location = new System.Drawing.Point(92, 130);
            this.lbAllFiles.Name = "lbAllFiles";
            this.lbAllFiles.Size = new System.Drawing.Size(220, 18);
            this.lbAllFiles.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbAllFiles.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbAllFiles.Text = "All files*";
            this.lbAllFiles.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbScanArchives
            // 
            this.lbScanArchives.AutoEllipsis = true;
            this.lbScanArchives.AutoSize = false;
            this.lbScanArchives.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanArchives.ForeColor = System.Drawing.Color.White;
            this.lbScanArchives.Location = new System.Drawing.Point(432, 130);
            this.lbScanArchives.Name = "lbScanArchives";
            this.lbScanArchives.Size = new System.Drawing.Size(220, 18);
            this.lbScanArchives.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanArchives.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbScanArchives.Text = "Scan inside of archives";
            this.lbScanArchives.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbScanSettings
            // 
            this.lbScanSettings.AutoEllipsis = true;
            this.lbScanSettings.AutoSize = false;
            this.lbScanSettings.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanSettings.ForeColor = System.Drawing.Color.White;
            this.lbScanSettings.Location = new System.Drawing.Point(411, 102);
            this.lbScanSettings.Name = "lbScanSettings";
            this.lbScanSettings.Size = new System.Drawing.Size(300, 18);
            this.lbScanSettings.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbScanSettings.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbScanSettings.Text = "Archive settings:";
            this.lbScanSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbSelection
            // 
            this.lbSelection.AutoEllipsis = true;
            this.lbSelection.AutoSize = false;
            this.lbSelection.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSelection.ForeColor = System.Drawing.Color.White;
            this.lbSelection.Location = new System.Drawing.Point(0, 64);
            this.lbSelection.Name = "lbSelection";
            this.lbSelection.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.lbSelection.Size = new System.Drawing.Size(750, 36);
            this.lbSelection.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSelection.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbSelection.Text = "Selection of scan profile and targets to scan and how to manage found threats";
            // 
            // btnScanOptionsSO
            // 
            this.btnScanOptionsSO.ColorText = System.Drawing.Color.White;
            this.btnScanOptionsSO.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnScanOptionsSO.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnScanOptionsSO.ImageDisabled = null;
            this.btnScanOptionsSO.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnScanOptionsSO.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnScanOptionsSO.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnScanOptionsSO.Location = new System.Drawing.Point(565, 30);
            this.btnScanOptionsSO.Name = "btnScanOptionsSO";
            this.btnScanOptionsSO.Size = new System.Drawing.Size(110, 25);
            this.btnScanOptionsSO.TabIndex = 16;
            this.btnScanOptionsSO.BtnClick += new System.EventHandler(this.btnScanOptions_BtnClick);
            // 
            // btnGeneralSO
            // 
            this.btnGeneralSO.ColorText = System.Drawing.Color.White;
            this.btnGeneralSO.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnGeneralSO.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnGeneralSO.ImageDisabled = null;
            this.btnGeneralSO.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnGeneralSO.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnGeneralSO.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnGeneralSO.Location = new System.Drawing.Point(455, 30);
            this.btnGeneralSO.Name = "btnGeneralSO";
            this.btnGeneralSO.Size = new System.Drawing.Size(110, 25);
            this.btnGeneralSO.TabIndex = 15;
            this.btnGeneralSO.BtnClick += new System.EventHandler(this.btnGeneral_BtnClick);
            // 
            // btnCloseSO
            // 
            this.btnCloseSO.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseSO.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCloseSO.Location = new System.Drawing.Point(704, 1);
            this.btnCloseSO.Name = "btnCloseSO";
            this.btnCloseSO.Size = new System.Drawing.Size(45, 20);
            this.btnCloseSO.TabIndex = 10;
            this.btnCloseSO.BtnClick += new System.EventHandler(this.btnCloseX_BtnClick);
            // 
            // tabGeneral
            // 
            this.tabGeneral.BackgroundImage = global::AV.Properties.Resources.popSettings;
            this.tabGeneral.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tabGeneral.Controls.Add(this.dropBtnLanguage);
            this.tabGeneral.Controls.Add(this.lbSelectLanguage);
            this.tabGeneral.Controls.Add(this.pictureBox2);
            this.tabGeneral.Controls.Add(this.pictureBox1);
            this.tabGeneral.Controls.Add(this.lbFromHere);
            this.tabGeneral.Controls.Add(this.dropBtnUpdates);
            this.tabGeneral.Controls.Add(this.lbAlwaysCheck);
            this.tabGeneral.Controls.Add(this.btnApply);
            this.tabGeneral.Controls.Add(this.btnCancel);
            this.tabGeneral.Controls.Add(this.btnOK);
            this.tabGeneral.Controls.Add(this.btnRestoreDefaults);
            this.tabGeneral.Controls.Add(this.btnHelp);
            this.tabGeneral.Controls.Add(this.ckbNewerDefinition);
            this.tabGeneral.Controls.Add(this.lbWillCheck);
            this.tabGeneral.Controls.Add(this.lbThreatDefinition);
            this.tabGeneral.Controls.Add(this.btnScanOptions);
            this.tabGeneral.Controls.Add(this.btnGeneral);
            this.tabGeneral.Controls.Add(this.btnCloseG);
            this.tabGeneral.Location = new System.Drawing.Point(0, 0);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneral.Size = new System.Drawing.Size(750, 550);
            this.tabGeneral.TabIndex = 5;
            this.tabGeneral.Text = "General";
            // 
            // dropBtnLanguage
            // 
            this.dropBtnLanguage.ContextMenuStrip = this.contextLanguage;
            this.dropBtnLanguage.Location = new System.Drawing.Point(430, 389);
            this.dropBtnLanguage.Name = "dropBtnLanguage";
            this.dropBtnLanguage.OverrideDefault.Back.Color1 = System.Drawing.Color.Gray;
            this.dropBtnLanguage.OverrideDefault.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)));
            this.dropBtnLanguage.OverrideDefault.Border.Rounding = 0;
            this.dropBtnLanguage.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.dropBtnLanguage.Size = new System.Drawing.Size(155, 22);
            this.dropBtnLanguage.Splitter = false;
            this.dropBtnLanguage.StateCommon.Back.Color1 = System.Drawing.Color.Gray;
            this.dropBtnLanguage.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)));
            this.dropBtnLanguage.StateCommon.Border.Rounding = 0;
            this.dropBtnLanguage.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.dropBtnLanguage.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.Black;
            this.dropBtnLanguage.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dropBtnLanguage.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.dropBtnLanguage.StateCommon.Content.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.dropBtnLanguage.StateTracking.Back.Color1 = System.Drawing.Color.Gray;
            this.dropBtnLanguage.StateTracking.Border.Color1 = System.Drawing.Color.Gray;
            this.dropBtnLanguage.StateTracking.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)));
            this.dropBtnLanguage.StateTracking.Border.Rounding = 0;
            this.dropBtnLanguage.TabIndex = 317;
            this.dropBtnLanguage.Values.Text = "Language";
            this.dropBtnLanguage.TextChanged += new System.EventHandler(this.OnSettingChanged);
            // 
            // lbSelectLanguage
            // 
            this.lbSelectLanguage.AutoEllipsis = true;
            this.lbSelectLanguage.AutoSize = false;
            this.lbSelectLanguage.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSelectLanguage.ForeColor = System.Drawing.Color.White;
            this.lbSelectLanguage.Location = new System.Drawing.Point(122, 389);
            this.lbSelectLanguage.Name = "lbSelectLanguage";
            this.lbSelectLanguage.Size = new System.Drawing.Size(305, 36);
            this.lbSelectLanguage.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSelectLanguage.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbSelectLanguage.Text = "Select the preferred language:";
            this.lbSelectLanguage.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = global::AV.Properties.Resources.line;
            this.pictureBox2.Location = new System.Drawing.Point(45, 340);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(400, 1);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 307;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::AV.Properties.Resources.line;
            this.pictureBox1.Location = new System.Drawing.Point(45, 230);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(400, 1);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 298;
            this.pictureBox1.TabStop = false;
            // 
            // lbFromHere
            // 
            this.lbFromHere.AutoEllipsis = true;
            this.lbFromHere.AutoSize = false;
            this.lbFromHere.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbFromHere.ForeColor = System.Drawing.Color.White;
            this.lbFromHere.Location = new System.Drawing.Point(0, 64);
            this.lbFromHere.Name = "lbFromHere";
            this.lbFromHere.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.lbFromHere.Size = new System.Drawing.Size(750, 54);
            this.lbFromHere.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbFromHere.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbFromHere.Text = "From here, you can adjust various settings and options that control how Antiviru" +
    "s connects to the internet and updates itself";
            // 
            // dropBtnUpdates
            // 
            this.dropBtnUpdates.ContextMenuStrip = this.contextUpdates;
            this.dropBtnUpdates.Location = new System.Drawing.Point(430, 181);
            this.dropBtnUpdates.Name = "dropBtnUpdates";
            this.dropBtnUpdates.OverrideDefault.Back.Color1 = System.Drawing.Color.Gray;
            this.dropBtnUpdates.OverrideDefault.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)));
            this.dropBtnUpdates.OverrideDefault.Border.Rounding = 0;
            this.dropBtnUpdates.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.dropBtnUpdates.Size = new System.Drawing.Size(155, 22);
            this.dropBtnUpdates.Splitter = false;
            this.dropBtnUpdates.StateCommon.Back.Color1 = System.Drawing.Color.Gray;
            this.dropBtnUpdates.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)));
            this.dropBtnUpdates.StateCommon.Border.Rounding = 0;
            this.dropBtnUpdates.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.dropBtnUpdates.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.Black;
            this.dropBtnUpdates.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dropBtnUpdates.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.dropBtnUpdates.StateCommon.Content.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.dropBtnUpdates.StateTracking.Back.Color1 = System.Drawing.Color.Gray;
            this.dropBtnUpdates.StateTracking.Border.Color1 = System.Drawing.Color.Gray;
            this.dropBtnUpdates.StateTracking.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)));
            this.dropBtnUpdates.StateTracking.Border.Rounding = 0;
            this.dropBtnUpdates.TabIndex = 290;
            this.dropBtnUpdates.Values.Text = AV.Translation.Strings.popSettings_InitializeComponent_Every_30_minutes;
            this.dropBtnUpdates.TextChanged += new System.EventHandler(this.OnSettingChanged);
            // 
            // lbAlwaysCheck
            // 
            this.lbAlwaysCheck.AutoEllipsis = true;
            this.lbAlwaysCheck.AutoSize = false;
            this.lbAlwaysCheck.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbAlwaysCheck.ForeColor = System.Drawing.Color.White;
            this.lbAlwaysCheck.Location = new System.Drawing.Point(63, 273);
            this.lbAlwaysCheck.Name = "lbAlwaysCheck";
            this.lbAlwaysCheck.Size = new System.Drawing.Size(710, 18);
            this.lbAlwaysCheck.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbAlwaysCheck.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbAlwaysCheck.Text = "Always check for newer definitions when the {0} service starts";
            // 
            // btnApply
            // 
            this.btnApply.ColorText = System.Drawing.Color.White;
            this.btnApply.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnApply.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnApply.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnApply.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnApply.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnApply.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnApply.Location = new System.Drawing.Point(499, 493);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(100, 25);
            this.btnApply.TabIndex = 104;
            this.btnApply.BtnClick += new System.EventHandler(this.btnApply_BtnClick);
            // 
            // btnCancel
            // 
            this.btnCancel.ColorText = System.Drawing.Color.White;
            this.btnCancel.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnCancel.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnCancel.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnCancel.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnCancel.Location = new System.Drawing.Point(383, 493);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 25);
            this.btnCancel.TabIndex = 103;
            this.btnCancel.BtnClick += new System.EventHandler(this.btnCancel_BtnClick);
            // 
            // btnOK
            // 
            this.btnOK.ColorText = System.Drawing.Color.White;
            this.btnOK.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnOK.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOK.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnOK.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnOK.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnOK.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnOK.Location = new System.Drawing.Point(267, 493);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 25);
            this.btnOK.TabIndex = 102;
            this.btnOK.BtnClick += new System.EventHandler(this.btnOK_BtnClick);
            // 
            // btnRestoreDefaults
            // 
            this.btnRestoreDefaults.ColorText = System.Drawing.Color.White;
            this.btnRestoreDefaults.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnRestoreDefaults.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnRestoreDefaults.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnRestoreDefaults.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnRestoreDefaults.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnRestoreDefaults.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnRestoreDefaults.Location = new System.Drawing.Point(45, 493);
            this.btnRestoreDefaults.Name = "btnRestoreDefaults";
            this.btnRestoreDefaults.Size = new System.Drawing.Size(150, 25);
            this.btnRestoreDefaults.TabIndex = 101;
            this.btnRestoreDefaults.BtnClick += new System.EventHandler(this.btnRestoreDefaults_BtnClick);
            // 
            // btnHelp
            // 
            this.btnHelp.ColorText = System.Drawing.Color.White;
            this.btnHelp.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnHelp.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnHelp.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnHelp.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnHelp.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnHelp.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnHelp.Location = new System.Drawing.Point(615, 493);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(100, 25);
            this.btnHelp.TabIndex = 93;
            this.btnHelp.BtnClick += new System.EventHandler(this.btnHelp_BtnClick);
            // 
            // ckbNewerDefinition
            // 
            this.ckbNewerDefinition.Images.CheckedDisabled = global::AV.Properties.Resources.tick_checked_disabled;
            this.ckbNewerDefinition.Images.CheckedNormal = global::AV.Properties.Resources.tick_checked;
            this.ckbNewerDefinition.Images.CheckedPressed = global::AV.Properties.Resources.tick_checked;
            this.ckbNewerDefinition.Images.CheckedTracking = global::AV.Properties.Resources.tick_checked;
            this.ckbNewerDefinition.Images.UncheckedDisabled = global::AV.Properties.Resources.tick_unchecked_disabled;
            this.ckbNewerDefinition.Images.UncheckedNormal = global::AV.Properties.Resources.tick_unchecked;
            this.ckbNewerDefinition.Images.UncheckedPressed = global::AV.Properties.Resources.tick_unchecked;
            this.ckbNewerDefinition.Images.UncheckedTracking = global::AV.Properties.Resources.tick_unchecked;
            this.ckbNewerDefinition.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.AlternateControl;
            this.ckbNewerDefinition.Location = new System.Drawing.Point(42, 275);
            this.ckbNewerDefinition.Name = "ckbNewerDefinition";
            this.ckbNewerDefinition.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            this.ckbNewerDefinition.Size = new System.Drawing.Size(21, 15);
            this.ckbNewerDefinition.StateCommon.ShortText.Color1 = System.Drawing.Color.White;
            this.ckbNewerDefinition.StateCommon.ShortText.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ckbNewerDefinition.TabIndex = 92;
            this.ckbNewerDefinition.Values.Text = "";
            this.ckbNewerDefinition.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
            // 
            // lbWillCheck
            // 
            this.lbWillCheck.AutoEllipsis = true;
            this.lbWillCheck.AutoSize = false;
            this.lbWillCheck.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWillCheck.ForeColor = System.Drawing.Color.White;
            this.lbWillCheck.Location = new System.Drawing.Point(97, 169);
            this.lbWillCheck.Name = "lbWillCheck";
            this.lbWillCheck.Size = new System.Drawing.Size(330, 36);
            this.lbWillCheck.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbWillCheck.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbWillCheck.Text = "Antivirus will check for newer threath definitions:";
            this.lbWillCheck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbThreatDefinition
            // 
            this.lbThreatDefinition.AutoEllipsis = true;
            this.lbThreatDefinition.AutoSize = false;
            this.lbThreatDefinition.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbThreatDefinition.ForeColor = System.Drawing.Color.White;
            this.lbThreatDefinition.Location = new System.Drawing.Point(42, 134);
            this.lbThreatDefinition.Name = "lbThreatDefinition";
            this.lbThreatDefinition.Size = new System.Drawing.Size(500, 20);
            this.lbThreatDefinition.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbThreatDefinition.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbThreatDefinition.Text = "Threath Definitions Updates";
            this.lbThreatDefinition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnScanOptions
            // 
            this.btnScanOptions.ColorText = System.Drawing.Color.White;
            this.btnScanOptions.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnScanOptions.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnScanOptions.ImageDisabled = null;
            this.btnScanOptions.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnScanOptions.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnScanOptions.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnScanOptions.Location = new System.Drawing.Point(565, 30);
            this.btnScanOptions.Name = "btnScanOptions";
            this.btnScanOptions.Size = new System.Drawing.Size(110, 25);
            this.btnScanOptions.TabIndex = 11;
            this.btnScanOptions.BtnClick += new System.EventHandler(this.btnScanOptions_BtnClick);
            // 
            // btnGeneral
            // 
            this.btnGeneral.ColorText = System.Drawing.Color.White;
            this.btnGeneral.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnGeneral.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnGeneral.ImageDisabled = null;
            this.btnGeneral.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnGeneral.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnGeneral.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnGeneral.Location = new System.Drawing.Point(455, 30);
            this.btnGeneral.Name = "btnGeneral";
            this.btnGeneral.Size = new System.Drawing.Size(110, 25);
            this.btnGeneral.TabIndex = 10;
            this.btnGeneral.BtnClick += new System.EventHandler(this.btnGeneral_BtnClick);
            // 
            // btnCloseG
            // 
            this.btnCloseG.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseG.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCloseG.Location = new System.Drawing.Point(705, 0);
            this.btnCloseG.Name = "btnCloseG";
            this.btnCloseG.Size = new System.Drawing.Size(45, 20);
            this.btnCloseG.TabIndex = 9;
            this.btnCloseG.BtnClick += new System.EventHandler(this.btnCloseX_BtnClick);
            // 
            // btnApplyEP
            // 
            this.btnApplyEP.ColorText = System.Drawing.Color.White;
            this.btnApplyEP.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnApplyEP.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnApplyEP.ImageDisabled = null;
            this.btnApplyEP.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnApplyEP.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnApplyEP.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnApplyEP.Location = new System.Drawing.Point(499, 493);
            this.btnApplyEP.Name = "btnApplyEP";
            this.btnApplyEP.Size = new System.Drawing.Size(100, 25);
            this.btnApplyEP.TabIndex = 250;
            this.btnApplyEP.BtnClick += new System.EventHandler(this.btnApply_BtnClick);
            // 
            // btnCancelEP
            // 
            this.btnCancelEP.ColorText = System.Drawing.Color.White;
            this.btnCancelEP.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnCancelEP.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancelEP.ImageDisabled = null;
            this.btnCancelEP.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnCancelEP.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnCancelEP.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnCancelEP.Location = new System.Drawing.Point(383, 493);
            this.btnCancelEP.Name = "btnCancelEP";
            this.btnCancelEP.Size = new System.Drawing.Size(100, 25);
            this.btnCancelEP.TabIndex = 249;
            this.btnCancelEP.BtnClick += new System.EventHandler(this.btnCancel_BtnClick);
            // 
            // btnOKEP
            // 
            this.btnOKEP.ColorText = System.Drawing.Color.White;
            this.btnOKEP.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnOKEP.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOKEP.ImageDisabled = null;
            this.btnOKEP.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnOKEP.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnOKEP.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnOKEP.Location = new System.Drawing.Point(267, 493);
            this.btnOKEP.Name = "btnOKEP";
            this.btnOKEP.Size = new System.Drawing.Size(100, 25);
            this.btnOKEP.TabIndex = 248;
            this.btnOKEP.BtnClick += new System.EventHandler(this.btnOK_BtnClick);
            // 
            // btnHelpEP
            // 
            this.btnHelpEP.ColorText = System.Drawing.Color.White;
            this.btnHelpEP.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnHelpEP.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnHelpEP.ImageDisabled = null;
            this.btnHelpEP.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnHelpEP.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnHelpEP.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnHelpEP.Location = new System.Drawing.Point(615, 493);
            this.btnHelpEP.Name = "btnHelpEP";
            this.btnHelpEP.Size = new System.Drawing.Size(100, 25);
            this.btnHelpEP.TabIndex = 247;
            this.btnHelpEP.BtnClick += new System.EventHandler(this.btnHelp_BtnClick);
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.ColorText = System.Drawing.Color.White;
            this.btnAdvanced.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnAdvanced.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("btnAdvanced.ImageDisabled")));
            this.btnAdvanced.ImageNormal = ((System.Drawing.Image)(resources.GetObject("btnAdvanced.ImageNormal")));
            this.btnAdvanced.ImagePressed = ((System.Drawing.Image)(resources.GetObject("btnAdvanced.ImagePressed")));
            this.btnAdvanced.ImageTracking = ((System.Drawing.Image)(resources.GetObject("btnAdvanced.ImageTracking")));
            this.btnAdvanced.Location = new System.Drawing.Point(0, 0);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Size = new System.Drawing.Size(110, 25);
            this.btnAdvanced.TabIndex = 0;
            // 
            // btnScanOptionsEP
            // 
            this.btnScanOptionsEP.ColorText = System.Drawing.Color.White;
            this.btnScanOptionsEP.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnScanOptionsEP.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnScanOptionsEP.ImageDisabled = null;
            this.btnScanOptionsEP.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnScanOptionsEP.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnScanOptionsEP.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnScanOptionsEP.Location = new System.Drawing.Point(311, 40);
            this.btnScanOptionsEP.Name = "btnScanOptionsEP";
            this.btnScanOptionsEP.Size = new System.Drawing.Size(110, 25);
            this.btnScanOptionsEP.TabIndex = 16;
            this.btnScanOptionsEP.BtnClick += new System.EventHandler(this.btnScanOptions_BtnClick);
            // 
            // btnGeneralEP
            // 
            this.btnGeneralEP.ColorText = System.Drawing.Color.White;
            this.btnGeneralEP.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnGeneralEP.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnGeneralEP.ImageDisabled = null;
            this.btnGeneralEP.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnGeneralEP.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnGeneralEP.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnGeneralEP.Location = new System.Drawing.Point(201, 40);
            this.btnGeneralEP.Name = "btnGeneralEP";
            this.btnGeneralEP.Size = new System.Drawing.Size(110, 25);
            this.btnGeneralEP.TabIndex = 15;
            this.btnGeneralEP.BtnClick += new System.EventHandler(this.btnGeneral_BtnClick);
            // 
            // btnCloseEP
            // 
            this.btnCloseEP.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseEP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCloseEP.Location = new System.Drawing.Point(705, 0);
            this.btnCloseEP.Name = "btnCloseEP";
            this.btnCloseEP.Size = new System.Drawing.Size(45, 20);
            this.btnCloseEP.TabIndex = 9;
            this.btnCloseEP.BtnClick += new System.EventHandler(this.btnCloseX_BtnClick);
            // 
            // popSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = global::AV.Properties.Resources.popSettings;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(750, 550);
            this.Controls.Add(this.tabSettings);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "popSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.contextUpdates.ResumeLayout(false);
            this.contextLanguage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.contextAction.ResumeLayout(false);
            this.tabSettings.ResumeLayout(false);
            this.tabScanOptions.ResumeLayout(false);
            this.tabScanOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TabPage tabScanOptions;
        private AV.Buttons.CloseMin btnCloseEP;
        private AV.Buttons.CloseMin btnCloseG;
        private AV.Buttons.CloseMin btnCloseSO;
        private AV.Buttons.TabSettings btnGeneral;
        private AV.Buttons.TabSettings btnScanOptions;
        private AV.Buttons.TabSettings btnScanOptionsSO;
        private AV.Buttons.TabSettings btnGeneralSO;
        private AV.Buttons.TabSettings btnScanOptionsEP;
        private AV.Buttons.TabSettings btnGeneralEP;
        private System.Windows.Forms.TabPage tabGeneral;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbThreatDefinition;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbWillCheck;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox ckbNewerDefinition;
        private AV.Buttons.TabSettings btnHelp;
        private AV.Buttons.TabSettings btnApply;
        private AV.Buttons.TabSettings btnCancel;
        private AV.Buttons.TabSettings btnOK;
        private AV.Buttons.TabSettings btnRestoreDefaults;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbSelection;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbScanSettings;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbScanArchives;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbExclude;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbAlwaysCheck;
        private AV.TablessControl tabSettings;
        private AV.Buttons.TabSettings btnApplySO;
        private AV.Buttons.TabSettings btnCancelSO;
        private AV.Buttons.TabSettings btnOKSO;
        private AV.Buttons.TabSettings btnDefaultsSO;
        private AV.Buttons.TabSettings btnHelpSO;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbScanUSB;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbScanUSB;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbArchive;
        private AV.Buttons.TabSettings btnApplyEP;
        private AV.Buttons.TabSettings btnCancelEP;
        private AV.Buttons.TabSettings btnOKEP;
        private AV.Buttons.TabSettings btnHelpEP;
        private AV.Buttons.TabSettings btnAdvanced;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbQuarantine;
        private ComponentFactory.Krypton.Toolkit.KryptonDropButton dropBtnUpdates;
        private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem kryptonContextMenuItem14;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbFromHere;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox4;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbExcludeRemovableMedia;
        private System.Windows.Forms.ContextMenuStrip contextUpdates;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15min;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem30min;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHourly;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3hours;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6hours;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTwiceDaily;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDaily;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemManually;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbSelectLanguage;
        private System.Windows.Forms.ContextMenuStrip contextLanguage;
        private System.Windows.Forms.ToolStripMenuItem langEnglish;
        private System.Windows.Forms.ToolStripMenuItem langGerman;
        private System.Windows.Forms.ToolStripMenuItem langSpanish;
        private System.Windows.Forms.ToolStripMenuItem langFrench;
        private System.Windows.Forms.ToolStripMenuItem langDutch;
        private System.Windows.Forms.ToolStripMenuItem langPortuguese;
        private System.Windows.Forms.ToolStripMenuItem langRussian;
        private ComponentFactory.Krypton.Toolkit.KryptonDropButton dropBtnLanguage;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbHeuristicEnable;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbHeuristicEnable;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbHeuristicDetectionLow;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbHeuristicDetectionHigh;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbHeuristicDetectionMedium;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbHeuristicDetectionLow;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbHeuristicDetectionLevel;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbHeuristicDetectionHigh;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbHeuristicDetectionMedium;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbActionOnDetection;
        private AV.Buttons.TabSettings btnExtensions;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbEnableAP;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbEnableAP;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbArchiveLimitRecursionDepth;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbActionAutomatic;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbActionAutomatic;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbActionToTake;
        private System.Windows.Forms.ContextMenuStrip contextAction;
        private System.Windows.Forms.ToolStripMenuItem cmiRecommended;
        private System.Windows.Forms.ToolStripMenuItem cmiQuarantine;
        private System.Windows.Forms.ToolStripMenuItem cmiDisinfect;
        private System.Windows.Forms.ToolStripMenuItem cmiDelete;
        private System.Windows.Forms.ToolStripMenuItem cmiIgnore;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbArchiveLimitRecursionDepth;
        private ComponentFactory.Krypton.Toolkit.KryptonDropButton cActionDrop;
        private System.Windows.Forms.PictureBox pictureBox3;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbHeuristicMacroVirus;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbHeuristicMacroVirus;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbUseExtensionList;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbScanAllFiles;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbAllFiles;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbUseExtensionList;
        private System.Windows.Forms.ToolStripMenuItem japaneseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem langDanish;
    }
}
