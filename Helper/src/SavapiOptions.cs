/*
 * Holds scanner options in one Settings table and exposes each option as a typed property that
 * converts the stored text on every read. The constructor fills the table with a fixed set of
 * defaults. Load then replaces it with the options file at Path when that file exists, or with the
 * supplied serialized text otherwise, merges defaults and that text in, and saves. Most setters
 * pass m_isUpdating to Settings.Set, and BeginUpdate, EndUpdate and Update bracket groups of
 * changes so that EndUpdate ends with one Save. Dates are kept as DateTime.ToBinary longs and read
 * back with DateTime.FromBinary.
 */
using System;
using System.IO;
using System.Windows.Forms;

using AvSrvEngine;
using SavapiNET;
using static AvSrvEngine.SavapiHelper;

namespace Helper
{
    /// <summary>
    /// Properties read and write m_settings directly and none caches a value, so a read after Load
    /// or Update reflects the current table.
    /// </summary>
    public class SavapiOptions
    {
        #region Fields

        /// <summary>
        /// Backing table for every option; the constructor fills it with defaults and Load swaps in
        /// a new table built with Path.
        /// </summary>
        Settings m_settings;
        /// <summary>
        /// True between BeginUpdate and EndUpdate, and passed as the third argument to Settings.Set
        /// by most setters. It is a single bool, not a counter, so a nested EndUpdate clears it for
        /// the outer batch too.
        /// </summary>
        bool m_isUpdating;
        /// <summary>
        /// Set by Load whether or not loading succeeded; stays false until Load is first called.
        /// </summary>
        bool m_isLoaded;

        #endregion

        #region Ctors & Loaders

        /// <summary>
        /// Starts from a table built without a path that holds only the defaults from LoadDefaults.
        /// Keys that LoadDefaults doesn't add, such as ArchiveMaxSize, have no stored value until
        /// Load or a setter supplies one.
        /// </summary>
        public SavapiOptions()
        {
            m_settings = new Settings();
            LoadDefaults(m_settings);
        }

        /// <summary>
        /// Built afresh on each read from Helper.AppData joined to Options.xml with a backslash;
        /// Load both tests for this file and builds its table with this path.
        /// </summary>
        public string Path
        {
            get { return string.Format(@"{0}\{1}", Helper.AppData, "Options.xml"); }
        }

        /// <summary>
        /// Adds the baseline options to the given table. The constructor calls it on m_settings,
        /// and Load calls it on a separate table that is then merged in. It covers twelve keys
        /// only; engine, archive and directory options get no default here.
        /// </summary>
        public static void LoadDefaults(Settings settings)
        {
            settings.Add("ScanType", ScanTypes.Quick);
            settings.Add("ApEnabled", true);
            settings.Add("DaysToKeepQuarantinedItems", 30);
            settings.Add("DaysToKeepHistoryItems", 30);
            settings.Add("ScanRemovableDrives", false);
            settings.Add("ScanUsbOnInsertation", false);
            settings.Add("LimitRecursionDepth", false);
            // The date part of DateTime.MinValue has zero ticks and Unspecified kind, so 0 is
            // stored and LastScan reads back as DateTime.MinValue.
            settings.Add("LastScan", DateTime.MinValue.Date.ToBinary());
            // Taken from the local clock when the defaults are built, so it differs on each call.
            settings.Add("UpdateDate", DateTime.Now.ToBinary());
            settings.Add("AutomaticAction", true);
            settings.Add("CleanAction", CleanAction.Quarantine);
            settings.Add("DefinitionsUpdateInterval", 3);
        }

        /// <summary>
        /// Reads the options file at Path when present, or else parses serializedOptions into a new
        /// table built with Path. Either way, defaults and then serializedOptions are merged in and
        /// the result is saved. Any exception is logged and swallowed, leaving m_settings as far as
        /// it got with the defaults merged in, and IsLoaded turns true regardless.
        /// </summary>
        public void Load(string serializedOptions)
        {
            try
            {
                //
                //  defaults
                //
                Settings defaults = new Settings();
                // Defaults go into their own table so they are merged into m_settings through
                // AddFrom rather than added to it directly.
                LoadDefaults(defaults);

                try
                {
                    //
                    //  options
                    //
                    if (File.Exists(Path))
                    {
                        m_settings = new Settings(Path);
                        m_settings.Load();
                    }
                    else
                    {
                        m_settings = new Settings(Path);
                        m_settings.LoadTable(serializedOptions);
                    }

                    // Order matters: defaults are merged before serializedOptions, and both come
                    // after the file or text load.
                    m_settings.AddFrom(defaults);
                    m_settings.AddFrom(serializedOptions);
                    // Reached only when every step above succeeded; a failure anywhere skips the
                    // save.
                    m_settings.Save();
                }
                catch (Exception exp)
                {
                    // The exception isn't rethrown, so callers learn of a failure only through the
                    // log.
                    Logger.AppendLine("LoadOptions failed, " + exp.Message,
                        "LoadOptions failed", true);
                    m_settings.AddFrom(defaults);
                }
            }
            finally
            {
                // Placed in finally so IsLoaded becomes true even when the load threw.
                m_isLoaded = true;
            }
        }

        #endregion

        #region Batch Update

        /// <summary>
        /// Raises the batch flag; setters that forward m_isUpdating see it until EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            m_isUpdating = true;
        }

        /// <summary>
        /// Clears the flag first and then saves m_settings once, so changes made during the batch
        /// are written by this Save. Calling it without BeginUpdate still saves.
        /// </summary>
        public void EndUpdate()
        {
            m_isUpdating = false;
            m_settings.Save();
        }

        /// <summary>
        /// Copies options from another instance inside one batch. The argument must be non-null;
        /// its private m_settings is read directly, which C# allows within the same class.
        /// </summary>
        public void Update(SavapiOptions options)
        {
            BeginUpdate();
            m_settings.Update(options.m_settings);
            EndUpdate();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reports that Load ran to its end, not that it succeeded.
        /// </summary>
        public bool IsLoaded
        {
            get { return m_isLoaded; }
        }

        public override string ToString()
        {
            return m_settings.ToString();
        }

        // ----------------------------------------------- //

        public UInt32 ApcScanTimeout
        {
            // Getters that use Convert.ToUInt32, ToInt64, ToInt32 or ToBoolean return 0 or false
            // when Get yields null. They throw FormatException on text that isn't a number or
            // boolean.
            get { return Convert.ToUInt32(m_settings.Get("ApcScanTimeout")); }
            set { m_settings.Set("ApcScanTimeout", value, m_isUpdating); }

        }

        public Int64 ArchiveMaxCount
        {
            get { return Convert.ToInt64(m_settings.Get("ArchiveMaxCount")); }
            set { m_settings.Set("ArchiveMaxCount", value, m_isUpdating); }
        }

        public UInt32 ArchiveMaxRatio
        {
            get { return Convert.ToUInt32(m_settings.Get("ArchiveMaxRatio")); }
            set { m_settings.Set("ArchiveMaxRatio", value, m_isUpdating); }
        }

        public UInt32 ArchiveMaxRecursion
        {
            get { return Convert.ToUInt32(m_settings.Get("ArchiveMaxRecursion")); }
            set { m_settings.Set("ArchiveMaxRecursion", value, m_isUpdating); }
        }

        public Int64 ArchiveMaxSize
        {
            get { return Convert.ToInt64(m_settings.Get("ArchiveMaxSize")); }
            set { m_settings.Set("ArchiveMaxSize", value, m_isUpdating); }
        }

        public HeuristicDetectionLevels HeuristicLevel
        {
            get
            {
                // Matches the enum names the setter stores; any other text, including null, falls
                // back to Disable.
                string level = m_settings.Get("HeuristicLevel");
                switch (level)
                {
                    case "Disable": return HeuristicDetectionLevels.Disable;
                    case "Lazy": return HeuristicDetectionLevels.Lazy;
                    case "Normal": return HeuristicDetectionLevels.Normal;
                    case "High": return HeuristicDetectionLevels.High;
                    default: return HeuristicDetectionLevels.Disable;
                }
            }
            set
            {
                // Stores the enum value's name, which the getter above reads back.
                m_settings.Set("HeuristicLevel", value, m_isUpdating);
            }
        }

        public Boolean HeuristicMacroDetection
        {
            get { return Convert.ToBoolean(m_settings.Get("HeuristicMacroDetection")); }
            set { m_settings.Set("HeuristicMacroDetection", value, m_isUpdating); }
        }

        public bool MailboxScan
        {
            get { return Convert.ToBoolean(m_settings.Get("MailboxScan")); }
            set { m_settings.Set("MailboxScan", value, m_isUpdating); }
        }

        public Boolean MimeScan
        {
            get { return Convert.ToBoolean(m_settings.Get("MimeScan")); }
            set { m_settings.Set("MimeScan", value, m_isUpdating); }
        }

        public Boolean PgpScan
        {
            get { return Convert.ToBoolean(m_settings.Get("PgpScan")); }
            set { m_settings.Set("PgpScan", value, m_isUpdating); }
        }

        public Boolean Repair
        {
            get { return Convert.ToBoolean(m_settings.Get("Repair")); }
            set { m_settings.Set("Repair", value, m_isUpdating); }
        }

        public Boolean ReportEncryptedMime
        {
            get { return Convert.ToBoolean(m_settings.Get("ReportEncryptedMime")); }
            set { m_settings.Set("ReportEncryptedMime", value, m_isUpdating); }
        }

        public Version SavapiEngineVersion
        {
            // new Version throws ArgumentNullException on null and ArgumentException on text with
            // a single component such as "1"; unlike the enum getters, there is no fallback.
            get { return new Version(m_settings.Get("SavapiEngineVersion")); }
            set { m_settings.Set("SavapiEngineVersion", value, m_isUpdating); }
        }

        public DateTime SavapiExpirationData
        {
            // The stored long comes from ToBinary in the setter; a stored 0 reads back as
            // DateTime.MinValue.
            get { return DateTime.FromBinary(Convert.ToInt64(m_settings.Get("SavapiExpirationData"))); }
            set { m_settings.Set("SavapiExpirationData", value.ToBinary(), m_isUpdating); }
        }

        public String SavapiProcessId
        {
            get { return m_settings.Get("SavapiProcessId"); }
            set { m_settings.Set("SavapiProcessId", value, m_isUpdating); }
        }

        public Version SavapiVersion
        {
            get { return new Version(m_settings.Get("SavapiVersion")); }
            set { m_settings.Set("SavapiVersion", value, m_isUpdating); }
        }

        public Boolean ScanArchive
        {
            get { return Convert.ToBoolean(m_settings.Get("ScanArchive")); }
            set { m_settings.Set("ScanArchive", value, m_isUpdating); }
        }

        public string ScanMode
        {
            get { return m_settings.Get("ScanMode"); }
            set { m_settings.Set("ScanMode", value, m_isUpdating); }
        }

        public Boolean ScanProgress
        {
            get { return Convert.ToBoolean(m_settings.Get("ScanProgress")); }
            set { m_settings.Set("ScanProgress", value, m_isUpdating); }
        }

        public UInt32 ScanTimeout
        {
            get { return Convert.ToUInt32(m_settings.Get("ScanTimeout")); }
            set { m_settings.Set("ScanTimeout", value, m_isUpdating); }
        }

        public String SelectableDetect
        {
            get { return m_settings.Get("SelectableDetect"); }
            set { m_settings.Set("SelectableDetect", value, m_isUpdating); }
        }

        public String TempDirectory
        {
            get { return m_settings.Get("TempDirectory"); }
            set { m_settings.Set("TempDirectory", value, m_isUpdating); }
        }

        public DateTime VdfExpirationData
        {
            get { return DateTime.FromBinary(Convert.ToInt64(m_settings.Get("VdfExpirationData"))); }
            set { m_settings.Set("VdfExpirationData", value.ToBinary(), m_isUpdating); }
        }

        public UInt32 VdfNumberOfSignatures
        {
            get { return Convert.ToUInt32(m_settings.Get("VdfNumberOfSignatures")); }
            set { m_settings.Set("VdfNumberOfSignatures", value, m_isUpdating); }
        }

        public Version VdfVersion
        {
            get { return new Version(m_settings.Get("VdfVersion")); }
            set { m_settings.Set("VdfVersion", value, m_isUpdating); }
        }

        public Extensions Extensions
        {
            // A new Extensions is built from the stored text on every read, so assign a changed
            // value back through the setter to store it.
            get { return new Extensions(m_settings.Get("Extensions")); }
            // This setter and the four below pass false instead of m_isUpdating, so BeginUpdate
            // doesn't change how they are written.
            set { m_settings.Set("Extensions", value, false); }
        }

        public Boolean ScanAllFiles
        {
            get { return Convert.ToBoolean(m_settings.Get("ScanAllFiles")); }
            set { m_settings.Set("ScanAllFiles", value, false); }
        }

        public String QuarantineDirectory
        {
            get { return m_settings.Get("QuarantineDirectory"); }
            set { m_settings.Set("QuarantineDirectory", value, false); }
        }

        public String HistoryDirectory
        {
            get { return m_settings.Get("HistoryDirectory"); }
            set { m_settings.Set("HistoryDirectory", value, false); }
        }

        public Boolean CheckForUpdatesOnServiceStart
        {
            get { return Convert.ToBoolean(m_settings.Get("CheckForUpdatesOnServiceStart")); }
            set { m_settings.Set("CheckForUpdatesOnServiceStart", value, false); }
        }

        // ----------------------------------------------- //

        public bool ScanRemovableDrives
        {
            get { return Convert.ToBoolean(m_settings.Get("ScanRemovableDrives")); }
            set { m_settings.Set("ScanRemovableDrives", value, m_isUpdating); }
        }

        public bool ScanUsbOnInsertation
        {
            get { return Convert.ToBoolean(m_settings.Get("ScanUsbOnInsertation")); }
            set { m_settings.Set("ScanUsbOnInsertation", value, m_isUpdating); }
        }

        public bool ApEnabled
        {
            get { return Convert.ToBoolean(m_settings.Get("ApEnabled")); }
            set { m_settings.Set("ApEnabled", value, m_isUpdating); }
        }

        public bool LimitRecursionDepth
        {
            get { return Convert.ToBoolean(m_settings.Get("LimitRecursionDepth")); }
            set { m_settings.Set("LimitRecursionDepth", value, m_isUpdating); }
        }

        public DateTime LastScan
        {
            // LastScan and UpdateDate round-trip through ToBinary and FromBinary, which keep the
            // DateTimeKind; a Local value is read back in the machine's current time zone.
            get { return DateTime.FromBinary(Convert.ToInt64(m_settings.Get("LastScan"))); }
            set { m_settings.Set("LastScan", value.ToBinary(), m_isUpdating); }
        }

        public DateTime UpdateDate
        {
            get { return DateTime.FromBinary(Convert.ToInt64(m_settings.Get("UpdateDate"))); }
            set { m_settings.Set("UpdateDate", value.ToBinary(), m_isUpdating); }
        }

        public ScanTypes ScanType
        {
            get
            {
                // Expects the stored names Quick, Deep or Custom; anything else, including null,
                // yields Quick, the same as the default.
                switch (m_settings.Get("ScanType"))
                {
                    case "Quick": return ScanTypes.Quick;
                    case "Deep": return ScanTypes.Deep;
                    case "Custom": return ScanTypes.Custom;
                    default: return ScanTypes.Quick;
                }
            }
            // Stores the enum value, as LoadDefaults does.
            set { m_settings.Set("ScanType", value, m_isUpdating); }
        }

        public int DaysToKeepQuarantinedItems
        {
            // No range check is applied here or on the history count; LoadDefaults sets both to
            // 30.
            get { return Convert.ToInt32(m_settings.Get("DaysToKeepQuarantinedItems")); }
            set { m_settings.Set("DaysToKeepQuarantinedItems", value, m_isUpdating); }
        }

        public int DaysToKeepHistoryItems
        {
            get { return Convert.ToInt32(m_settings.Get("DaysToKeepHistoryItems")); }
            set { m_settings.Set("DaysToKeepHistoryItems", value, m_isUpdating); }
        }

        public bool AutomaticAction
        {
            get { return Convert.ToBoolean(m_settings.Get("AutomaticAction")); }
            set { m_settings.Set("AutomaticAction", value, m_isUpdating); }
        }
        
        public CleanAction CleanAction
        {
            get
            {
                // Five recognized names, as the setter stores them; unknown or missing text yields
                // Quarantine, matching the LoadDefaults value.
                switch (m_settings.Get("CleanAction"))
                {
                    case "Quarantine": return CleanAction.Quarantine;
                    case "Disinfect": return CleanAction.Disinfect;
                    case "Delete": return CleanAction.Delete;
                    case "Ignore": return CleanAction.Ignore;
                    case "Recommended": return CleanAction.Recommended;
                    default: return CleanAction.Quarantine;
                }
            }
            set { m_settings.Set("CleanAction", value, m_isUpdating); }
        }

        public int DefinitionsUpdateInterval
        {
            get { return Convert.ToInt32(m_settings.Get("DefinitionsUpdateInterval")); }
            // No range check; the default is 3, and whatever int is given is stored as it is.
            set { m_settings.Set("DefinitionsUpdateInterval", value, m_isUpdating); }
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Values the ScanType property maps from stored text. Because the enum is declared inside
        /// SavapiOptions, outside code names it SavapiOptions.ScanTypes.
        /// </summary>
        public enum ScanTypes
        {
            Quick,
            Deep,
            Custom,
        }

        #endregion
    }
}
