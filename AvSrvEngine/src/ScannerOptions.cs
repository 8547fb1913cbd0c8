/*
 * Wraps a Settings table of string keys and string values as typed scanner options. One
 * constructor seeds the table from a SavapiOptions object through LoadDefaults; the other parses
 * serialized key = value text. Every property getter reads the string for its key and converts it
 * on each call. Every setter stores Convert.ToString of the value through Settings.Set, which
 * saves the whole table to disk at once whenever the Settings object has a Path. Update and
 * ToString move the whole table in and out as text, in the same form the string constructor
 * accepts.
 */
using System;
using SavapiNET;

namespace AvSrvEngine
{
    public class ScannerOptions
    {
        /// <summary>
        /// _settings holds the only copy of the values; the class keeps no typed fields, so every
        /// read goes back to this table.
        /// </summary>
        private Settings _settings;

        /// <summary>
        /// LoadDefaults uses Settings.Add, which calls Dictionary.Add and throws ArgumentException
        /// for a key already present, so it may run only once on an empty table, as the
        /// SavapiOptions constructor does. Each value is stored as Convert.ToString of the object,
        /// and DateTime values are first turned into a long by ToBinary so their getters can
        /// rebuild them with DateTime.FromBinary. ApcScanTimeout and ApEnabled get no entry here,
        /// so their getters read a missing key.
        /// </summary>
        public void LoadDefaults(SavapiNET.SavapiOptions options)
        {
            _settings.Add("ArchiveMaxCount", options.ArchiveMaxCount);
            _settings.Add("ArchiveMaxRatio", options.ArchiveMaxRatio);
            // The recursion depth is a fixed 20 rather than a value taken from options.
            _settings.Add("ArchiveMaxRecursion", 20);
            _settings.Add("ArchiveMaxSize", options.ArchiveMaxSize);
            _settings.Add("HeuristicLevel", options.HeuristicLevel);
            _settings.Add("HeuristicMacroDetection", options.HeuristicMacroDetection);
            _settings.Add("MailboxScan", options.MailboxScan);
            _settings.Add("MimeScan", options.MimeScan);
            _settings.Add("PgpScan", options.PgpScan);
            _settings.Add("Repair", options.Repair);
            _settings.Add("ReportEncryptedMime", options.ReportEncryptedMime);
            _settings.Add("SavapiEngineVersion", options.SavapiEngineVersion);
            // Example: the DateTime becomes a signed 64-bit number, stored as its decimal text,
            // and the SavapiExpirationData getter parses it back with Convert.ToInt64 before
            // calling FromBinary.
            _settings.Add("SavapiExpirationData", options.SavapiExpirationData.ToBinary());
            _settings.Add("SavapiProcessId", options.SavapiProcessId);
            _settings.Add("SavapiVersion", options.SavapiVersion);
            _settings.Add("ScanArchive", options.ScanArchive);
            _settings.Add("ScanMode", options.ScanMode);
            _settings.Add("ScanProgress", options.ScanProgress);
            _settings.Add("ScanTimeout", options.ScanTimeout);
            _settings.Add("SelectableDetect", options.SelectableDetect);
            _settings.Add("TempDirectory", options.TempDirectory);
            _settings.Add("VdfExpirationData", options.VdfExpirationData.ToBinary());
            _settings.Add("VdfNumberOfSignatures", options.VdfNumberOfSignatures);
            _settings.Add("VdfVersion", options.VdfVersion);
            // ScanAllFiles starts true, and Extensions starts as whatever Convert.ToString
            // produces for a new Extensions().
            _settings.Add("ScanAllFiles", true);
            _settings.Add("Extensions", new Extensions());
            // The quarantine and history paths come from SavapiHelper, not from options.
            _settings.Add("QuarantineDirectory", SavapiHelper.QuarantineFolder);
            _settings.Add("HistoryDirectory", SavapiHelper.HistoryFolder);
            _settings.Add("CheckForUpdatesOnServiceStart", false);
        }

        /// <summary>
        /// The new Settings has no Path, so nothing is written to disk here; the values stay in
        /// memory until a caller sets Settings.Path and saves.
        /// </summary>
        public ScannerOptions(SavapiOptions options)
        {
            _settings = new Settings();
            LoadDefaults(options);
        }

        /// <summary>
        /// The text is parsed with LoadTable, so every line must contain the " = " delimiter. Save
        /// writes only when Path is set, and a fresh Settings has none, so here it returns without
        /// writing.
        /// </summary>
        public ScannerOptions(string serializedOptions)
        {
            _settings = new Settings();
            _settings.LoadTable(serializedOptions);
            _settings.Save();
        }

        /// <summary>
        /// Keys in the text overwrite or add entries, and keys absent from the text keep their
        /// current values, so a partial list changes only those options. Example: a table with A =
        /// 1 and B = 2, updated with B = 5 and C = 7, becomes A = 1, B = 5, C = 7. The table is
        /// then saved if Path is set.
        /// </summary>
        public void Update(string serializedOptions)
        {
            _settings.Update(serializedOptions);
            _settings.Save();
        }

        /// <summary>
        /// Returns one key = value line per entry, which both the string constructor and Update can
        /// read back.
        /// </summary>
        public override string ToString()
        {
            return _settings.ToString();
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <value>
        /// The settings.
        /// </value>
        public Settings Settings => _settings;

        /// <summary>
        /// Gets or sets the action progress callback timeout.
        /// </summary>
        /// <value>
        /// The action progress callback timeout.
        /// </value>
        public uint ApcScanTimeout
        {
            // ApcScanTimeout has no default entry, and Convert.ToUInt32 of a null string returns
            // 0, so it reads 0 until set. Text that is not a non-negative number within uint range
            // throws FormatException or OverflowException.
            get { return Convert.ToUInt32(_settings.Get("ApcScanTimeout")); }
            set { _settings.Set("ApcScanTimeout", value); }
        }

        /// <summary>
        /// Gets or sets the maximum number of archive files to scan
        /// </summary>
        /// <value>
        /// The maximum number of archive files to scan.
        /// </value>
        public uint ArchiveMaxCount
        {
            get { return Convert.ToUInt32(_settings.Get("ArchiveMaxCount")); }
            set { _settings.Set("ArchiveMaxCount", value); }
        }

        /// <summary>
        /// Gets or sets the max ratio between extracted data and archive file
        /// </summary>
        /// <value>
        /// The maximum ratio between extracted data and archive file.
        /// </value>
        public uint ArchiveMaxRatio
        {
            get { return Convert.ToUInt32(_settings.Get("ArchiveMaxRatio")); }
            set { _settings.Set("ArchiveMaxRatio", value); }
        }

        /// <summary>
        /// Gets or sets the maximum archive recursion depth
        /// </summary>
        /// <value>
        /// The maximum archive recursion depth.
        /// </value>
        public uint ArchiveMaxRecursion
        {
            get { return Convert.ToUInt32(_settings.Get("ArchiveMaxRecursion")); }
            set { _settings.Set("ArchiveMaxRecursion", value); }
        }

        /// <summary>
        /// Gets or sets the maximum archive size
        /// </summary>
        /// <value>
        /// The maximum archive size.
        /// </value>
        public uint ArchiveMaxSize
        {
            get { return Convert.ToUInt32(_settings.Get("ArchiveMaxSize")); }
            set { _settings.Set("ArchiveMaxSize", value); }
        }

        /// <summary>
        /// Gets or sets the heuristic level
        /// </summary>
        /// <value>
        /// The heuristic level.
        /// </value>
        public HeuristicDetectionLevels HeuristicLevel
        {
            get
            {
                // The setter stores the enum's name through Convert.ToString, for example
                // "Normal". This switch matches those names exactly and case-sensitively, so a
                // missing key, a numeric string or any other text falls through to Disable.
                switch (_settings.Get("HeuristicLevel"))
                {
                    case "Disable":
                        return HeuristicDetectionLevels.Disable;
                    case "Lazy":
                        return HeuristicDetectionLevels.Lazy;
                    case "Normal":
                        return HeuristicDetectionLevels.Normal;
                    case "High":
                        return HeuristicDetectionLevels.High;
                }
                return HeuristicDetectionLevels.Disable;
            }
            set { _settings.Set("HeuristicLevel", value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use heuristic macro detection in documents
        /// </summary>
        /// <value>
        ///   <c>true</c> if [heuristic macro detection]; otherwise, <c>false</c>.
        /// </value>
        public bool HeuristicMacroDetection
        {
            // Convert.ToBoolean accepts "True" or "False" in any case, which is what
            // Convert.ToString writes for a bool. A missing key reads as false, and any other text
            // throws FormatException.
            get { return Convert.ToBoolean(_settings.Get("HeuristicMacroDetection")); }
            set { _settings.Set("HeuristicMacroDetection", value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether scan mailbox files
        /// </summary>
        /// <value>
        ///   <c>true</c> if [mailbox scan]; otherwise, <c>false</c>.
        /// </value>
        public bool MailboxScan
        {
            get { return Convert.ToBoolean(_settings.Get("MailboxScan")); }
            set { _settings.Set("MailboxScan", value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether scan MIME content
        /// </summary>
        /// <value>
        ///   <c>true</c> if [mime scan]; otherwise, <c>false</c>.
        /// </value>
        public bool MimeScan
        {
            get { return Convert.ToBoolean(_settings.Get("MimeScan")); }
            set { _settings.Set("MimeScan", value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether scan PGP content
        /// </summary>
        /// <value>
        ///   <c>true</c> if [pgp scan]; otherwise, <c>false</c>.
        /// </value>
        public bool PgpScan
        {
            get { return Convert.ToBoolean(_settings.Get("PgpScan")); }
            set { _settings.Set("PgpScan", value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether attempt to repair file
        /// </summary>
        /// <value>
        ///   <c>true</c> if repair; otherwise, <c>false</c>.
        /// </value>
        public bool Repair
        {
            get { return Convert.ToBoolean(_settings.Get("Repair")); }
            set { _settings.Set("Repair", value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to report encrypted MIME content
        /// </summary>
        /// <value>
        ///   <c>true</c> if report encrypted mime; otherwise, <c>false</c>.
        /// </value>
        public bool ReportEncryptedMime
        {
            get { return Convert.ToBoolean(_settings.Get("ReportEncryptedMime")); }
            set { _settings.Set("ReportEncryptedMime", value); }
        }

        /// <summary>
        /// Gets the SAVAPI engine version.
        /// </summary>
        /// <value>
        /// The SAVAPI engine version.
        /// </value>
        public Version SavapiEngineVersion
        {
            get { return new Version(_settings.Get("SavapiEngineVersion")); }
            set { _settings.Set("SavapiEngineVersion", value); }
        }

        /// <summary>
        /// Gets the SAVAPI expiration data.
        /// </summary>
        /// <value>
        /// The SAVAPI expiration data.
        /// </value>
        public DateTime SavapiExpirationData
        {
            // Reverses the ToBinary step: the stored decimal text is parsed to a long and decoded,
            // which keeps the DateTimeKind as well as the ticks.
            get { return DateTime.FromBinary(Convert.ToInt64(_settings.Get("SavapiExpirationData"))); }
            set { _settings.Set("SavapiExpirationData", value.ToBinary()); }
        }

        /// <summary>
        /// Gets the Savapi process id.
        /// </summary>
        /// <value>
        /// The Savapi process id.
        /// </value>
        public string SavapiProcessId
        {
            // String options such as this one return the stored text unchanged, or null when the
            // key is absent.
            get { return _settings.Get("SavapiProcessId"); }
            set { _settings.Set("SavapiProcessId", value); }
        }

        /// <summary>
        /// Gets the SAVAPI version.
        /// </summary>
        /// <value>
        /// The SAVAPI version.
        /// </value>
        public Version SavapiVersion
        {
            get { return new Version(_settings.Get("SavapiVersion")); }
            set { _settings.Set("SavapiVersion", value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether scan archives
        /// </summary>
        /// <value>
        ///   <c>true</c> if [scan archive]; otherwise, <c>false</c>.
        /// </value>
        public bool ScanArchive
        {
            get { return Convert.ToBoolean(_settings.Get("ScanArchive")); }
            set { _settings.Set("ScanArchive", value); }
        }

        /// <summary>
        /// Gets or sets the scan mode.
        /// </summary>
        /// <value>
        /// The scan mode.
        /// </value>
        public string ScanMode
        {
            get { return _settings.Get("ScanMode"); }
            set { _settings.Set("ScanMode", value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether want action progress callback
        /// </summary>
        /// <value>
        ///   <c>true</c> if [scan progress]; otherwise, <c>false</c>.
        /// </value>
        public bool ScanProgress
        {
            get { return Convert.ToBoolean(_settings.Get("ScanProgress")); }
            set { _settings.Set("ScanProgress", value); }
        }

        /// <summary>
        /// Gets or sets the scan timeout.
        /// </summary>
        /// <value>
        /// The scan timeout.
        /// </value>
        public uint ScanTimeout
        {
            get { return Convert.ToUInt32(_settings.Get("ScanTimeout")); }
            set { _settings.Set("ScanTimeout", value); }
        }

        /// <summary>
        /// Gets or sets the selectable detect.
        /// </summary>
        /// <value>
        /// The selectable detect.
        /// </value>
        public string SelectableDetect
        {
            get { return _settings.Get("SelectableDetect"); }
            set { _settings.Set("SelectableDetect", value); }
        }

        /// <summary>
        /// Gets or sets the temporary directory.
        /// </summary>
        /// <value>
        /// The temporary directory.
        /// </value>
        public string TempDirectory
        {
            get { return _settings.Get("TempDirectory"); }
            set { _settings.Set("TempDirectory", value); }
        }

        /// <summary>
        /// Gets the VDF expiration data.
        /// </summary>
        /// <value>
        /// The VDF expiration data.
        /// </value>
        public DateTime VdfExpirationData
        {
            get { return DateTime.FromBinary(Convert.ToInt64(_settings.Get("VdfExpirationData"))); }
            set { _settings.Set("VdfExpirationData", value.ToBinary()); }
        }

        /// <summary>
        /// Gets the number of VDF signatures.
        /// </summary>
        /// <value>
        /// The VDF number of signatures.
        /// </value>
        public uint VdfNumberOfSignatures
        {
            get { return Convert.ToUInt32(_settings.Get("VdfNumberOfSignatures")); }
            set { _settings.Set("VdfNumberOfSignatures", value); }
        }

        /// <summary>
        /// Gets the VDF version.
        /// </summary>
        /// <value>
        /// The VDF version.
        /// </value>
        public Version VdfVersion
        {
            get { return new Version(_settings.Get("VdfVersion")); }
            set { _settings.Set("VdfVersion", value); }
        }

        /// <summary>
        /// Gets or sets the extensions.
        /// </summary>
        /// <value>
        /// The extensions.
        /// </value>
        public Extensions Extensions
        {
            // Each read builds a new Extensions from the stored text. Changes made to the returned
            // object are kept only after it is assigned back through the setter, which stores it
            // as text and saves.
            get { return new Extensions(_settings.Get("Extensions")); }
            set { _settings.Set("Extensions", value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether scan all files
        /// </summary>
        /// <value>
        ///   <c>true</c> if [scan all files]; otherwise, <c>false</c>.
        /// </value>
        public bool ScanAllFiles
        {
            get { return Convert.ToBoolean(_settings.Get("ScanAllFiles")); }
            set { _settings.Set("ScanAllFiles", value); }
        }

        /// <summary>
        /// Gets or sets the quarantine directory.
        /// </summary>
        /// <value>
        /// The quarantine directory.
        /// </value>
        public string QuarantineDirectory
        {
            get { return _settings.Get("QuarantineDirectory"); }
            set { _settings.Set("QuarantineDirectory", value); }
        }

        /// <summary>
        /// Gets or sets the history directory.
        /// </summary>
        /// <value>
        /// The history directory.
        /// </value>
        public string HistoryDirectory
        {
            get { return _settings.Get("HistoryDirectory"); }
            set { _settings.Set("HistoryDirectory", value); }
        }

        public bool CheckForUpdatesOnServiceStart
        {
            // LoadDefaults seeds this key as false, but text loaded through the string constructor
            // has no such default.
            get { return Convert.ToBoolean(_settings.Get("CheckForUpdatesOnServiceStart")); }
            set { _settings.Set("CheckForUpdatesOnServiceStart", value); }
        }

        public bool ApEnabled
        {
            // ApEnabled has no default entry, so it reads false until set, since Convert.ToBoolean
            // of a null string is false.
            get { return Convert.ToBoolean(_settings.Get("ApEnabled")); }
            set { _settings.Set("ApEnabled", value); }
        }
    }
}
