/*
 * Strongly typed access to the translated texts in Strings.resx (English is the neutral culture).
 * Culture picks the language for every lookup; one property per key, in the form a resource
 * designer class takes.
 */
namespace AV.Translation
{
    /// <summary>
    /// Every member is static and internal, so only this assembly and the Tests assembly named in
    /// AssemblyInfo can read it; nothing creates an instance. No text is cached here: each property
    /// read asks ResourceManager again, and ResourceManager keeps the loaded resource set for each
    /// culture itself, so only the first read for a culture loads anything.
    /// </summary>
    internal class Strings
    {
        /// <summary>
        /// Built on the first use of ResourceManager and then kept for the life of the process;
        /// every property below goes through this one instance.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Null until Culture is set. While it is null, GetString receives null and ResourceManager
        /// uses the calling thread's CurrentUICulture, so the language then follows that thread
        /// setting instead of this field.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// The base name must equal the manifest name of the embedded Strings resources, namespace
        /// and file name together. If the namespace or the resx is moved or renamed without this
        /// text changing, the first lookup throws MissingManifestResourceException instead of
        /// returning anything.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The check runs on every property read; the manager is built once and reused, and
                // ReferenceEquals compares the reference directly without any overloaded equality.
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("AV.Translation.Strings", typeof(Strings).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Setting this changes the language of every later property read across the program. Text
        /// already copied into controls keeps the old language, such as the labels
        /// RiskDetailsQuarantine and Tools set in their constructors; a page must be built again,
        /// or its texts set again, to show the new one. Because the field is static, a test that
        /// sets it affects every later test in the same process until it is set back; null returns
        /// to CurrentUICulture.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Every property from here on has the same shape: it passes a key spelled exactly like its
        /// own name, together with resourceCulture, to GetString. With Culture set to fr-FR, a read
        /// tries the fr-FR resources, then fr, then the neutral resources in the main assembly, so
        /// a text missing from a translation still shows in English. A key found in none of them
        /// returns null, which a caller would then pass on as its text.
        /// </summary>
        internal static string Action_To_Take { get { return ResourceManager.GetString("Action_To_Take", resourceCulture); } }
        internal static string Active_protection { get { return ResourceManager.GetString("Active_protection", resourceCulture); } }
        /// <summary>
        /// Add and Add_new are separate keys, so each can be translated on its own; changing the
        /// resx value of one leaves the other untouched.
        /// </summary>
        internal static string Add { get { return ResourceManager.GetString("Add", resourceCulture); } }
        internal static string Add_new { get { return ResourceManager.GetString("Add_new", resourceCulture); } }
        internal static string Applying_threat_definition_updates { get { return ResourceManager.GetString("Applying_threat_definition_updates", resourceCulture); } }
        /// <summary>
        /// The trailing underscore is part of the key. GetString compares keys exactly and with
        /// case, since IgnoreCase stays false, so the resx entry has to end in the same underscore
        /// or the read returns null.
        /// </summary>
        internal static string Are_you_sure_you_want_to_unquarantine_a_threat_ { get { return ResourceManager.GetString("Are_you_sure_you_want_to_unquarantine_a_threat_", resourceCulture); } }
        /// <summary>
        /// A separate key from the single-item question above; each carries its own translation,
        /// and neither is derived from the other.
        /// </summary>
        internal static string Are_you_sure_you_want_to_unquarantine_selected_threats_ { get { return ResourceManager.GetString("Are_you_sure_you_want_to_unquarantine_selected_threats_", resourceCulture); } }
        internal static string Back { get { return ResourceManager.GetString("Back", resourceCulture); } }
        /// <summary>
        /// The BaseForm_ prefix is only part of the key text. The lookup treats the whole string as
        /// an opaque name, so showing this text on another form needs no change here.
        /// </summary>
        internal static string BaseForm_lbManage { get { return ResourceManager.GetString("BaseForm_lbManage", resourceCulture); } }
        internal static string BaseForm_lbOverview { get { return ResourceManager.GetString("BaseForm_lbOverview", resourceCulture); } }
        internal static string BaseForm_lbSettings { get { return ResourceManager.GetString("BaseForm_lbSettings", resourceCulture); } }
        internal static string BaseForm_lbTools { get { return ResourceManager.GetString("BaseForm_lbTools", resourceCulture); } }
        /// <summary>
        /// Cancel and Cancel_scan are distinct keys sorted next to each other; in ordinal order a
        /// key is always followed by its longer extensions, such as Cancel followed by Cancel_scan.
        /// </summary>
        internal static string Cancel { get { return ResourceManager.GetString("Cancel", resourceCulture); } }
        internal static string Cancel_scan { get { return ResourceManager.GetString("Cancel_scan", resourceCulture); } }
        internal static string Check_for_updates { get { return ResourceManager.GetString("Check_for_updates", resourceCulture); } }
        /// <summary>
        /// RiskDetailsQuarantine reads this for its only button. Every other place that reads Close
        /// shares the same resx value, so editing it there changes all of them at once.
        /// </summary>
        internal static string Close { get { return ResourceManager.GetString("Close", resourceCulture); } }
        internal static string Custom_scan { get { return ResourceManager.GetString("Custom_scan", resourceCulture); } }
        /// <summary>
        /// RiskDetailsQuarantine shows this as the caption beside
        /// DateTime.FromBinary(...).ToString(). That date is formatted with the thread's
        /// CurrentCulture, not with Culture here, so with Culture set to another language the
        /// caption is translated while the date keeps the thread's format.
        /// </summary>
        internal static string Date_added { get { return ResourceManager.GetString("Date_added", resourceCulture); } }
        /// <summary>
        /// Days sorts after Date_added because ordinal comparison reaches 't' before 'y' at the
        /// fourth character.
        /// </summary>
        internal static string Days { get { return ResourceManager.GetString("Days", resourceCulture); } }
        internal static string Deep_scan { get { return ResourceManager.GetString("Deep_scan", resourceCulture); } }
        internal static string Delete { get { return ResourceManager.GetString("Delete", resourceCulture); } }
        internal static string Delete_from_list { get { return ResourceManager.GetString("Delete_from_list", resourceCulture); } }
        internal static string Disable_active_protection { get { return ResourceManager.GetString("Disable_active_protection", resourceCulture); } }
        internal static string Done { get { return ResourceManager.GetString("Done", resourceCulture); } }
        internal static string Downloading_threat_definition_updates { get { return ResourceManager.GetString("Downloading_threat_definition_updates", resourceCulture); } }
        internal static string Edit { get { return ResourceManager.GetString("Edit", resourceCulture); } }
        internal static string Enable_Disable { get { return ResourceManager.GetString("Enable_Disable", resourceCulture); } }
        internal static string Enable_active_protection { get { return ResourceManager.GetString("Enable_active_protection", resourceCulture); } }
        /// <summary>
        /// A long, sentence-like key with doubled underscores. GetString returns the resx text as
        /// stored and applies no formatting, so any placeholder inside the text must be filled by
        /// whoever reads this property.
        /// </summary>
        internal static string FormlessTray_ScanController_ScanProgressStateCB__0__has_completed_a_scan_ { get { return ResourceManager.GetString("FormlessTray_ScanController_ScanProgressStateCB__0__has_completed_a_scan_", resourceCulture); } }
        internal static string FormlessTray_ScanController_ScanProgressStateCB__0__has_started_a_scan_ { get { return ResourceManager.GetString("FormlessTray_ScanController_ScanProgressStateCB__0__has_started_a_scan_", resourceCulture); } }
        /// <summary>
        /// The properties follow ordinal order of their keys, upper-case letters before '_' and '_'
        /// before lower-case letters, so the weekdays end up scattered: Friday here, Monday,
        /// Saturday, Sunday, Thursday, Tuesday and Wednesday further down. Any list that needs week
        /// order must be assembled by the caller.
        /// </summary>
        internal static string Friday { get { return ResourceManager.GetString("Friday", resourceCulture); } }
        /// <summary>
        /// History_files_older_than_0_days_will_be_deleted and the ManageHistory key below are
        /// separate entries; the digits in their names are only key text and do not select or
        /// change any value.
        /// </summary>
        internal static string History_files_older_than_0_days_will_be_deleted { get { return ResourceManager.GetString("History_files_older_than_0_days_will_be_deleted", resourceCulture); } }
        internal static string History_will_never_be_deleted { get { return ResourceManager.GetString("History_will_never_be_deleted", resourceCulture); } }
        /// <summary>
        /// The ManageHistory_ keys sort before Manage_lb keys because every upper-case letter ('H',
        /// 'Q', 'S', 'U') comes before '_' in ordinal order.
        /// </summary>
        internal static string ManageHistory_InitializeComponent_Change { get { return ResourceManager.GetString("ManageHistory_InitializeComponent_Change", resourceCulture); } }
        internal static string ManageHistory_InitializeComponent_History_files_older_than_15_days_will_be_deleted { get { return ResourceManager.GetString("ManageHistory_InitializeComponent_History_files_older_than_15_days_will_be_deleted", resourceCulture); } }
        internal static string ManageHistory_ManageHistory_Definition_version { get { return ResourceManager.GetString("ManageHistory_ManageHistory_Definition_version", resourceCulture); } }
        internal static string ManageHistory_ManageHistory_Duration { get { return ResourceManager.GetString("ManageHistory_ManageHistory_Duration", resourceCulture); } }
        internal static string ManageHistory_ManageHistory_Risks_cleaned { get { return ResourceManager.GetString("ManageHistory_ManageHistory_Risks_cleaned", resourceCulture); } }
        internal static string ManageHistory_ManageHistory_Run_type { get { return ResourceManager.GetString("ManageHistory_ManageHistory_Run_type", resourceCulture); } }
        internal static string ManageHistory_ManageHistory_Start_Date_Time { get { return ResourceManager.GetString("ManageHistory_ManageHistory_Start_Date_Time", resourceCulture); } }
        internal static string ManageHistory_ManageHistory_Total_risks { get { return ResourceManager.GetString("ManageHistory_ManageHistory_Total_risks", resourceCulture); } }
        /// <summary>
        /// A lower-case segment after the prefix puts this key last among the ManageHistory_ keys,
        /// after all the upper-case ones.
        /// </summary>
        internal static string ManageHistory_bgScanHistory_DoWork_Parsing_history__please_wait___ { get { return ResourceManager.GetString("ManageHistory_bgScanHistory_DoWork_Parsing_history__please_wait___", resourceCulture); } }
        internal static string ManageQuarantine_InitializeComponent_Delete_quarantined_risks_older_than__0__days { get { return ResourceManager.GetString("ManageQuarantine_InitializeComponent_Delete_quarantined_risks_older_than__0__days", resourceCulture); } }
        /// <summary>
        /// The name lbQuarantineSub sorts before lbQuarantinedRisks because 'S' comes before 'd' in
        /// ordinal order; the two keys differ only from that character on.
        /// </summary>
        internal static string ManageQuarantine_lbQuarantineSub { get { return ResourceManager.GetString("ManageQuarantine_lbQuarantineSub", resourceCulture); } }
        internal static string ManageQuarantine_lbQuarantinedRisks { get { return ResourceManager.GetString("ManageQuarantine_lbQuarantinedRisks", resourceCulture); } }
        internal static string ManageScheduleScans_InitializeComponent_Configure_and_schedule_automated_scans { get { return ResourceManager.GetString("ManageScheduleScans_InitializeComponent_Configure_and_schedule_automated_scans", resourceCulture); } }
        /// <summary>
        /// Antivirus_Software and, on the next line, Antivirus_software_version_ are different keys
        /// because the comparison is case-sensitive; swapping the case in either place would read
        /// the other entry or nothing.
        /// </summary>
        internal static string ManageUpdates_InitializeComponent_Antivirus_Software { get { return ResourceManager.GetString("ManageUpdates_InitializeComponent_Antivirus_Software", resourceCulture); } }
        internal static string ManageUpdates_InitializeComponent_Antivirus_software_version_ { get { return ResourceManager.GetString("ManageUpdates_InitializeComponent_Antivirus_software_version_", resourceCulture); } }
        internal static string ManageUpdates_InitializeComponent_Current_version_installed { get { return ResourceManager.GetString("ManageUpdates_InitializeComponent_Current_version_installed", resourceCulture); } }
        internal static string ManageUpdates_InitializeComponent_Definition_last_update_ { get { return ResourceManager.GetString("ManageUpdates_InitializeComponent_Definition_last_update_", resourceCulture); } }
        internal static string ManageUpdates_InitializeComponent_Definition_version_ { get { return ResourceManager.GetString("ManageUpdates_InitializeComponent_Definition_version_", resourceCulture); } }
        internal static string ManageUpdates_InitializeComponent_From_here__you_can_control { get { return ResourceManager.GetString("ManageUpdates_InitializeComponent_From_here__you_can_control", resourceCulture); } }
        /// <summary>
        /// The key is used exactly as spelled, 'Threath' included. Changing the spelling here or in
        /// the resx alone breaks the match and the read returns null.
        /// </summary>
        internal static string ManageUpdates_InitializeComponent_Threath_Definitions_Update { get { return ResourceManager.GetString("ManageUpdates_InitializeComponent_Threath_Definitions_Update", resourceCulture); } }
        internal static string ManageUpdates_InitializeComponent_Update_frequency_ { get { return ResourceManager.GetString("ManageUpdates_InitializeComponent_Update_frequency_", resourceCulture); } }
        internal static string ManageUpdates_InitializeComponent_Update_status_ { get { return ResourceManager.GetString("ManageUpdates_InitializeComponent_Update_status_", resourceCulture); } }
        /// <summary>
        /// Three neighbouring keys for hours, minutes and minutes ago. Each is returned raw, and
        /// which of them is shown is decided outside this class.
        /// </summary>
        internal static string ManageUpdates_UpdateGui__0__hours { get { return ResourceManager.GetString("ManageUpdates_UpdateGui__0__hours", resourceCulture); } }
        internal static string ManageUpdates_UpdateGui__0__minutes { get { return ResourceManager.GetString("ManageUpdates_UpdateGui__0__minutes", resourceCulture); } }
        internal static string ManageUpdates_UpdateGui__0__minutes_ago { get { return ResourceManager.GetString("ManageUpdates_UpdateGui__0__minutes_ago", resourceCulture); } }
        /// <summary>
        /// Manage_ keys come after the ManageHistory_ to ManageUpdates_ blocks, since '_' sorts
        /// after every upper-case letter.
        /// </summary>
        internal static string Manage_lbAllowed { get { return ResourceManager.GetString("Manage_lbAllowed", resourceCulture); } }
        internal static string Manage_lbHistory { get { return ResourceManager.GetString("Manage_lbHistory", resourceCulture); } }
        internal static string Manage_lbHistorySub { get { return ResourceManager.GetString("Manage_lbHistorySub", resourceCulture); } }
        internal static string Manage_lbManage { get { return ResourceManager.GetString("Manage_lbManage", resourceCulture); } }
        internal static string Manage_lbManageLongText { get { return ResourceManager.GetString("Manage_lbManageLongText", resourceCulture); } }
        internal static string Manage_lbSchedule { get { return ResourceManager.GetString("Manage_lbSchedule", resourceCulture); } }
        internal static string Manage_lbUpdates { get { return ResourceManager.GetString("Manage_lbUpdates", resourceCulture); } }
        /// <summary>
        /// Manually sorts after the Manage keys: "Mana" is before "Manu" because 'a' comes before
        /// 'u'.
        /// </summary>
        internal static string Manually { get { return ResourceManager.GetString("Manually", resourceCulture); } }
        internal static string Monday { get { return ResourceManager.GetString("Monday", resourceCulture); } }
        internal static string Move_to_Always_Allowed { get { return ResourceManager.GetString("Move_to_Always_Allowed", resourceCulture); } }
        internal static string Never { get { return ResourceManager.GetString("Never", resourceCulture); } }
        internal static string OK { get { return ResourceManager.GetString("OK", resourceCulture); } }
        internal static string Open_Antivirus { get { return ResourceManager.GetString("Open_Antivirus", resourceCulture); } }
        /// <summary>
        /// The key is spelled Overviev and must stay so in both places; it sorts before every
        /// Overview key because 'v' comes before 'w'.
        /// </summary>
        internal static string Overviev_lbLastScan { get { return ResourceManager.GetString("Overviev_lbLastScan", resourceCulture); } }
        /// <summary>
        /// The upper-case tail UP_TO_DATE is part of the key; the comparison is case-sensitive, so
        /// Up_To_Date would not match.
        /// </summary>
        internal static string Overview_SetDefinitionsStatusImage_UP_TO_DATE { get { return ResourceManager.GetString("Overview_SetDefinitionsStatusImage_UP_TO_DATE", resourceCulture); } }
        internal static string Overview_UpdateGui_Disabled { get { return ResourceManager.GetString("Overview_UpdateGui_Disabled", resourceCulture); } }
        internal static string Overview_UpdateGui_Enabled { get { return ResourceManager.GetString("Overview_UpdateGui_Enabled", resourceCulture); } }
        internal static string Overview_lbActiveProtection { get { return ResourceManager.GetString("Overview_lbActiveProtection", resourceCulture); } }
        internal static string Overview_lbNeedUpdate { get { return ResourceManager.GetString("Overview_lbNeedUpdate", resourceCulture); } }
        internal static string Overview_lbNextScheduled { get { return ResourceManager.GetString("Overview_lbNextScheduled", resourceCulture); } }
        internal static string Overview_lbProtectedYouFrom { get { return ResourceManager.GetString("Overview_lbProtectedYouFrom", resourceCulture); } }
        internal static string Overview_lbRisks { get { return ResourceManager.GetString("Overview_lbRisks", resourceCulture); } }
        internal static string Overview_lbSubscriptionExpired { get { return ResourceManager.GetString("Overview_lbSubscriptionExpired", resourceCulture); } }
        internal static string Overview_lbSubscriptionWillExpire { get { return ResourceManager.GetString("Overview_lbSubscriptionWillExpire", resourceCulture); } }
        internal static string Overview_lbThreatDefinition { get { return ResourceManager.GetString("Overview_lbThreatDefinition", resourceCulture); } }
        internal static string Overview_lbYourAtRisk { get { return ResourceManager.GetString("Overview_lbYourAtRisk", resourceCulture); } }
        /// <summary>
        /// The PopFound_ keys are three separate texts read one at a time; nothing here ties them
        /// to a single form.
        /// </summary>
        internal static string PopFound_InitializeComponent_A_known_bad_file_was_blocked_from_opening { get { return ResourceManager.GetString("PopFound_InitializeComponent_A_known_bad_file_was_blocked_from_opening", resourceCulture); } }
        internal static string PopFound_InitializeComponent_Attention { get { return ResourceManager.GetString("PopFound_InitializeComponent_Attention", resourceCulture); } }
        internal static string PopFound_InitializeComponent_Show_Details { get { return ResourceManager.GetString("PopFound_InitializeComponent_Show_Details", resourceCulture); } }
        internal static string PopUpdate_InitializeComponent_Preparing___ { get { return ResourceManager.GetString("PopUpdate_InitializeComponent_Preparing___", resourceCulture); } }
        internal static string PopUpdate_InitializeComponent_You_have_the_latest_threat_definition_version { get { return ResourceManager.GetString("PopUpdate_InitializeComponent_You_have_the_latest_threat_definition_version", resourceCulture); } }
        /// <summary>
        /// Quarantine, Quarantine_history_will_never_be_deleted and Quick_scan show the ordinal
        /// rule again: a key comes before its own longer extensions, and "Quar" comes before
        /// "Quic".
        /// </summary>
        internal static string Quarantine { get { return ResourceManager.GetString("Quarantine", resourceCulture); } }
        internal static string Quarantine_history_will_never_be_deleted { get { return ResourceManager.GetString("Quarantine_history_will_never_be_deleted", resourceCulture); } }
        internal static string Quick_scan { get { return ResourceManager.GetString("Quick_scan", resourceCulture); } }
        /// <summary>
        /// RiskDetailsQuarantine reads Risk_category and Risk_name as row captions; Risk_level and
        /// Risk_traces are separate entries in the same sorted group.
        /// </summary>
        internal static string Risk_category { get { return ResourceManager.GetString("Risk_category", resourceCulture); } }
        internal static string Risk_level { get { return ResourceManager.GetString("Risk_level", resourceCulture); } }
        internal static string Risk_name { get { return ResourceManager.GetString("Risk_name", resourceCulture); } }
        internal static string Risk_traces { get { return ResourceManager.GetString("Risk_traces", resourceCulture); } }
        internal static string Saturday { get { return ResourceManager.GetString("Saturday", resourceCulture); } }
        /// <summary>
        /// Scan comes first in the Scan group, then ScanFinished, ScanInP and ScanInProgress,
        /// ScanReport and finally Scan_. In ordinal order the 'F', 'I' and 'R' that follow "Scan"
        /// come before '_'.
        /// </summary>
        internal static string Scan { get { return ResourceManager.GetString("Scan", resourceCulture); } }
        internal static string ScanFinished_Clean_now { get { return ResourceManager.GetString("ScanFinished_Clean_now", resourceCulture); } }
        internal static string ScanFinished_InitializeComponent_Disinfect { get { return ResourceManager.GetString("ScanFinished_InitializeComponent_Disinfect", resourceCulture); } }
        internal static string ScanFinished_InitializeComponent_Ignore { get { return ResourceManager.GetString("ScanFinished_InitializeComponent_Ignore", resourceCulture); } }
        internal static string ScanFinished_InitializeComponent_Recommended_Action { get { return ResourceManager.GetString("ScanFinished_InitializeComponent_Recommended_Action", resourceCulture); } }
        internal static string ScanFinished_List_Cleaning_result { get { return ResourceManager.GetString("ScanFinished_List_Cleaning_result", resourceCulture); } }
        internal static string ScanFinished_ScanFinished_Action_to_take_for_selected_items { get { return ResourceManager.GetString("ScanFinished_ScanFinished_Action_to_take_for_selected_items", resourceCulture); } }
        internal static string ScanFinished_ScanFinished_Definitions_version { get { return ResourceManager.GetString("ScanFinished_ScanFinished_Definitions_version", resourceCulture); } }
        internal static string ScanFinished_ScanFinished_Duration { get { return ResourceManager.GetString("ScanFinished_ScanFinished_Duration", resourceCulture); } }
        internal static string ScanFinished_ScanFinished_Scan_and_clean_summary { get { return ResourceManager.GetString("ScanFinished_ScanFinished_Scan_and_clean_summary", resourceCulture); } }
        internal static string ScanFinished_ScanFinished_Scan_details { get { return ResourceManager.GetString("ScanFinished_ScanFinished_Scan_details", resourceCulture); } }
        internal static string ScanFinished_bnClean_BtnClick_Error { get { return ResourceManager.GetString("ScanFinished_bnClean_BtnClick_Error", resourceCulture); } }
        internal static string ScanFinished_lbCleanResults { get { return ResourceManager.GetString("ScanFinished_lbCleanResults", resourceCulture); } }
        internal static string ScanFinished_lbFilesScanned { get { return ResourceManager.GetString("ScanFinished_lbFilesScanned", resourceCulture); } }
        internal static string ScanFinished_lbRisksCleaned { get { return ResourceManager.GetString("ScanFinished_lbRisksCleaned", resourceCulture); } }
        internal static string ScanFinished_lbRunType { get { return ResourceManager.GetString("ScanFinished_lbRunType", resourceCulture); } }
        internal static string ScanFinished_lbScanType { get { return ResourceManager.GetString("ScanFinished_lbScanType", resourceCulture); } }
        internal static string ScanFinished_lbSubtitle { get { return ResourceManager.GetString("ScanFinished_lbSubtitle", resourceCulture); } }
        internal static string ScanFinished_lbSubtitle2 { get { return ResourceManager.GetString("ScanFinished_lbSubtitle2", resourceCulture); } }
        /// <summary>
        /// ScanInP_ keys come before ScanInProgress_ because '_' (95) is lower than 'r' (114) at
        /// the eighth character.
        /// </summary>
        internal static string ScanInP_lbRiskDetected { get { return ResourceManager.GetString("ScanInP_lbRiskDetected", resourceCulture); } }
        internal static string ScanInP_lbScanInProgress { get { return ResourceManager.GetString("ScanInP_lbScanInProgress", resourceCulture); } }
        internal static string ScanInP_lbSubtitle { get { return ResourceManager.GetString("ScanInP_lbSubtitle", resourceCulture); } }
        internal static string ScanInProgress_OnRiskDetected_Risks_detected___0 { get { return ResourceManager.GetString("ScanInProgress_OnRiskDetected_Risks_detected___0", resourceCulture); } }
        internal static string ScanInProgress_OnScanProgress_Scanning___0 { get { return ResourceManager.GetString("ScanInProgress_OnScanProgress_Scanning___0", resourceCulture); } }
        /// <summary>
        /// Three separate time-elapsed keys; the D2 in their names is only key text. GetString
        /// returns each text as stored, so padding and filling in numbers are left to the caller.
        /// </summary>
        internal static string ScanInProgress_OnTimeElapsed_Time_elapsed___0_D2__minutes__1_D2__seconds { get { return ResourceManager.GetString("ScanInProgress_OnTimeElapsed_Time_elapsed___0_D2__minutes__1_D2__seconds", resourceCulture); } }
        internal static string ScanInProgress_OnTimeElapsed_Time_elapsed___0_D2__seconds { get { return ResourceManager.GetString("ScanInProgress_OnTimeElapsed_Time_elapsed___0_D2__seconds", resourceCulture); } }
        internal static string ScanInProgress_OnTimeElapsed_Time_elapsed___0_D2_h__1_D2_m__2_D2_s { get { return ResourceManager.GetString("ScanInProgress_OnTimeElapsed_Time_elapsed___0_D2_h__1_D2_m__2_D2_s", resourceCulture); } }
        internal static string ScanInProgress_btnCancel_BtnClick_Canceling_scan__please_wait { get { return ResourceManager.GetString("ScanInProgress_btnCancel_BtnClick_Canceling_scan__please_wait", resourceCulture); } }
        internal static string ScanReport_lbReviewScanDetails { get { return ResourceManager.GetString("ScanReport_lbReviewScanDetails", resourceCulture); } }
        /// <summary>
        /// Scan_Remove_folder comes before Scan_btnScanNow because upper-case 'R' comes before
        /// lower-case 'b'. This is how the whole class is ordered.
        /// </summary>
        internal static string Scan_Remove_folder { get { return ResourceManager.GetString("Scan_Remove_folder", resourceCulture); } }
        internal static string Scan_btnScanNow_BtnClick_Please_select_items_to_scan { get { return ResourceManager.GetString("Scan_btnScanNow_BtnClick_Please_select_items_to_scan", resourceCulture); } }
        internal static string Scan_lbCustomSubtitle { get { return ResourceManager.GetString("Scan_lbCustomSubtitle", resourceCulture); } }
        internal static string Scan_lbDeepSubtitle { get { return ResourceManager.GetString("Scan_lbDeepSubtitle", resourceCulture); } }
        internal static string Scan_lbQuickSubtitle { get { return ResourceManager.GetString("Scan_lbQuickSubtitle", resourceCulture); } }
        internal static string Scan_options { get { return ResourceManager.GetString("Scan_options", resourceCulture); } }
        internal static string Scan_time { get { return ResourceManager.GetString("Scan_time", resourceCulture); } }
        internal static string Scan_type { get { return ResourceManager.GetString("Scan_type", resourceCulture); } }
        internal static string Scheduler_btnCustomize { get { return ResourceManager.GetString("Scheduler_btnCustomize", resourceCulture); } }
        internal static string SelectAll { get { return ResourceManager.GetString("SelectAll", resourceCulture); } }
        /// <summary>
        /// The key is the whole name, SendMail_BoxText. It has no tie to the popSendMail_ keys
        /// further down, which are separate entries.
        /// </summary>
        internal static string SendMail_BoxText { get { return ResourceManager.GetString("SendMail_BoxText", resourceCulture); } }
        /// <summary>
        /// SettingsSO_ keys come before Settings_ keys because 'S' comes before '_'.
        /// </summary>
        internal static string SettingsSO_lbExclude { get { return ResourceManager.GetString("SettingsSO_lbExclude", resourceCulture); } }
        internal static string SettingsSO_lbManualScans { get { return ResourceManager.GetString("SettingsSO_lbManualScans", resourceCulture); } }
        internal static string SettingsSO_lbScanArchives { get { return ResourceManager.GetString("SettingsSO_lbScanArchives", resourceCulture); } }
        internal static string SettingsSO_lbScanSettings { get { return ResourceManager.GetString("SettingsSO_lbScanSettings", resourceCulture); } }
        internal static string SettingsSO_lbScanUSB { get { return ResourceManager.GetString("SettingsSO_lbScanUSB", resourceCulture); } }
        internal static string SettingsSO_lbSelection { get { return ResourceManager.GetString("SettingsSO_lbSelection", resourceCulture); } }
        internal static string Settings_lbAlwaysCheck { get { return ResourceManager.GetString("Settings_lbAlwaysCheck", resourceCulture); } }
        internal static string Settings_lbThreatDefinition { get { return ResourceManager.GetString("Settings_lbThreatDefinition", resourceCulture); } }
        internal static string Settings_lbWillCheck { get { return ResourceManager.GetString("Settings_lbWillCheck", resourceCulture); } }
        /// <summary>
        /// Read like every other key; GetString throws InvalidOperationException only if the stored
        /// resource is not a string, which a text entry in the resx never is.
        /// </summary>
        internal static string Shutdown_Antivirus { get { return ResourceManager.GetString("Shutdown_Antivirus", resourceCulture); } }
        /// <summary>
        /// Start_Trial comes before Start_threat_definitions_update because upper-case 'T' comes
        /// before lower-case 't'.
        /// </summary>
        internal static string Start_Trial { get { return ResourceManager.GetString("Start_Trial", resourceCulture); } }
        internal static string Start_threat_definitions_update { get { return ResourceManager.GetString("Start_threat_definitions_update", resourceCulture); } }
        internal static string Status { get { return ResourceManager.GetString("Status", resourceCulture); } }
        internal static string Sunday { get { return ResourceManager.GetString("Sunday", resourceCulture); } }
        internal static string Threat_definitions_update_canceled { get { return ResourceManager.GetString("Threat_definitions_update_canceled", resourceCulture); } }
        internal static string Threat_definitions_update_failed { get { return ResourceManager.GetString("Threat_definitions_update_failed", resourceCulture); } }
        internal static string Thursday { get { return ResourceManager.GetString("Thursday", resourceCulture); } }
        internal static string Time { get { return ResourceManager.GetString("Time", resourceCulture); } }
        /// <summary>
        /// ToolsHistory_, ToolsPCExplorer_ and ToolsSecure_ keys come before Tools_ keys, again
        /// because upper-case letters come before '_'.
        /// </summary>
        internal static string ToolsHistory_Clear_search_and_browse_hist { get { return ResourceManager.GetString("ToolsHistory_Clear_search_and_browse_hist", resourceCulture); } }
        internal static string ToolsHistory_InitializeComponent_Description { get { return ResourceManager.GetString("ToolsHistory_InitializeComponent_Description", resourceCulture); } }
        internal static string ToolsHistory_InitializeComponent_History_items_that_can_be_cleaned { get { return ResourceManager.GetString("ToolsHistory_InitializeComponent_History_items_that_can_be_cleaned", resourceCulture); } }
        internal static string ToolsHistory_InitializeComponent_Name { get { return ResourceManager.GetString("ToolsHistory_InitializeComponent_Name", resourceCulture); } }
        internal static string ToolsHistory_Your_history_has_been_cleaned { get { return ResourceManager.GetString("ToolsHistory_Your_history_has_been_cleaned", resourceCulture); } }
        internal static string ToolsPCExplorer_InitializeComponent_Downloaded_ActiveX { get { return ResourceManager.GetString("ToolsPCExplorer_InitializeComponent_Downloaded_ActiveX", resourceCulture); } }
        internal static string ToolsPCExplorer_InitializeComponent_Identify_specific { get { return ResourceManager.GetString("ToolsPCExplorer_InitializeComponent_Identify_specific", resourceCulture); } }
        internal static string ToolsPCExplorer_InitializeComponent_Internet_Applications { get { return ResourceManager.GetString("ToolsPCExplorer_InitializeComponent_Internet_Applications", resourceCulture); } }
        internal static string ToolsPCExplorer_InitializeComponent_Internet_Explorer_BHOs { get { return ResourceManager.GetString("ToolsPCExplorer_InitializeComponent_Internet_Explorer_BHOs", resourceCulture); } }
        internal static string ToolsPCExplorer_InitializeComponent_Running_Processes { get { return ResourceManager.GetString("ToolsPCExplorer_InitializeComponent_Running_Processes", resourceCulture); } }
        internal static string ToolsPCExplorer_InitializeComponent_Shell_Execute_Hooks { get { return ResourceManager.GetString("ToolsPCExplorer_InitializeComponent_Shell_Execute_Hooks", resourceCulture); } }
        internal static string ToolsPCExplorer_InitializeComponent_Startup_Applications_ { get { return ResourceManager.GetString("ToolsPCExplorer_InitializeComponent_Startup_Applications_", resourceCulture); } }
        internal static string ToolsPCExplorer_InitializeComponent_Windows_Host_File { get { return ResourceManager.GetString("ToolsPCExplorer_InitializeComponent_Windows_Host_File", resourceCulture); } }
        internal static string ToolsPCExplorer_InitializeComponent_Windows_LSPs { get { return ResourceManager.GetString("ToolsPCExplorer_InitializeComponent_Windows_LSPs", resourceCulture); } }
        internal static string ToolsPCExplorer_List_File_name { get { return ResourceManager.GetString("ToolsPCExplorer_List_File_name", resourceCulture); } }
        internal static string ToolsPCExplorer_List_Item_name { get { return ResourceManager.GetString("ToolsPCExplorer_List_Item_name", resourceCulture); } }
        /// <summary>
        /// RiskDetailsQuarantine uses this key as the caption for an item's original path. A resx
        /// change meant only for one screen therefore shows on every screen that reads it.
        /// </summary>
        internal static string ToolsPCExplorer_List_Location { get { return ResourceManager.GetString("ToolsPCExplorer_List_Location", resourceCulture); } }
        internal static string ToolsSecure_InitializeComponent_WARNING { get { return ResourceManager.GetString("ToolsSecure_InitializeComponent_WARNING", resourceCulture); } }
        /// <summary>
        /// Tools reads Tools_Start_Up_manager and Tools_lbHistoryCleaner as its tile captions and
        /// the two Tools_lbSystemTools keys for its title and long text, all once, in its
        /// constructor.
        /// </summary>
        internal static string Tools_Start_Up_manager { get { return ResourceManager.GetString("Tools_Start_Up_manager", resourceCulture); } }
        internal static string Tools_lbHistoryCleaner { get { return ResourceManager.GetString("Tools_lbHistoryCleaner", resourceCulture); } }
        internal static string Tools_lbSystemTools { get { return ResourceManager.GetString("Tools_lbSystemTools", resourceCulture); } }
        internal static string Tools_lbSystemToolsLongText { get { return ResourceManager.GetString("Tools_lbSystemToolsLongText", resourceCulture); } }
        internal static string Tuesday { get { return ResourceManager.GetString("Tuesday", resourceCulture); } }
        /// <summary>
        /// The Txt keys form a block of their own. Names such as TxtHKCU and TxtHKLM are used as
        /// they stand; each is a plain key with no meaning to the lookup beyond its exact spelling.
        /// </summary>
        internal static string TxtAllFiles { get { return ResourceManager.GetString("TxtAllFiles", resourceCulture); } }
        internal static string TxtAppTemp { get { return ResourceManager.GetString("TxtAppTemp", resourceCulture); } }
        internal static string TxtClearRemoteCache { get { return ResourceManager.GetString("TxtClearRemoteCache", resourceCulture); } }
        internal static string TxtClearWindowsSearch { get { return ResourceManager.GetString("TxtClearWindowsSearch", resourceCulture); } }
        internal static string TxtClearsMostRecent { get { return ResourceManager.GetString("TxtClearsMostRecent", resourceCulture); } }
        internal static string TxtClearsRun { get { return ResourceManager.GetString("TxtClearsRun", resourceCulture); } }
        internal static string TxtCookies { get { return ResourceManager.GetString("TxtCookies", resourceCulture); } }
        internal static string TxtDeleteIeCookies { get { return ResourceManager.GetString("TxtDeleteIeCookies", resourceCulture); } }
        /// <summary>
        /// TxtDeleted, TxtQuarantined and TxtRepaired are independent entries, each translated on
        /// its own.
        /// </summary>
        internal static string TxtDeleted { get { return ResourceManager.GetString("TxtDeleted", resourceCulture); } }
        internal static string TxtExplorerMRU { get { return ResourceManager.GetString("TxtExplorerMRU", resourceCulture); } }
        internal static string TxtFontCache { get { return ResourceManager.GetString("TxtFontCache", resourceCulture); } }
        internal static string TxtHKCU { get { return ResourceManager.GetString("TxtHKCU", resourceCulture); } }
        internal static string TxtHKLM { get { return ResourceManager.GetString("TxtHKLM", resourceCulture); } }
        internal static string TxtInternetCache { get { return ResourceManager.GetString("TxtInternetCache", resourceCulture); } }
        internal static string TxtInvalidEmail { get { return ResourceManager.GetString("TxtInvalidEmail", resourceCulture); } }
        internal static string TxtIssuesFound { get { return ResourceManager.GetString("TxtIssuesFound", resourceCulture); } }
        internal static string TxtOnServiceStart { get { return ResourceManager.GetString("TxtOnServiceStart", resourceCulture); } }
        internal static string TxtQuarantined { get { return ResourceManager.GetString("TxtQuarantined", resourceCulture); } }
        internal static string TxtRecentFiles { get { return ResourceManager.GetString("TxtRecentFiles", resourceCulture); } }
        internal static string TxtRemoteDesktopCache { get { return ResourceManager.GetString("TxtRemoteDesktopCache", resourceCulture); } }
        internal static string TxtRemoveAppTemp { get { return ResourceManager.GetString("TxtRemoveAppTemp", resourceCulture); } }
        internal static string TxtRemoveIeCache { get { return ResourceManager.GetString("TxtRemoveIeCache", resourceCulture); } }
        internal static string TxtRemoveRecentCache { get { return ResourceManager.GetString("TxtRemoveRecentCache", resourceCulture); } }
        internal static string TxtRemovesFontCache { get { return ResourceManager.GetString("TxtRemovesFontCache", resourceCulture); } }
        internal static string TxtRemovesWinTemp { get { return ResourceManager.GetString("TxtRemovesWinTemp", resourceCulture); } }
        internal static string TxtRepaired { get { return ResourceManager.GetString("TxtRepaired", resourceCulture); } }
        internal static string TxtScanResults { get { return ResourceManager.GetString("TxtScanResults", resourceCulture); } }
        internal static string TxtSearch { get { return ResourceManager.GetString("TxtSearch", resourceCulture); } }
        internal static string TxtStartRun { get { return ResourceManager.GetString("TxtStartRun", resourceCulture); } }
        internal static string TxtStartupAllUsers { get { return ResourceManager.GetString("TxtStartupAllUsers", resourceCulture); } }
        internal static string TxtStartupCurrentUser { get { return ResourceManager.GetString("TxtStartupCurrentUser", resourceCulture); } }
        internal static string TxtTaskScheduler { get { return ResourceManager.GetString("TxtTaskScheduler", resourceCulture); } }
        internal static string TxtUseExtensionList { get { return ResourceManager.GetString("TxtUseExtensionList", resourceCulture); } }
        internal static string TxtWinTemp { get { return ResourceManager.GetString("TxtWinTemp", resourceCulture); } }
        internal static string Type { get { return ResourceManager.GetString("Type", resourceCulture); } }
        /// <summary>
        /// UNABLE_TO_CHECK is all upper case and comes before UsbInserted_ because 'N' comes before
        /// 's'; the key must match that case exactly.
        /// </summary>
        internal static string UNABLE_TO_CHECK { get { return ResourceManager.GetString("UNABLE_TO_CHECK", resourceCulture); } }
        internal static string UsbInserted_Scan_the_inserted_drive { get { return ResourceManager.GetString("UsbInserted_Scan_the_inserted_drive", resourceCulture); } }
        internal static string Wednesday { get { return ResourceManager.GetString("Wednesday", resourceCulture); } }
        /// <summary>
        /// YOU_ARE_PROTECTED comes before Yes because 'O' comes before 'e'; both are plain keys.
        /// </summary>
        internal static string YOU_ARE_PROTECTED { get { return ResourceManager.GetString("YOU_ARE_PROTECTED", resourceCulture); } }
        internal static string Yes { get { return ResourceManager.GetString("Yes", resourceCulture); } }
        /// <summary>
        /// Lower-case keys come last. Every btn, col and pop key follows all keys that start with
        /// an upper-case letter, because lower-case letters come after upper case in ordinal order.
        /// </summary>
        internal static string btnAdvanced { get { return ResourceManager.GetString("btnAdvanced", resourceCulture); } }
        internal static string btnApply { get { return ResourceManager.GetString("btnApply", resourceCulture); } }
        internal static string btnBrowseFiles { get { return ResourceManager.GetString("btnBrowseFiles", resourceCulture); } }
        internal static string btnBrowseFolders { get { return ResourceManager.GetString("btnBrowseFolders", resourceCulture); } }
        internal static string btnCheckForAVUpdates { get { return ResourceManager.GetString("btnCheckForAVUpdates", resourceCulture); } }
        internal static string btnCheckForNewer { get { return ResourceManager.GetString("btnCheckForNewer", resourceCulture); } }
        internal static string btnClearHistory { get { return ResourceManager.GetString("btnClearHistory", resourceCulture); } }
        internal static string btnDefaults { get { return ResourceManager.GetString("btnDefaults", resourceCulture); } }
        internal static string btnDeleteQ { get { return ResourceManager.GetString("btnDeleteQ", resourceCulture); } }
        internal static string btnDetails { get { return ResourceManager.GetString("btnDetails", resourceCulture); } }
        internal static string btnExtensions { get { return ResourceManager.GetString("btnExtensions", resourceCulture); } }
        internal static string btnGeneral { get { return ResourceManager.GetString("btnGeneral", resourceCulture); } }
        internal static string btnHelp { get { return ResourceManager.GetString("btnHelp", resourceCulture); } }
        internal static string btnReapply { get { return ResourceManager.GetString("btnReapply", resourceCulture); } }
        internal static string btnRestoreDefaults { get { return ResourceManager.GetString("btnRestoreDefaults", resourceCulture); } }
        internal static string btnRestoreQ { get { return ResourceManager.GetString("btnRestoreQ", resourceCulture); } }
        internal static string btnRiskDetails { get { return ResourceManager.GetString("btnRiskDetails", resourceCulture); } }
        internal static string btnScanNow { get { return ResourceManager.GetString("btnScanNow", resourceCulture); } }
        internal static string btnUnselectAll { get { return ResourceManager.GetString("btnUnselectAll", resourceCulture); } }
        internal static string colAge { get { return ResourceManager.GetString("colAge", resourceCulture); } }
        internal static string colCleanAction { get { return ResourceManager.GetString("colCleanAction", resourceCulture); } }
        /// <summary>
        /// The pop keys run popCancelScan_, popExtensions_, popScanReport_, popScheduler_,
        /// popSendMail_ and popSettings_, in ordinal order of the text after "pop".
        /// </summary>
        internal static string popCancelScan_Are_you_sure { get { return ResourceManager.GetString("popCancelScan_Are_you_sure", resourceCulture); } }
        internal static string popExtensions_InitializeComponent_AP_File_Extensions__Advanced_ { get { return ResourceManager.GetString("popExtensions_InitializeComponent_AP_File_Extensions__Advanced_", resourceCulture); } }
        internal static string popExtensions_InitializeComponent_Files_with_these_extensions { get { return ResourceManager.GetString("popExtensions_InitializeComponent_Files_with_these_extensions", resourceCulture); } }
        internal static string popExtensions_InitializeComponent_New_Extension_ { get { return ResourceManager.GetString("popExtensions_InitializeComponent_New_Extension_", resourceCulture); } }
        internal static string popScanReport_InitializeComponent_Clean_action_taken { get { return ResourceManager.GetString("popScanReport_InitializeComponent_Clean_action_taken", resourceCulture); } }
        internal static string popScanReport_InitializeComponent_None { get { return ResourceManager.GetString("popScanReport_InitializeComponent_None", resourceCulture); } }
        internal static string popScheduler_btnOK_BtnClick_Start_time_already_exists__Please__select_other_Start_time_ { get { return ResourceManager.GetString("popScheduler_btnOK_BtnClick_Start_time_already_exists__Please__select_other_Start_time_", resourceCulture); } }
        /// <summary>
        /// The key is the prefix alone, trailing underscore included. Dropping that underscore here
        /// or in the resx makes the read return null.
        /// </summary>
        internal static string popSendMail_InitializeComponent_ { get { return ResourceManager.GetString("popSendMail_InitializeComponent_", resourceCulture); } }
        internal static string popSendMail_InitializeComponent_Antivirus_Free_Trial_Registration { get { return ResourceManager.GetString("popSendMail_InitializeComponent_Antivirus_Free_Trial_Registration", resourceCulture); } }
        /// <summary>
        /// The frequency keys are listed as Every_15, Every_30, Every_3_hours, Every_6_hours,
        /// because '0' (48) comes before '_' (95) after "Every_3". The order carries no meaning for
        /// the values.
        /// </summary>
        internal static string popSettings_InitializeComponent_Daily { get { return ResourceManager.GetString("popSettings_InitializeComponent_Daily", resourceCulture); } }
        internal static string popSettings_InitializeComponent_Every_15_minutes { get { return ResourceManager.GetString("popSettings_InitializeComponent_Every_15_minutes", resourceCulture); } }
        internal static string popSettings_InitializeComponent_Every_30_minutes { get { return ResourceManager.GetString("popSettings_InitializeComponent_Every_30_minutes", resourceCulture); } }
        internal static string popSettings_InitializeComponent_Every_3_hours { get { return ResourceManager.GetString("popSettings_InitializeComponent_Every_3_hours", resourceCulture); } }
        internal static string popSettings_InitializeComponent_Every_6_hours { get { return ResourceManager.GetString("popSettings_InitializeComponent_Every_6_hours", resourceCulture); } }
        internal static string popSettings_InitializeComponent_Hourly { get { return ResourceManager.GetString("popSettings_InitializeComponent_Hourly", resourceCulture); } }
        internal static string popSettings_InitializeComponent_Scheduled_scans { get { return ResourceManager.GetString("popSettings_InitializeComponent_Scheduled_scans", resourceCulture); } }
        internal static string popSettings_InitializeComponent_Twice_daily { get { return ResourceManager.GetString("popSettings_InitializeComponent_Twice_daily", resourceCulture); } }
        /// <summary>
        /// popSettings_InitializeComponent_ keys come before popSettings_popSettings_ keys because
        /// 'I' comes before 'p'.
        /// </summary>
        internal static string popSettings_popSettings_Action_on_detection_ { get { return ResourceManager.GetString("popSettings_popSettings_Action_on_detection_", resourceCulture); } }
        internal static string popSettings_popSettings_Automatically__take_action { get { return ResourceManager.GetString("popSettings_popSettings_Automatically__take_action", resourceCulture); } }
        internal static string popSettings_popSettings_Detection_level_ { get { return ResourceManager.GetString("popSettings_popSettings_Detection_level_", resourceCulture); } }
        /// <summary>
        /// The key is used exactly as spelled, 'Analisys' included, and has to match the resx entry
        /// character for character.
        /// </summary>
        internal static string popSettings_popSettings_Enable_Advanced_Heuristic_Analisys_and_Detections { get { return ResourceManager.GetString("popSettings_popSettings_Enable_Advanced_Heuristic_Analisys_and_Detections", resourceCulture); } }
        internal static string popSettings_popSettings_From_here__you_can_adjust_various_settings { get { return ResourceManager.GetString("popSettings_popSettings_From_here__you_can_adjust_various_settings", resourceCulture); } }
        internal static string popSettings_popSettings_High { get { return ResourceManager.GetString("popSettings_popSettings_High", resourceCulture); } }
        internal static string popSettings_popSettings_Language { get { return ResourceManager.GetString("popSettings_popSettings_Language", resourceCulture); } }
        internal static string popSettings_popSettings_Limit_recursion_depth { get { return ResourceManager.GetString("popSettings_popSettings_Limit_recursion_depth", resourceCulture); } }
        internal static string popSettings_popSettings_Low { get { return ResourceManager.GetString("popSettings_popSettings_Low", resourceCulture); } }
        internal static string popSettings_popSettings_Macrovirus_heuristic { get { return ResourceManager.GetString("popSettings_popSettings_Macrovirus_heuristic", resourceCulture); } }
        internal static string popSettings_popSettings_Medium { get { return ResourceManager.GetString("popSettings_popSettings_Medium", resourceCulture); } }
        /// <summary>
        /// Select_the_preferred_language_ comes before connects_to_the_internet_... and how,
        /// because upper-case 'S' comes before lower-case 'c' and 'h'.
        /// </summary>
        internal static string popSettings_popSettings_Select_the_preferred_language_ { get { return ResourceManager.GetString("popSettings_popSettings_Select_the_preferred_language_", resourceCulture); } }
        internal static string popSettings_popSettings_connects_to_the_internet_and_updates_itself { get { return ResourceManager.GetString("popSettings_popSettings_connects_to_the_internet_and_updates_itself", resourceCulture); } }
        /// <summary>
        /// The last key in ordinal order. A new text needs an entry in the resx and a property here
        /// with the same exact name; putting it in its ordinal place keeps the list easy to check
        /// against the resx.
        /// </summary>
        internal static string popSettings_popSettings_how { get { return ResourceManager.GetString("popSettings_popSettings_how", resourceCulture); } }
    }
}
