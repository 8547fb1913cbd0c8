/*
 * Typed view over the options of one native SAVAPI instance. Each property or method maps to an
 * Options key and goes through SavapiGetString or SavapiSetString, which exchange values as
 * strings: "1" or "0" for flags, decimal text for numbers. Every successful set is also recorded
 * in modifiedOptions, and Reload replays those values onto a new native handle, so the settings
 * carry over to the replacement instance. Native reads that fail return an empty string, which the
 * typed getters turn into exceptions. Category enums are translated to their detect, description
 * or notify keys, and unmapped values throw ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SavapiNET
{
    /// <summary>
    /// A class to set and read options for a Savapi instant.
    /// </summary>
    /// <remarks>
    /// Retrieved by the Options property of a Savapi instance.
    /// </remarks>
    public class SavapiOptions
    {
        /// <summary>
        /// Holds the last value written for each option, in string form. Only successful sets are
        /// recorded, never reads.
        /// </summary>
        private readonly Dictionary<Options, string> modifiedOptions;

        #region Properties

        /// <summary>
        /// Gets and sets the scan archive property.
        /// </summary>
        public bool ScanArchive
        {
            // Every flag property makes a native read or write on each access and nothing is
            // cached here, so a getter throws whenever the read fails.
            get { return SavapiGetBool(Options.SAVAPI_OPTION_ARCHIVE_SCAN); }
            set { SavapiSetBool(Options.SAVAPI_OPTION_ARCHIVE_SCAN, value); }
        }

        /// <summary>
        /// Gets and sets the maximum archive file size in bytes.
        /// </summary>
        public long ArchiveMaxSize
        {
            // Read as a 64-bit value and written through SavapiSetInt, which takes a long, so the
            // full range is kept; uint properties widen to long on the way in.
            get { return SavapiGetInt64(Options.SAVAPI_OPTION_ARCHIVE_MAX_SIZE); }
            set { SavapiSetInt(Options.SAVAPI_OPTION_ARCHIVE_MAX_SIZE, value); }
        }

        /// <summary>
        /// Gets and sets the maximum archive recursion level.
        /// </summary>
        public uint ArchiveMaxRecursion
        {
            get { return SavapiGetInt(Options.SAVAPI_OPTION_ARCHIVE_MAX_REC); }
            set { SavapiSetInt(Options.SAVAPI_OPTION_ARCHIVE_MAX_REC, value); }
        }

        /// <summary>
        /// Gets and sets the maximum archive size ratio.
        /// </summary>
        public uint ArchiveMaxRatio
        {
            get { return SavapiGetInt(Options.SAVAPI_OPTION_ARCHIVE_MAX_RATIO); }
            set { SavapiSetInt(Options.SAVAPI_OPTION_ARCHIVE_MAX_RATIO, value); }
        }

        /// <summary>
        /// Gets and sets the maximum archive count.
        /// </summary>
        public long ArchiveMaxCount
        {
            get { return SavapiGetInt64(Options.SAVAPI_OPTION_ARCHIVE_MAX_COUNT); }
            set { SavapiSetInt(Options.SAVAPI_OPTION_ARCHIVE_MAX_COUNT, value); }
        }

        /// <summary>
        /// Gets and sets the scan of encrypted MIME objects property.
        /// </summary>
        public bool ReportEncryptedMime
        {
            get { return SavapiGetBool(Options.SAVAPI_OPTION_REPORT_ENCRYPTED_MIME); }
            set { SavapiSetBool(Options.SAVAPI_OPTION_REPORT_ENCRYPTED_MIME, value); }
        }

        /// <summary>
        /// Gets and sets the scan mailboxes property.
        /// </summary>
        public bool MailboxScan
        {
            get { return SavapiGetBool(Options.SAVAPI_OPTION_MAILBOX_SCAN); }
            set { SavapiSetBool(Options.SAVAPI_OPTION_MAILBOX_SCAN, value); }
        }

        /// <summary>
        /// Gets and sets the heuristic macro detection property.
        /// </summary>
        public bool HeuristicMacroDetection
        {
            get { return SavapiGetBool(Options.SAVAPI_OPTION_HEUR_MACRO); }
            set { SavapiSetBool(Options.SAVAPI_OPTION_HEUR_MACRO, value); }
        }

        /// <summary>
        /// Gets and sets the heuristic detection level.
        /// </summary>
        public HeuristicDetectionLevels HeuristicLevel
        {
            // The numeric value of the enum is the option value, so a level with value 2 is
            // written as "2". Reading casts back without checking that the number is a defined
            // member.
            get { return (HeuristicDetectionLevels)SavapiGetInt(Options.SAVAPI_OPTION_HEUR_LEVEL); }
            set { SavapiSetInt(Options.SAVAPI_OPTION_HEUR_LEVEL, (uint)value); }
        }

        /// <summary>
        /// Gets and sets the scan temporary directory path.
        /// </summary>
        public string TempDirectory
        {
            // Strings pass through unchanged; a failed read returns an empty string instead of
            // throwing.
            get { return SavapiGetString(Options.SAVAPI_OPTION_SCAN_TEMP); }
            set { SavapiSetString(Options.SAVAPI_OPTION_SCAN_TEMP, value); }
        }

        /// <summary>
        /// Gets and sets the maximum possible cleaning time for one file.
        /// </summary>
        public uint ScanTimeout
        {
            get { return SavapiGetInt(Options.SAVAPI_OPTION_SCAN_TIMEOUT); }
            set { SavapiSetInt(Options.SAVAPI_OPTION_SCAN_TIMEOUT, value); }
        }

        /// <summary>
        /// Gets and sets the property which defines, whether files have to be cleaned or shall not.
        /// </summary>
        public bool Repair
        {
            get { return SavapiGetBool(Options.SAVAPI_OPTION_REPAIR); }
            set { SavapiSetBool(Options.SAVAPI_OPTION_REPAIR, value); }
        }

        /// <summary>
        /// Gets and sets value of the scan mode option.
        /// </summary>
        public string ScanMode
        {
            get { return SavapiGetString(Options.SAVAPI_OPTION_SCAN_MODE); }
            set { SavapiSetString(Options.SAVAPI_OPTION_SCAN_MODE, value); }
        }

        /// <summary>
        /// Gets and sets the scan of MIME objects property.
        /// </summary>
        public bool MimeScan
        {
            get { return SavapiGetBool(Options.SAVAPI_OPTION_MIME_SCAN); }
            set { SavapiSetBool(Options.SAVAPI_OPTION_MIME_SCAN, value); }
        }

        /// <summary>
        /// Gets and sets the property which defines, whether pgp files shall be scanned and cleaned.
        /// </summary>
        public bool PgpScan
        {
            get { return SavapiGetBool(Options.SAVAPI_OPTION_PGP_SCAN); }
            set { SavapiSetBool(Options.SAVAPI_OPTION_PGP_SCAN, value); }
        }

        /// <summary>
        /// Gets and sets the property of receiving progress messages.
        /// </summary>
        public bool ScanProgress
        {
            get { return SavapiGetBool(Options.SAVAPI_OPTION_SCAN_PROGRESS); }
            set { SavapiSetBool(Options.SAVAPI_OPTION_SCAN_PROGRESS, value); }
        }

        /// <summary>
        /// Gets and sets the timeout for Cloud Scan, in milliseconds.
        /// </summary>
        public uint ApcScanTimeout
        {
            // Uses the APC connection timeout key for both reading and writing.
            get { return SavapiGetInt(Options.SAVAPI_OPTION_APC_CONNECTION_TIMEOUT); }
            set { SavapiSetInt(Options.SAVAPI_OPTION_APC_CONNECTION_TIMEOUT, value); }
        }

        /// <summary>
        /// Gets Savapi version.
        /// </summary>
        public Version SavapiVersion
        {
            // new Version(string) throws when the native read failed and returned an empty string,
            // and when the text is not at least major.minor.
            get { return new Version(SavapiGetString(Options.SAVAPI_OPTION_SAVAPI)); }
        }

        /// <summary>
        /// Gets Scanning Engine version.
        /// </summary>
        public Version SavapiEngineVersion
        {
            get { return new Version(SavapiGetString(Options.SAVAPI_OPTION_AVE_VERSION)); }
        }

        /// <summary>
        /// Gets VDF-file version (DAT-file structure version).
        /// </summary>
        public Version VdfVersion
        {
            get { return new Version(SavapiGetString(Options.SAVAPI_OPTION_VDF_VERSION)); }
        }

        /// <summary>
        /// Gets the process ID.
        /// </summary>
        public string SavapiProcessId
        {
            get { return SavapiGetString(Options.SAVAPI_OPTION_PID); }
        }

        /// <summary>
        /// Gets Savapi-engine expiration date.
        /// </summary>
        public DateTime SavapiExpirationData
        {
            // Expects exactly eight digits for year, month and day, parsed with the invariant
            // culture; an empty or differently formatted value makes ParseExact throw
            // FormatException.
            get { return DateTime.ParseExact(SavapiGetString(Options.SAVAPI_OPTION_EXPIRE), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Gets VDF-file (signature database) expiration date.
        /// </summary>
        public DateTime VdfExpirationData
        {
            get { return DateTime.ParseExact(SavapiGetString(Options.SAVAPI_OPTION_VDF_DATE), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Gets the number of signatures in VDF-file (signature database).
        /// </summary>
        public uint VdfNumberOfSignatures
        {
            get { return SavapiGetInt(Options.SAVAPI_OPTION_VDFSIGCOUNT); }
        }

        /// <summary>
        /// Returned raw, without the empty-string check that the typed getters make.
        /// </summary>
        public string SelectableDetect
        {
            get { return SavapiGetString(Options.SAVAPI_OPTION_SELECTABLE_DETECT); }
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// Gets the description of the given category.
        /// </summary>
        public string GetDescription(DetectionCategory category)
        {
            // Reads the description key of the category; an empty result comes back as is rather
            // than throwing.
            return SavapiGetString(CategoryToSavapiDescription(category));
        }

        /// <summary>
        /// Enables the detection of the given category.
        /// </summary>
        public void EnableCategory(DetectionCategory category, bool enable)
        {
            // Writes "1" or "0" to the detect key of the category and records it for Reload.
            SavapiSetBool(CategoryToSavapiDetectOption(category), enable);
        }

        /// <summary>
        /// Enables the detection of all categories.
        /// </summary>
        public void EnableAllCategories()
        {
            // A single switch separate from the per-category keys. It is recorded for Reload like
            // any other option, while IsCategoryEnabled reads only the individual key.
            SavapiSetBool(Options.SAVAPI_OPTION_DETECT_ALLTYPES, true);
        }

        /// <summary>
        /// Returns true, if detection of the given category is enabled.
        /// </summary>
        public bool IsCategoryEnabled(DetectionCategory category)
        {
            return SavapiGetBool(CategoryToSavapiDetectOption(category));
        }

        /// <summary>
        /// Enables the notification of the given category.
        /// </summary>
        /// <remarks>Warning: This remains active till the engine is reloaded or the Savapi instance is recreated.</remarks>
        public void EnableNotify(NotifyCategory category, bool enable)
        {
            // Like every set, the value is stored and replayed by Reload.
            SavapiSetBool(CategoryToSavapiNotifyCategory(category), enable);
        }

        /// <summary>
        /// Returns true, if notification of the given category is enabled.
        /// </summary>
        public bool IsNotifyEnabled(NotifyCategory category)
        {
            return SavapiGetBool(CategoryToSavapiNotifyCategory(category));
        }

        #endregion

        #region Helper functions

        /// <summary>
        /// These three maps must stay in step with the DetectionCategory and NotifyCategory enums;
        /// any value without a case, including an undefined cast, throws a plain ArgumentException.
        /// </summary>
        private static Options CategoryToSavapiDescription(DetectionCategory category)
        {
            switch (category)
            {
                case DetectionCategory.AdvertisingSpy: return Options.SAVAPI_OPTION_DESCR_ADSPY;
                case DetectionCategory.ApplicationOfDubiousOrigin: return Options.SAVAPI_OPTION_DESCR_APPL;
                case DetectionCategory.BackdoorControlSoftware: return Options.SAVAPI_OPTION_DESCR_BDC;
                case DetectionCategory.Dialer: return Options.SAVAPI_OPTION_DESCR_DIAL;
                case DetectionCategory.Game: return Options.SAVAPI_OPTION_DESCR_GAME;
                case DetectionCategory.HiddenExtension: return Options.SAVAPI_OPTION_DESCR_HIDDENEXT;
                case DetectionCategory.JokeProgram: return Options.SAVAPI_OPTION_DESCR_JOKE;
                case DetectionCategory.Compression: return Options.SAVAPI_OPTION_DESCR_PCK;
                case DetectionCategory.Phishing: return Options.SAVAPI_OPTION_DESCR_PHISH;
                case DetectionCategory.SecurityViolation: return Options.SAVAPI_OPTION_DESCR_SPR;
                case DetectionCategory.Adwertisement: return Options.SAVAPI_OPTION_DESCR_ADWARE;
                case DetectionCategory.PotentialFraudulentSoftware: return Options.SAVAPI_OPTION_DESCR_PFS;
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// Same category order as the description map, pointing at the DETECT keys that
        /// EnableCategory writes and IsCategoryEnabled reads.
        /// </summary>
        private static Options CategoryToSavapiDetectOption(DetectionCategory category)
        {
            switch (category)
            {
                case DetectionCategory.AdvertisingSpy: return Options.SAVAPI_OPTION_DETECT_ADSPY;
                case DetectionCategory.ApplicationOfDubiousOrigin: return Options.SAVAPI_OPTION_DETECT_APPL;
                case DetectionCategory.BackdoorControlSoftware: return Options.SAVAPI_OPTION_DETECT_BDC;
                case DetectionCategory.Dialer: return Options.SAVAPI_OPTION_DETECT_DIAL;
                case DetectionCategory.Game: return Options.SAVAPI_OPTION_DETECT_GAME;
                case DetectionCategory.HiddenExtension: return Options.SAVAPI_OPTION_DETECT_HIDDENEXT;
                case DetectionCategory.JokeProgram: return Options.SAVAPI_OPTION_DETECT_JOKE;
                case DetectionCategory.Compression: return Options.SAVAPI_OPTION_DETECT_PCK;
                case DetectionCategory.Phishing: return Options.SAVAPI_OPTION_DETECT_PHISH;
                case DetectionCategory.SecurityViolation: return Options.SAVAPI_OPTION_DETECT_SPR;
                case DetectionCategory.Adwertisement: return Options.SAVAPI_OPTION_DETECT_ADWARE;
                case DetectionCategory.PotentialFraudulentSoftware: return Options.SAVAPI_OPTION_DETECT_PFS;
                default: throw new ArgumentException();
            }
        }

        private static Options CategoryToSavapiNotifyCategory(NotifyCategory category)
        {
            switch (category)
            {
                case NotifyCategory.Repair: return Options.SAVAPI_OPTION_NOTIFY_REPAIR;
                case NotifyCategory.Office: return Options.SAVAPI_OPTION_NOTIFY_OFFICE;
                case NotifyCategory.OfficeMacro: return Options.SAVAPI_OPTION_NOTIFY_OFFICE_MACRO;
                case NotifyCategory.AlertUrl: return Options.SAVAPI_OPTION_NOTIFY_ALERTURL;
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// Native handle used for every get and set. This class never releases it; only Reload
        /// replaces it.
        /// </summary>
        private IntPtr savapiInstance;

        /// <summary>
        /// Internal, so only this library creates instances for a native handle; the record of
        /// modified options starts empty.
        /// </summary>
        internal SavapiOptions(IntPtr savapiInstance)
        {
            this.savapiInstance = savapiInstance;
            modifiedOptions = new Dictionary<Options, string>();
        }

        /// <summary>
        /// The new handle is stored first, then every recorded option is replayed. ToList takes a
        /// snapshot because SavapiSetString writes back into modifiedOptions during the replay,
        /// which would invalidate a live dictionary enumeration. A failing set throws and leaves
        /// the later options unapplied.
        /// </summary>
        public void Reload(IntPtr newSavapiInstance)
        {
            savapiInstance = newSavapiInstance;

            modifiedOptions
                .ToList()
                .ForEach(pair => SavapiSetString(pair.Key, pair.Value));
        }

        internal string SavapiGetString(Options option)
        {
            // Starts with room for 256 characters; a longer value costs a second native call.
            return SavapiGetString(option, 256);
        }

        internal virtual string SavapiGetString(Options option, uint initialBufferSize)
        {
            var bufferSize = initialBufferSize;
            var buffer = new StringBuilder((int) initialBufferSize);
            // bufferSize is passed by reference. On BufferTooSmall the builder is grown to the
            // size left there and the read is retried once, so a 300-character value fails at 256
            // and succeeds on the second call.
            var status = NativeMethods.SAVAPI_get(savapiInstance, option, buffer, ref bufferSize);
            if (status == Status.BufferTooSmall)
            {
                buffer.Capacity = (int) bufferSize;
                status = NativeMethods.SAVAPI_get(savapiInstance, option, buffer, ref bufferSize);
            }
            // Every other failure, including a second BufferTooSmall, gives an empty string
            // instead of an exception.
            return status == Status.Success ? buffer.ToString() : string.Empty;
        }

        private bool SavapiGetBool(Options option)
        {
            // An empty result, from a failed native read, throws a plain Exception. Only exactly
            // "1" is true, so "0", "2" and "true" all read as false.
            string value = SavapiGetString(option);
            if (String.IsNullOrEmpty(value))
                throw new Exception();
            return value == "1";
        }

        private uint SavapiGetInt(Options option)
        {
            string value = SavapiGetString(option);
            if (String.IsNullOrEmpty(value))
                throw new Exception();
            // Convert.ToUInt32 throws FormatException for non-numeric text and OverflowException
            // for negatives such as "-1".
            return System.Convert.ToUInt32(value);
        }

        private long SavapiGetInt64(Options option)
        {
            string value = SavapiGetString(option);
            if (String.IsNullOrEmpty(value))
                throw new Exception();
            // Same checks as SavapiGetInt, but the text is parsed as a signed 64-bit number, as
            // used for archive size and count.
            return System.Convert.ToInt64(value);
        }

        internal virtual void SavapiSetString(Options option, string value)
        {
            // The value is recorded only after CheckResult passes, so a rejected set leaves
            // modifiedOptions unchanged; repeated sets keep only the last value.
            var status = NativeMethods.SAVAPI_set(savapiInstance, option, value);
            Savapi.CheckResult(status);

            SaveAsModifiedOption(option, value);
        }

        private void SaveAsModifiedOption(Options option, string value)
        {
            modifiedOptions[option] = value;
        }

        private void SavapiSetBool(Options option, bool value)
        {
            // Flags go to the engine as "1" or "0", the same encoding that SavapiGetBool reads
            // back.
            SavapiSetString(option, value ? "1" : "0");
        }

        private void SavapiSetInt(Options option, long value)
        {
            // Written as decimal text, so 1048576 becomes "1048576".
            SavapiSetString(option, value.ToString());
        }

        #endregion
    }
}
