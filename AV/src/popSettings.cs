/*
 * Runs the settings dialog: it loads Global.Settings into the controls, tracks edits, and writes
 * them back. ShowCurrentSettings fills the controls with _loadingOptions set, so OnSettingChanged
 * ignores the events this raises. After that, every edit goes through OnSettingChanged,
 * OnExcludeUsbChanged or OnHeuristicsChanged, which set which dependent controls are enabled and
 * call ValidateApply to enable Apply only when a control differs from the stored value. Save
 * copies the controls into Global.Settings, may run AP_Control.exe when protection was toggled,
 * pushes the options to Global.Proxy and restarts through BaseFrm when the language code changed.
 * Drop-button texts are turned back into values by matching them against the Text and Tag of the
 * context menu items.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Helper;
using static AvSrvEngine.SavapiHelper;
using Setup;

namespace AV
{
    public partial class popSettings : Form
    {
        #region Variables

        /// <summary>
        /// True while controls are filled from code. OnSettingChanged returns at once while it is
        /// set, so loading or restoring defaults neither marks protection as toggled nor recomputes
        /// Apply for each control. OnExcludeUsbChanged and OnHeuristicsChanged do not read this
        /// flag.
        /// </summary>
        private bool _loadingOptions;

        /// <summary>
        /// Registers the All files and Use extension list boxes together as one group.
        /// </summary>
        private RadioGroup _groupExtensions = new RadioGroup();

        /// <summary>
        /// Registers the low, medium and high heuristic level boxes together as one group.
        /// </summary>
        private RadioGroup _groupHeuristics = new RadioGroup();

        /// <summary>
        /// Working extension list. It starts from Global.Settings.Extensions and is replaced when
        /// the extensions dialog returns OK. Save writes it back only while the extension list is
        /// in use, and ValidateApply compares it with the stored list.
        /// </summary>
        private AvSrvEngine.Extensions _extensions = Global.Settings.Extensions;

        private int result;

        /// <summary>
        /// Set by OnSettingChanged when cbEnableAP is the sender. Save then runs AP_Control.exe
        /// once and clears the flag.
        /// </summary>
        private bool _changeAP;

        #endregion

        #region Constructor

        /// <summary>
        /// BaseFrm is assigned before anything else because the code below calls
        /// BaseFrm.AlreadyScanningState(). InitializeComponent must run before the tab is chosen
        /// and the texts are set.
        /// </summary>
        public popSettings(UserControl ctrl, BaseForm baseFrm)
        {
            BaseFrm = baseFrm;

            InitializeComponent();

            if (ctrl != null)
            {
                // Opening from a Scan, ManageScheduleScans or Overview control shows the scan
                // options page; any other control, or none, shows the general page.
                if (ctrl is Scan || ctrl is ManageScheduleScans)
                {
                    //Scan Or Scheduled
                    tabSettings.SelectedTab = tabScanOptions;
                }
                else if (ctrl is Overview)
                {
                    tabSettings.SelectedTab = tabScanOptions;
                }
                else
                {
                    tabSettings.SelectedTab = tabGeneral;
                }
            }
            else
            {
                tabSettings.SelectedTab = tabGeneral;
            }

            // Turns on user painting with buffered, all-in-WM_PAINT drawing for the form, which
            // carries a stretched background image and many labels.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;

            //General
            btnGeneral.Text = btnGeneralEP.Text = btnGeneralSO.Text = Translation.Strings.btnGeneral;
            //Scan Options
            btnScanOptions.Text = btnScanOptionsEP.Text = btnScanOptionsSO.Text = Translation.Strings.Scan_options;
            //Restore Defaults
            btnRestoreDefaults.Text = btnRestoreDefaults.Text = btnRestoreDefaults.Text = btnDefaultsSO.Text = btnRestoreDefaults.Text = Translation.Strings.btnRestoreDefaults;
            //OK
            btnOK.Text = btnOKEP.Text = btnOKSO.Text = Translation.Strings.OK;
            //Cancel
            btnCancel.Text = btnCancelEP.Text = btnCancelSO.Text = Translation.Strings.Cancel;
            //Apply
            btnApply.Text = btnApplyEP.Text = btnApplySO.Text = AV.Translation.Strings.btnApply;
            //Help
            btnHelp.Text = btnHelpEP.Text = btnHelpSO.Text = AV.Translation.Strings.btnHelp;
            //Extensions
            btnExtensions.Text = Translation.Strings.btnExtensions;
            //Advanced
            btnAdvanced.Text = AV.Translation.Strings.btnAdvanced;

            //General
            lbThreatDefinition.Text = Translation.Strings.Settings_lbThreatDefinition;
            // Both strings use the product label name. lbWillCheck puts the name before the
            // translated text, while lbAlwaysCheck substitutes it into the {0} placeholder of the
            // translated string.
            lbWillCheck.Text = string.Format("{0} {1}", LabelSetup.LabelName, Translation.Strings.Settings_lbWillCheck);
            lbAlwaysCheck.Text = String.Format(Translation.Strings.Settings_lbAlwaysCheck, LabelSetup.LabelName);
            // Five parts joined by spaces, with a line break after the first translated sentence
            // and the label name placed between "how" and the rest.
            lbFromHere.Text = String.Format("{0} {1} {2} {3} {4}", Translation.Strings.popSettings_popSettings_From_here__you_can_adjust_various_settings,
                Environment.NewLine,
                Translation.Strings.popSettings_popSettings_how,
                LabelSetup.LabelName,
                Translation.Strings.popSettings_popSettings_connects_to_the_internet_and_updates_itself);

            //Select language
            lbSelectLanguage.Text = Translation.Strings.popSettings_popSettings_Select_the_preferred_language_;
            dropBtnLanguage.Text = Translation.Strings.popSettings_popSettings_Language;
            lbAllFiles.Text = Translation.Strings.TxtAllFiles;
            lbUseExtensionList.Text = Translation.Strings.TxtUseExtensionList;

            //Scan Options
            lbSelection.Text = Translation.Strings.SettingsSO_lbSelection;
            lbScanSettings.Text = Translation.Strings.SettingsSO_lbScanSettings;
            lbScanArchives.Text = Translation.Strings.SettingsSO_lbScanArchives;
            lbExclude.Text = Translation.Strings.SettingsSO_lbExclude;
            lbScanUSB.Text = Translation.Strings.SettingsSO_lbScanUSB;
            lbEnableAP.Text = Translation.Strings.Enable_active_protection;
            lbArchiveLimitRecursionDepth.Text = Translation.Strings.popSettings_popSettings_Limit_recursion_depth;
            lbActionOnDetection.Text = Translation.Strings.popSettings_popSettings_Action_on_detection_;
            lbActionAutomatic.Text = Translation.Strings.popSettings_popSettings_Automatically__take_action;
            lbActionToTake.Text = Translation.Strings.Action_To_Take + ":";
            lbHeuristicMacroVirus.Text = Translation.Strings.popSettings_popSettings_Macrovirus_heuristic;
            lbHeuristicEnable.Text = Translation.Strings.popSettings_popSettings_Enable_Advanced_Heuristic_Analisys_and_Detections;
            lbHeuristicDetectionLevel.Text = Translation.Strings.popSettings_popSettings_Detection_level_;
            lbHeuristicDetectionLow.Text = Translation.Strings.popSettings_popSettings_Low;
            lbHeuristicDetectionMedium.Text = Translation.Strings.popSettings_popSettings_Medium;
            lbHeuristicDetectionHigh.Text = Translation.Strings.popSettings_popSettings_High;

            // The language can't be changed while BaseFrm reports a scan in progress;
            // btnGeneral_BtnClick repeats this check each time the general page is shown.
            dropBtnLanguage.Enabled = !(BaseFrm.AlreadyScanningState());
            // The stored values are loaded before the radio groups are registered and before
            // SetSkin rescales the check boxes.
            ShowCurrentSettings();

            _groupExtensions.AddRange(new KryptonCheckBox[] { cbScanAllFiles, cbUseExtensionList });
            _groupHeuristics.AddRange(new KryptonCheckBox[] { cbHeuristicDetectionLow, cbHeuristicDetectionMedium, cbHeuristicDetectionHigh });

            SetSkin();
        }

        #endregion

        /// <summary>
        /// Rescales the designer coordinates of each check box by BaseForm.DpiRatio, truncating to
        /// int. With a ratio of 1.25, cbUseExtensionList at (69, 159) moves to (86, 198) and its
        /// 21×15 size becomes 26×18. The context menus and their items are resized the same way,
        /// and label text colours come from Skin.GlobalTextColor.
        /// </summary>
        private void SetSkin()
        {
            cbUseExtensionList.Location = new System.Drawing.Point((int)(BaseForm.DpiRatio * 69), (int)(BaseForm.DpiRatio * 159));
            cbUseExtensionList.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 21), (int)(BaseForm.DpiRatio * 15));

            cbScanAllFiles.Location = new System.Drawing.Point((int)(BaseForm.DpiRatio * 69), (int)(BaseForm.DpiRatio * 130));
            cbScanAllFiles.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 21), (int)(BaseForm.DpiRatio * 15));

            cbEnableAP.Location = new System.Drawing.Point((int)(BaseForm.DpiRatio * 45), (int)(BaseForm.DpiRatio * 102));
            cbEnableAP.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 21), (int)(BaseForm.DpiRatio * 15));

            cbArchiveLimitRecursionDepth.Location = new System.Drawing.Point((int)(BaseForm.DpiRatio * 411), (int)(BaseForm.DpiRatio * 163));
            cbArchiveLimitRecursionDepth.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 21), (int)(BaseForm.DpiRatio * 15));

            cbActionAutomatic.Location = new System.Drawing.Point((int)(BaseForm.DpiRatio * 45), (int)(BaseForm.DpiRatio * 264));
            cbActionAutomatic.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 21), (int)(BaseForm.DpiRatio * 15));

            cbHeuristicMacroVirus.Location = new System.Drawing.Point((int)(BaseForm.DpiRatio * 45), (int)(BaseForm.DpiRatio * 376));
            cbHeuristicMacroVirus.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 21), (int)(BaseForm.DpiRatio * 15));

            cbHeuristicDetectionHigh.Location = new System.Drawing.Point((int)(BaseForm.DpiRatio * 578), (int)(BaseForm.DpiRatio * 435));
            cbHeuristicDetectionHigh.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 21), (int)(BaseForm.DpiRatio * 15));

            cbHeuristicDetectionMedium.Location = new System.Drawing.Point((int)(BaseForm.DpiRatio * 428), (int)(BaseForm.DpiRatio * 435));
            cbHeuristicDetectionMedium.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 21), (int)(BaseForm.DpiRatio * 15));

            cbHeuristicDetectionLow.Location = new System.Drawing.Point((int)(BaseForm.DpiRatio * 289), (int)(BaseForm.DpiRatio * 435));
            cbHeuristicDetectionLow.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 21), (int)(BaseForm.DpiRatio * 15));

            cbHeuristicEnable.Location = new System.Drawing.Point((int)(BaseForm.DpiRatio * 45), (int)(BaseForm.DpiRatio * 406));
            cbHeuristicEnable.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 21), (int)(BaseForm.DpiRatio * 15));

            cbScanUSB.Location = new System.Drawing.Point((int)(BaseForm.DpiRatio * 71), (int)(BaseForm.DpiRatio * 331));
            cbScanUSB.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 21), (int)(BaseForm.DpiRatio * 15));

            cbExcludeRemovableMedia.Location = new System.Drawing.Point((int)(BaseForm.DpiRatio * 45), (int)(BaseForm.DpiRatio * 307));
            cbExcludeRemovableMedia.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 21), (int)(BaseForm.DpiRatio * 15));

            cbArchive.Location = new System.Drawing.Point((int)(BaseForm.DpiRatio * 411), (int)(BaseForm.DpiRatio * 133));
            cbArchive.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 21), (int)(BaseForm.DpiRatio * 15));

            ckbNewerDefinition.Location = new System.Drawing.Point((int)(BaseForm.DpiRatio * 42), (int)(BaseForm.DpiRatio * 275));
            ckbNewerDefinition.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 21), (int)(BaseForm.DpiRatio * 15));

            // AutoSize is switched off on every check box so the explicit scaled sizes set above
            // are kept.
            cbUseExtensionList.AutoSize = cbScanAllFiles.AutoSize = cbEnableAP.AutoSize = cbArchiveLimitRecursionDepth.AutoSize
                              = cbActionAutomatic.AutoSize = cbHeuristicMacroVirus.AutoSize = cbHeuristicDetectionHigh.AutoSize
                              = cbHeuristicDetectionMedium.AutoSize = cbHeuristicDetectionLow.AutoSize = cbHeuristicEnable.AutoSize
                              = cbScanUSB.AutoSize = cbExcludeRemovableMedia.AutoSize = cbArchive.AutoSize = ckbNewerDefinition.AutoSize = false;

            contextAction.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 169), (int)(BaseForm.DpiRatio * 116));
            cmiRecommended.Size = cmiQuarantine.Size = cmiDisinfect.Size = cmiDelete.Size = cmiIgnore.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 169), (int)(BaseForm.DpiRatio * 22));

            contextUpdates.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 155), (int)(BaseForm.DpiRatio * 180));
            toolStripMenuItem15min.Size = toolStripMenuItem30min.Size = toolStripMenuItemHourly.Size = toolStripMenuItem3hours.Size = toolStripMenuItem6hours.Size = toolStripMenuItemDaily.Size = toolStripMenuItemManually.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 155), (int)(BaseForm.DpiRatio * 22));

            // Nine language items of 22 scaled pixels each need 198; the menu is given 202.
            contextLanguage.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 155), (int)(BaseForm.DpiRatio * 202));
            langEnglish.Size = langGerman.Size = langSpanish.Size = langFrench.Size = langDutch.Size = langPortuguese.Size = langRussian.Size = langDanish.Size = japaneseToolStripMenuItem.Size = new System.Drawing.Size((int)(BaseForm.DpiRatio * 155), (int)(BaseForm.DpiRatio * 22));

            // One chained assignment gives all listed labels, and the text of ckbNewerDefinition,
            // the skin's global text colour.
            lbQuarantine.StateCommon.TextColor =  lbArchiveLimitRecursionDepth.StateCommon.TextColor = lbActionToTake.StateCommon.TextColor = lbActionAutomatic.StateCommon.TextColor = lbEnableAP.StateCommon.TextColor = lbHeuristicMacroVirus.StateCommon.TextColor = lbActionOnDetection.StateCommon.TextColor = lbHeuristicDetectionHigh.StateCommon.TextColor = lbHeuristicDetectionMedium.StateCommon.TextColor = lbHeuristicDetectionLow.StateCommon.TextColor = lbHeuristicDetectionLevel.StateCommon.TextColor = lbHeuristicEnable.StateCommon.TextColor = lbScanUSB.StateCommon.TextColor = lbExclude.StateCommon.TextColor = lbUseExtensionList.StateCommon.TextColor = lbAllFiles.StateCommon.TextColor = lbScanArchives.StateCommon.TextColor = lbScanSettings.StateCommon.TextColor = lbSelection.StateCommon.TextColor = lbSelectLanguage.StateCommon.TextColor = lbFromHere.StateCommon.TextColor = lbAlwaysCheck.StateCommon.TextColor = ckbNewerDefinition.StateCommon.ShortText.Color1 = lbWillCheck.StateCommon.TextColor = lbThreatDefinition.StateCommon.TextColor = Skin.GlobalTextColor;

        }

        /// <summary>
        /// Copies Global.Settings into the controls and leaves both Apply buttons disabled, since
        /// the form now matches the stored values. It runs from the constructor and again on every
        /// page button click, so unsaved edits are replaced by the stored values whenever the page
        /// is switched.
        /// </summary>
        private void ShowCurrentSettings()
        {
            _loadingOptions = true;

            //General
            int defUpdate = Global.Settings.DefinitionsUpdateInterval;
            // A stored -1 shows the Manually text; any other interval is looked up by tag. When no
            // menu item has that tag, the raw number is shown: a stored 48 displays as "48", which
            // PickIntervalTag can't match later, so Save stores 3.
            string intervalText = Global.Settings.DefinitionsUpdateInterval == (-1) ? Translation.Strings.Manually : PickIntervalText(defUpdate);
            dropBtnUpdates.Text = intervalText == null ? defUpdate.ToString() : intervalText;

            // PickLanguage returns null when the current culture code has no menu item.
            dropBtnLanguage.Text = PickLanguage(Helper.Helper.MyCultureInfo());

            //Always check for newer definitions
            ckbNewerDefinition.Checked = Global.Settings.CheckForUpdatesOnServiceStart;


            cbEnableAP.Checked = Global.Settings.ApEnabled;

            // The file-selection choices can be used only while protection is on. The
            // extension-list box is loaded only in that case, so with protection off it keeps its
            // previous state.
            cbScanAllFiles.Enabled = cbEnableAP.Checked;
            cbUseExtensionList.Enabled = cbEnableAP.Checked;

            cbScanAllFiles.Checked = Global.Settings.ScanAllFiles;

            if (cbEnableAP.Checked)
            {
                cbUseExtensionList.Checked = !Global.Settings.ScanAllFiles;
            }

            // The extensions editor can be opened only when the extension list is the chosen
            // option.
            btnExtensions.Enabled = cbUseExtensionList.Checked;

            cbArchive.Checked = Global.Settings.ScanArchive;

            cbArchiveLimitRecursionDepth.Checked = Global.Settings.LimitRecursionDepth;

            // The depth field is enabled only when the limit is on, and only then is the stored
            // depth loaded. Otherwise it keeps its current value, 20 from the designer on first
            // load.
            numUpDown.Enabled = cbArchiveLimitRecursionDepth.Checked;
            if (numUpDown.Enabled)
            {
                numUpDown.Value = Global.Settings.ArchiveMaxRecursion;
            }

            cbActionAutomatic.Checked = Global.Settings.AutomaticAction;
            cActionDrop.Enabled = cbActionAutomatic.Checked;

            // Without automatic action, the drop shows the text for (CleanAction)(-1) instead of
            // the stored action.
            cActionDrop.Text = cbActionAutomatic.Checked ? ScanFinished.GetActionText(Global.Settings.CleanAction) : ScanFinished.GetActionText((CleanAction)(-1));

            // The stored flag means "scan removable drives" while the box means "exclude", so it
            // is inverted here and in Save and ValidateApply. Changing this box fires
            // OnExcludeUsbChanged, which may uncheck cbScanUSB.
            cbExcludeRemovableMedia.Checked = !Global.Settings.ScanRemovableDrives;
            cbScanUSB.Enabled = !cbExcludeRemovableMedia.Checked;

            // Assigned after the exclusion box so the stored value, not the one
            // OnExcludeUsbChanged left, is what ends up shown.
            cbScanUSB.Checked = Global.Settings.ScanUsbOnInsertation;

            cbHeuristicMacroVirus.Checked = Global.Settings.HeuristicMacroDetection;

            // When this assignment changes the box, OnHeuristicsChanged fires. It enables the
            // level radios and checks the one matching Global.Settings.HeuristicLevel, or clears
            // all three when the box becomes unchecked.
            cbHeuristicEnable.Checked = !(Global.Settings.HeuristicLevel == SavapiNET.HeuristicDetectionLevels.Disable);

            btnApply.Enabled = false;
            btnApplySO.Enabled = false;

            _loadingOptions = false;
        }

        /// <summary>
        /// Writes the form to Global.Settings in a fixed order. The update schedule is rebuilt
        /// after the interval is stored, AP_Control.exe runs before the protection state goes to
        /// Global.Proxy, and SetOptions sends the settings path once every value is stored, before
        /// any restart for a new language. An unregistered install
        /// with an expired trial only shows the expiry notice and saves nothing.
        /// </summary>
        private void Save()
        {
            if (!Global.IsRegistered && Global.TrialExpired)
            {
                BaseFrm.ShowTrialExpired();
                return;
            }

            int? newInval = PickIntervalTag(dropBtnUpdates.Text);

            // Text that matches no menu item, such as a raw number shown by ShowCurrentSettings,
            // is stored as 3.
            if (newInval == null)
            {
                Global.Settings.DefinitionsUpdateInterval = 3;
            }
            else
            {
                Global.Settings.DefinitionsUpdateInterval = (int)newInval;
            }

            // Called after the new interval is stored so the schedule is built from it.
            ScheduledTasks.CreateAutoUpdateSchedule();

            // The current culture code is read before SaveLang so the restart check at the end can
            // compare the old and new codes.
            string prevLng = Helper.Helper.MyCultureInfo();

            string newLangCode = PickLanguageText(dropBtnLanguage.Text);

            // PickLanguageText gives null when the drop shows text with no menu item. The language
            // is then left unchanged and no restart follows.
            if (!string.IsNullOrEmpty(newLangCode))
            {
                Helper.Helper.SaveLang(newLangCode);
            }

            Global.Settings.CheckForUpdatesOnServiceStart = ckbNewerDefinition.Checked;

            if(_changeAP)
            {
                // AP_Control.exe from the startup folder receives the main form's window handle as
                // its only argument. The dialog blocks until that process exits.
                ProcessStartInfo startInfo = new ProcessStartInfo()
                {
                    CreateNoWindow = true,
                    UseShellExecute = true,
                    Arguments = BaseFrm.Handle.ToInt32().ToString(),
                    FileName = Path.Combine(Application.StartupPath, "AP_Control.exe")
                };

                Process processAP;

                try
                {
                    processAP = Process.Start(startInfo);
                    processAP.WaitForExit();
                }
                catch
                {
                    // If the process can't be started, the box is flipped back. The handler is
                    // detached around the flip, so OnSettingChanged neither sets _changeAP again
                    // nor recomputes Apply. The reverted state is what Global.Proxy receives
                    // below.
                    cbEnableAP.CheckedChanged -= OnSettingChanged;
                    cbEnableAP.Checked = !cbEnableAP.Checked;
                    cbEnableAP.CheckedChanged += OnSettingChanged;
                }
            }
            _changeAP = false;

            // The proxy, the stored setting and the tray icon all follow the box, after any revert
            // above.
            Global.Proxy.SetApEnable(cbEnableAP.Checked);
            Global.Settings.ApEnabled = cbEnableAP.Checked;
            BaseFrm.TrayIcon.ChangeIcon(Global.Settings.ApEnabled);
            if (Global.Settings.ApEnabled)
            {
                Global.Settings.ScanAllFiles = cbScanAllFiles.Checked;
            }

            // The edited extension list is stored only when it is the active choice; otherwise the
            // stored list is kept.
            if (cbUseExtensionList.Checked)
            {
                Global.Settings.Extensions = _extensions;
            }

            Global.Settings.ScanArchive = cbArchive.Checked;

            Global.Settings.LimitRecursionDepth = cbArchiveLimitRecursionDepth.Checked;

            // The depth is stored only when the field is enabled; the cast to uint drops any
            // fractional part.
            if (numUpDown.Enabled)
            {
                Global.Settings.ArchiveMaxRecursion = (uint)numUpDown.Value;
            }

            Global.Settings.AutomaticAction = cbActionAutomatic.Checked;

            Global.Settings.ScanRemovableDrives = !cbExcludeRemovableMedia.Checked;
            // USB-on-insertion is stored only while removable media are scanned. When they are
            // excluded, the previously stored value stays.
            if (Global.Settings.ScanRemovableDrives)
            {
                Global.Settings.ScanUsbOnInsertation = cbScanUSB.Checked;
            }

            Global.Settings.HeuristicMacroDetection = cbHeuristicMacroVirus.Checked;

            // With heuristics off, the level becomes OFF. Otherwise the radios are tested low,
            // medium, then high, and the last checked one wins; with none checked, the stored
            // level is unchanged.
            if (!cbHeuristicEnable.Checked)
            {
                Global.Settings.HeuristicLevel = SavapiNET.HeuristicDetectionLevels.Disable;
            }
            else
            {
                if (cbHeuristicDetectionLow.Checked)
                {
                    Global.Settings.HeuristicLevel = SavapiNET.HeuristicDetectionLevels.Lazy;
                }
                if (cbHeuristicDetectionMedium.Checked)
                {
                    Global.Settings.HeuristicLevel = SavapiNET.HeuristicDetectionLevels.Normal;
                }
                if (cbHeuristicDetectionHigh.Checked)
                {
                    Global.Settings.HeuristicLevel = SavapiNET.HeuristicDetectionLevels.High;
                }
            }

            // The action is mapped back from the drop text by ScanFinished.GetActionCode, and only
            // while automatic action is on.
            if (cbActionAutomatic.Checked)
            {
                Global.Settings.CleanAction = ScanFinished.GetActionCode(cActionDrop.Text);
            }


            // Sends the settings path to the service proxy once every value above has been
            // written.
            Global.Proxy.SetOptions(Global.Settings.Path);

            // A restart is requested only for a recognised code that differs from the previous
            // one; SaveLang has already stored it above.
            if (!string.IsNullOrEmpty(newLangCode) && prevLng != newLangCode)
            {
                BaseFrm.Restart();
            }

            //New Versions
            BaseFrm.PgManageUpdates.UpdateGui();
        }

        /// <summary>
        /// Returns true when any control differs from Global.Settings, and writes nothing.
        /// Dependent values (scan all files, USB on insertion, recursion depth, heuristic level,
        /// extension list, clean action) count only while the control that governs them is active.
        /// Every change handler calls it to enable or disable both Apply buttons.
        /// </summary>
        private bool ValidateApply()
        {
            string prevLng = Helper.Helper.MyCultureInfo();
            
            string newLangCode = PickLanguageText(dropBtnLanguage.Text);

            int? tryInte = PickIntervalTag(dropBtnUpdates.Text);
            // Interval text with no menu item counts as 3 here, the value Save stores for it.
            int newInte = tryInte == null ? 3 : (int)tryInte;

            // An unrecognised language text gives a null code, which differs from any current
            // code; for example "en" != null is true.
            bool apply = prevLng != newLangCode
                      || (Global.Settings.CheckForUpdatesOnServiceStart != ckbNewerDefinition.Checked)
                      || (Global.Settings.ApEnabled != cbEnableAP.Checked)
                      || (Global.Settings.ScanArchive != cbArchive.Checked)
                      || (Global.Settings.LimitRecursionDepth != cbArchiveLimitRecursionDepth.Checked)
                      || (Global.Settings.AutomaticAction != cbActionAutomatic.Checked)
                      || (Global.Settings.ScanRemovableDrives != !cbExcludeRemovableMedia.Checked)
                      || (Global.Settings.HeuristicMacroDetection != cbHeuristicMacroVirus.Checked)
                      || (Global.Settings.DefinitionsUpdateInterval != newInte);

            // Whether to scan all files is compared only while protection is on.
            if (cbEnableAP.Checked)
            {
                apply |= (Global.Settings.ScanAllFiles != cbScanAllFiles.Checked);
            }
            // USB-on-insertion is compared only while removable media are scanned.
            if (!cbExcludeRemovableMedia.Checked)
            {
                apply |= (Global.Settings.ScanUsbOnInsertation != cbScanUSB.Checked);
            }
            // The depth counts only while its field is enabled, using the same uint cast as Save.
            if (numUpDown.Enabled)
            {
                apply |= (Global.Settings.ArchiveMaxRecursion != (uint)numUpDown.Value);
            }

            if (!cbHeuristicEnable.Checked)
            {
                apply |= (Global.Settings.HeuristicLevel != SavapiNET.HeuristicDetectionLevels.Disable);
            }
            else
            {
                // Each checked radio is compared with the stored level, so checking a different
                // level than the one stored enables Apply.
                if (cbHeuristicDetectionLow.Checked)
                {
                    apply |= (Global.Settings.HeuristicLevel != SavapiNET.HeuristicDetectionLevels.Lazy);
                }
                if (cbHeuristicDetectionMedium.Checked)
                {
                    apply |= (Global.Settings.HeuristicLevel != SavapiNET.HeuristicDetectionLevels.Normal);
                }
                if (cbHeuristicDetectionHigh.Checked)
                {
                    apply |= (Global.Settings.HeuristicLevel != SavapiNET.HeuristicDetectionLevels.High);
                }
            }

            if (cbUseExtensionList.Checked)
            {
                // Extensions.Equals compares the working list with the stored one whenever the
                // extension list is selected.
                apply |= !Global.Settings.Extensions.Equals(_extensions);
            }


            if (cbActionAutomatic.Checked)
            {
                // The drop text is mapped through ScanFinished.GetActionCode before the
                // comparison, as Save does.
                apply |= (Global.Settings.CleanAction != ScanFinished.GetActionCode(cActionDrop.Text));
            }

            return apply;
        }

        #region Properties

        /// <summary>
        /// Main window that opened the dialog. It supplies the scanning state, trial notice, tray
        /// icon, restart and updates page used by Save.
        /// </summary>
        public BaseForm BaseFrm { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Adds an extended window style bit to the parameters the base Form builds; it takes
        /// effect when the window handle is created.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x2000000;
                return cp;
            }
        }

        /// <summary>
        /// Closes without calling Save; anything already applied stays stored.
        /// </summary>
        private void btnCloseX_BtnClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows the general page, re-checks whether the language can be changed, and reloads all
        /// controls from the stored settings.
        /// </summary>
        private void btnGeneral_BtnClick(object sender, EventArgs e)
        {
            tabSettings.SelectedTab = tabGeneral;
            dropBtnLanguage.Enabled = !BaseFrm.AlreadyScanningState();
            this.ShowCurrentSettings();
        }

        /// <summary>
        /// Shows the scan options page and reloads all controls from the stored settings.
        /// </summary>
        private void btnScanOptions_BtnClick(object sender, EventArgs e)
        {
            tabSettings.SelectedTab = tabScanOptions;
            this.ShowCurrentSettings();
        }

        /// <summary>
        /// Opens the Global.Support address through Helper.GotoWeb.
        /// </summary>
        private void btnHelp_BtnClick(object sender, EventArgs e)
        {
            Helper.Helper.GotoWeb(Global.Support);
        }

        /// <summary>
        /// Closes without calling Save; values applied earlier stay stored.
        /// </summary>
        private void btnCancel_BtnClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closes after Save returns, including when Save stopped early for an expired trial.
        /// </summary>
        private void btnOK_BtnClick(object sender, EventArgs e)
        {
            this.Save();
            Close();
        }

        /// <summary>
        /// Maps display text back to an interval. It returns the Tag of the first update menu item
        /// whose text equals the given text, converted to int, or null when none matches. For
        /// example, the Daily item's text gives 24 and Manually gives -1. The comparison is exact.
        /// </summary>
        private int? PickIntervalTag(string text)
        {
            for (int i = 0; i < contextUpdates.Items.Count; i++)
            {
                System.Windows.Forms.ToolStripItem item = contextUpdates.Items[i] as System.Windows.Forms.ToolStripMenuItem;

                if (item.Text == text)
                {
                    return Convert.ToInt32(item.Tag);
                }
            }

            return null;
        }

        /// <summary>
        /// Maps an interval to display text: the text of the first item whose Tag converts to the
        /// given value, or null. For example, 12 returns the Twice daily text.
        /// </summary>
        private string PickIntervalText(int interval)
        {
            for (int i = 0; i < contextUpdates.Items.Count; i++)
            {
                System.Windows.Forms.ToolStripItem item = contextUpdates.Items[i] as System.Windows.Forms.ToolStripMenuItem;

                if (Convert.ToInt32(item.Tag) == interval)
                {
                    return item.Text;
                }
            }

            return null;
        }

        /// <summary>
        /// Maps language menu text to its code, for example "German" to "de", or null when no item
        /// has that text.
        /// </summary>
        public string PickLanguageText(string text)
        {
            for (int i = 0; i < contextLanguage.Items.Count; i++)
            {
                System.Windows.Forms.ToolStripItem item = contextLanguage.Items[i] as System.Windows.Forms.ToolStripMenuItem;

                if (item.Text == text)
                {
                    return item.Tag.ToString();
                }
            }

            return null;
        }

        /// <summary>
        /// Maps a culture code to menu text, for example "nl" to "Dutch". The tag comparison is
        /// exact, so only the listed codes match; anything else returns null.
        /// </summary>
        public string PickLanguage(string languageCode)
        {
            for (int i = 0; i < contextLanguage.Items.Count; ++i)
            {
                System.Windows.Forms.ToolStripItem item = contextLanguage.Items[i] as System.Windows.Forms.ToolStripMenuItem;

                if ((string)item.Tag == languageCode)
                {
                    return item.Text;
                }
            }

            return null;
        }

        /// <summary>
        /// Saves, then disables both Apply buttons, since the form now matches the stored values.
        /// </summary>
        private void btnApply_BtnClick(object sender, EventArgs e)
        {
            this.Save();
            btnApply.Enabled = false;
            btnApplySO.Enabled = false;
        }

        /// <summary>
        /// Fills the controls with built-in defaults without touching Global.Settings; Apply or OK
        /// must still be used. _loadingOptions keeps OnSettingChanged quiet, but the exclusion and
        /// heuristic boxes still fire their own handlers. Unchecking heuristics clears all three
        /// level radios, which is why Medium is checked again afterwards. ValidateApply then
        /// enables Apply if the defaults differ from what is stored.
        /// </summary>
        private void btnRestoreDefaults_BtnClick(object sender, EventArgs e)
        {
            _loadingOptions = true;

            //General
            string intervalText = PickIntervalText(3);
            // The default interval is the item tagged 3, or the raw "3" when no item has that tag.
            dropBtnUpdates.Text = intervalText == null ? "3" : intervalText;

            ckbNewerDefinition.Checked = false;

            cbEnableAP.Checked = true;
            cbScanAllFiles.Checked = true;

            cbArchive.Checked = false;

            cbArchiveLimitRecursionDepth.Checked = false;
            numUpDown.Enabled = false;
            // The depth is reset to 20 but left disabled, so neither Save nor ValidateApply reads
            // it until the limit is switched on.
            numUpDown.Value = 20;

            cbActionAutomatic.Checked = true;
            cActionDrop.Text = ScanFinished.GetActionText(AvSrvEngine.SavapiHelper.CleanAction.Recommended);
            cActionDrop.Enabled = cbActionAutomatic.Checked;

            cbExcludeRemovableMedia.Checked = true;
            cbScanUSB.Enabled = false;
            cbScanUSB.Checked = false;

            cbHeuristicMacroVirus.Checked = true;

            cbHeuristicEnable.Checked = false;
            cbHeuristicDetectionMedium.Checked = true;

            _loadingOptions = false;

            btnApplySO.Enabled = btnApply.Enabled = this.ValidateApply();
        }

        /// <summary>
        /// Copies the chosen item's text into the drop button. Its TextChanged handler,
        /// OnSettingChanged, then recomputes Apply, and Save recovers the tag later through
        /// PickIntervalTag.
        /// </summary>
        private void SetUpdatesText(object sender, EventArgs e)
        {
            dropBtnUpdates.Text = (sender as System.Windows.Forms.ToolStripMenuItem).Text;
        }

        /// <summary>
        /// Shows the chosen language name; Save converts it back to a code with PickLanguageText.
        /// </summary>
        private void SetLanguage_Click(object sender, EventArgs e)
        {
            dropBtnLanguage.Text = (sender as System.Windows.Forms.ToolStripMenuItem).Text;
        }

        /// <summary>
        /// Shows the chosen action text; Save and ValidateApply convert it back with
        /// ScanFinished.GetActionCode.
        /// </summary>
        private void SetAction_Click(object sender, EventArgs e)
        {
            cActionDrop.Text = (sender as System.Windows.Forms.ToolStripMenuItem).Text;
        }

        /// <summary>
        /// Opens the extension editor modally on the working list. Only an OK result replaces
        /// _extensions, and nothing is stored until Save.
        /// </summary>
        private void btnExtensions_BtnClick(object sender, EventArgs e)
        {
            popExtensions extensions = new popExtensions(_extensions);
            var dresult = extensions.ShowDialog();

            if (dresult == DialogResult.OK)
            {
                _extensions = extensions.Extensions;
            }
        }

        /// <summary>
        /// Shared handler for most controls. It ignores events while loading, records a protection
        /// toggle, works out which dependent controls are enabled, and recomputes Apply.
        /// </summary>
        private void OnSettingChanged(object sender, EventArgs e)
        {
            if (_loadingOptions)
            {
                return;
            }

            if(sender == cbEnableAP)
            {
                _changeAP = true;
            }

            cbScanAllFiles.Enabled = cbEnableAP.Checked;
            cbUseExtensionList.Enabled = cbEnableAP.Checked;
            // The depth limit box can be used only while archive scanning is on, and the depth
            // field only when that box is both checked and usable.
            cbArchiveLimitRecursionDepth.Enabled = cbArchive.Checked;

            btnExtensions.Enabled = cbUseExtensionList.Checked && cbEnableAP.Checked;

            numUpDown.Enabled = cbArchiveLimitRecursionDepth.Checked && cbArchiveLimitRecursionDepth.Enabled;

            // Turning automatic action off resets the drop text to the (CleanAction)(-1) text. If
            // the text changes, TextChanged enters this handler once more; that nested call
            // assigns the same text, so no further event follows.
            if (!cbActionAutomatic.Checked)
            {
                cActionDrop.Text = ScanFinished.GetActionText((CleanAction)(-1));
            }
            cActionDrop.Enabled = cbActionAutomatic.Checked;

            btnApplySO.Enabled = btnApply.Enabled = this.ValidateApply();
        }

        /// <summary>
        /// Excluding removable media unchecks and disables USB-on-insertion; including them again
        /// only re-enables the box without checking it. Unchecking fires cbScanUSB's
        /// OnSettingChanged before this handler recomputes Apply itself.
        /// </summary>
        private void OnExcludeUsbChanged(object sender, EventArgs e)
        {
            if (cbExcludeRemovableMedia.Checked)
            {
                cbScanUSB.Checked = false;
            }

            cbScanUSB.Enabled = !cbExcludeRemovableMedia.Checked;

            btnApplySO.Enabled = btnApply.Enabled = this.ValidateApply();
        }

        /// <summary>
        /// Enables the level radios together with the master box. When it is turned on, the radio
        /// matching the stored level is checked. If the stored level is OFF, no case matches and
        /// the radios keep their current state, such as Medium from the designer. When it is turned
        /// off, all three radios are cleared. Each radio change also fires OnSettingChanged.
        /// </summary>
        private void OnHeuristicsChanged(object sender, EventArgs e)
        {
            cbHeuristicDetectionHigh.Enabled
                = cbHeuristicDetectionMedium.Enabled
                = cbHeuristicDetectionLow.Enabled = cbHeuristicEnable.Checked;

            if (cbHeuristicEnable.Checked)
            {
                this.cbHeuristicDetectionLow.Enabled = cbHeuristicDetectionMedium.Enabled =
                    cbHeuristicDetectionHigh.Enabled = true;

                switch (Global.Settings.HeuristicLevel)
                {
                    case SavapiNET.HeuristicDetectionLevels.Lazy:
                        cbHeuristicDetectionLow.Checked = true; cbHeuristicDetectionMedium.Checked = false; cbHeuristicDetectionHigh.Checked = false;
                        break;
                    case SavapiNET.HeuristicDetectionLevels.Normal:
                        cbHeuristicDetectionLow.Checked = false; cbHeuristicDetectionMedium.Checked = true; cbHeuristicDetectionHigh.Checked = false;
                        break;
                    case SavapiNET.HeuristicDetectionLevels.High:
                        cbHeuristicDetectionLow.Checked = false; cbHeuristicDetectionMedium.Checked = false; cbHeuristicDetectionHigh.Checked = true;
                        break;
                }
            }
            else
            {
                cbHeuristicDetectionLow.Checked = false;
                cbHeuristicDetectionHigh.Checked = false;
                cbHeuristicDetectionMedium.Checked = false;
            }

            btnApplySO.Enabled = btnApply.Enabled = this.ValidateApply();
        }

        #endregion
    }
}
