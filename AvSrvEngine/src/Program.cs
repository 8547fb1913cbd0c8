/*
 * Keeps the service's scan history, its quarantine and the shared engine state. History adds the
 * counts of each HistoryFile to running totals and keeps them in a metadata file written with
 * BinaryFormatter; it reads them back through AllowedTypesBinder, so only the listed types are
 * built. Quarantine copies a flagged file into its folder as a length-prefixed header followed by
 * the file's bytes XORed with a constant, and rebuilds its item list from those headers when it is
 * constructed. SavapiHelper holds the one shared scanner, the initialisation state and the data
 * folders, creating each folder when it is first read. ScanArchive runs on its own thread and
 * raises FoundInArchive for each hit, while Main connects the service engine and then blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using SavapiNET;
using System.Management;
using System.ServiceModel;
using System.Threading;

namespace AvSrvEngine
{
    public class HardDrive
    {
        public int DiskIndex { get; set; }
        public string Model { get; set; }
        public string Type { get; set; }
        public string SerialNo { get; set; }
        public int SizeInGb { get; set; }
        public string Name { get; set; }
        public int NumberOfPartitions { get; set; }
    }

    public class Partition
    {
        public string PartitionIndex { get; set; }
        public HardDrive HardDrive { get; set; }
    }

    public class LogicalDrive
    {
        public string Name { get; set; }
        public Partition Partition { get; set; }
    }

    /// <summary>
    /// Holds running totals across all scans and stores them at MetadataPath, so a new History
    /// starts from the totals that were last saved.
    /// </summary>
    [Serializable]
    public class History
    {
        /// <summary>
        /// Evaluating this reads HistoryFolder, which creates the ProgramData and History folders
        /// if they are missing.
        /// </summary>
        public static readonly string MetadataFolder = Path.Combine(SavapiHelper.HistoryFolder, "metadata");
        public static readonly string MetadataPath = Path.Combine(MetadataFolder, "hist.metadata");
        public int TotalThreatsFound;
        public int TotalFilesScanned;
        public int TotalFilesCleaned;
        public string LastFilePath;

        /// <summary>
        /// Only the totals and LastFilePath are copied from the stored object, and _last is set
        /// only by Add, so after start-up LastEntry reads the file at LastFilePath instead.
        /// </summary>
        private HistoryFile _last;

        public History()
        {
            if (!Directory.Exists(MetadataFolder))
            {
                Directory.CreateDirectory(MetadataFolder);
            }

            if (File.Exists(MetadataPath))
            {
                // The binder limits deserialization to the ScanData types, so a metadata file
                // holding any other type makes the constructor throw.
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = AllowedTypesBinder.ScanData };
                using (var stream = new FileStream(MetadataPath, FileMode.Open, FileAccess.Read))
                {
                    // The fields are still zero here, so the sums equal the stored totals; for
                    // example, a stored TotalFilesScanned of 1200 gives 1200.
                    var tmp = (History)formatter.Deserialize(stream);
                    LastFilePath = tmp.LastFilePath;
                    TotalFilesScanned += tmp.TotalFilesScanned;
                    TotalThreatsFound += tmp.TotalThreatsFound;
                    TotalFilesCleaned += tmp.TotalFilesCleaned;
                }
            }
        }

        /// <summary>
        /// Returns the record from the last Add if there is one. Otherwise it loads LastFilePath,
        /// and Load returns a new empty record when that path is null, empty or missing.
        /// </summary>
        public HistoryFile LastEntry()
        {
            return _last ?? HistoryFile.Load(LastFilePath);
        }

        public List<HistoryFile> LoadFiles()
        {
            // GetFiles is not recursive, so the metadata subfolder is not listed. Every file
            // directly in HistoryFolder is loaded as a HistoryFile, and one that the binder
            // refuses throws out of the loop.
            var files = Directory.GetFiles(SavapiHelper.HistoryFolder);
            var retVal = new List<HistoryFile>(files.Length);
            foreach (var item in files)
            {
                retVal.Add(HistoryFile.Load(item));
            }
            return retVal;
        }

        /// <summary>
        /// Nothing is written here; the totals only grow until Save. For example, 100 scanned plus
        /// a file with TotalScanned 40 gives 140.
        /// </summary>
        public void Add(HistoryFile file)
        {
            _last = file;
            LastFilePath = file.FilePath;
            TotalFilesScanned += file.TotalScanned;
            TotalThreatsFound += file.FoundCount;
            TotalFilesCleaned += file.CleanedCount;
        }

        /// <summary>
        /// Writes the last record to its own FilePath first, then the whole History with its totals
        /// and LastFilePath, which the constructor reads at the next start.
        /// </summary>
        public void Save()
        {
            _last.Save();
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // FileMode.Create truncates an existing metadata file, and FileShare.None keeps other
            // handles out during the write.
            using (var stream = File.Open(MetadataPath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                formatter.Serialize(stream, this);
            }
        }
    }

    /// <summary>
    /// Holds the record of one scan, stored as a single BinaryFormatter file in HistoryFolder.
    /// </summary>
    [Serializable]
    public class HistoryFile
    {
        public DateTime TimeStarted;
        public TimeSpan Duration;
        public RunType RunType;
        public TypeOfScan ScanType;
        public int TotalScanned;
        public int FoundCount;
        public int CleanedCount;
        public string DefinitionsVersion;
        public string FilePath;

        public List<FileStatusDataSer> IssueFiles;

        public HistoryFile()
        {
            TimeStarted = DateTime.Now;
            // The "B" format gives a GUID in braces, so each new record gets its own file name
            // with no extension.
            FilePath = Path.Combine(SavapiHelper.HistoryFolder, Guid.NewGuid().ToString("B"));
            IssueFiles = new List<FileStatusDataSer>();
        }

        public void Save()
        {
            // An empty FilePath leaves nowhere to write, so the record is not saved.
            if (string.IsNullOrEmpty(FilePath))
                return;
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (var stream = new FileStream(FilePath, FileMode.Create, FileAccess.Write))
            {
                formatter.Serialize(stream, this);
            }
        }

        public static HistoryFile Load(string filePath)
        {
            // A missing path gives a fresh record with the current time and a new FilePath, never
            // null.
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                return new HistoryFile();
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = AllowedTypesBinder.ScanData };
            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                return (HistoryFile)formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Any exception from File.Delete is swallowed, so a file that cannot be removed is left in
        /// place without notice.
        /// </summary>
        public static void Delete(string filePath)
        {
            try { File.Delete(filePath); }
            catch { }
        }
    }

    /// <summary>
    /// Lets BinaryFormatter build only the types listed for a kind of file; any other type in
    /// such a file makes Deserialize throw.
    /// </summary>
    internal sealed class AllowedTypesBinder : System.Runtime.Serialization.SerializationBinder
    {
        /// <summary>
        /// For the types that history, history metadata and clean-list files hold.
        /// </summary>
        internal static readonly AllowedTypesBinder ScanData = new AllowedTypesBinder("scan data",
            typeof(History), typeof(HistoryFile), typeof(List<FileStatusDataSer>), typeof(FileStatusDataSer), typeof(FileStatusDataSer[]),
            typeof(FileDetails), typeof(FileType), typeof(MalwareInfo), typeof(ScanStatus), typeof(RunType), typeof(TypeOfScan),
            typeof(DateTime), typeof(TimeSpan));

        /// <summary>
        /// Used only to name the kind of file in the exception message.
        /// </summary>
        private readonly string _fileKind;
        private readonly Type[] _allowedTypes;

        public AllowedTypesBinder(string fileKind, params Type[] allowedTypes)
        {
            _fileKind = fileKind;
            _allowedTypes = allowedTypes;
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            // throwOnError is false, so an unknown type gives null and falls through to the
            // exception.
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            // Contains compares exact types, so a generic type must be listed in its closed form,
            // such as List<FileStatusDataSer>, and a subclass of a listed type is refused.
            if (type != null && _allowedTypes.Contains(type))
                return type;
            throw new System.Runtime.Serialization.SerializationException("Unexpected type in " + _fileKind + ": " + typeName);
        }
    }

    /// <summary>
    /// Marked Serializable for the BinaryFormatter history files and as a DataContract for its
    /// DataMember fields. When ArchiveName is set, Quarantine.Add moves that archive instead of
    /// FileDetails.Name.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class FileStatusDataSer
    {
        [System.Runtime.Serialization.DataMember] public ScanStatus ScanAnswer;
        [System.Runtime.Serialization.DataMember] public FileDetails FileDetails;
        [System.Runtime.Serialization.DataMember] public MalwareInfo MalwareInfo;
        [System.Runtime.Serialization.DataMember] public bool Checked;
        [System.Runtime.Serialization.DataMember] public int Action;
        [System.Runtime.Serialization.DataMember] public int CleanResult;
        [System.Runtime.Serialization.DataMember] public int ScannedSoFar;
        [System.Runtime.Serialization.DataMember] public string ArchiveName;
    }

    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class PreScanFileData
    {
        [System.Runtime.Serialization.DataMember]
        public FileDetails FileDetails;
        [System.Runtime.Serialization.DataMember]
        public int ScannedSoFar;
    }


    /// <summary>
    /// Connect returns and Sleep(Infinite) then keeps the main thread, and so the process, alive.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            var avEng = new AvServiceEng();
            avEng.Connect();
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// Each file in the destination folder holds a 4-byte header length, the serialized
    /// QuarantineItem and the XORed file content; _items mirrors these files in memory.
    /// </summary>
    public class Quarantine
    {
        private List<QuarantineItem> _items = new List<QuarantineItem>();
        private string _destination;

        public Quarantine(string destinationFolder)
        {
            _destination = destinationFolder;
            var files = Directory.GetFiles(destinationFolder);
            foreach (var quaratinedFile in files)
            {
                // A file whose header cannot be read gives null and is left out of Items rather
                // than stopping the load.
                var quFile = (QuarantineItem)GetHeader(quaratinedFile);
                if (quFile != null)
                {
                    // Age counts whole days and is truncated, so an item added 3.9 days ago gets
                    // 3.
                    quFile.Age = (int)(DateTime.Now - DateTime.FromBinary(quFile.DateAdded)).TotalDays;
                    _items.Add(quFile);
                }
            }
        }

        public List<QuarantineItem> Items { get { return _items; } }
        #region Quarantine management
        /// <summary>
        /// Open quarantined file and get the custom header
        /// </summary>
        /// <param name="quarantinedFile">File where we are quarantining</param>
        /// <returns></returns>
        private object GetHeader(string quarantinedFile)
        {
            if (!File.Exists(quarantinedFile))
                return null;
            // Any exception while opening or parsing the file is turned into null.
            try
            {
                using (var fr = new FileStream(quarantinedFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    return GetFromHeader(fr);
                }
            }
            catch { return null; }
        }

        /// <summary>
        /// Add file to quarantine
        /// </summary>
        /// <param name="data">FileStatusData representing file that should be moved to quarantine</param>
        public void Add(FileStatusDataSer data)
        {
            // A hit inside an archive quarantines the whole archive. If the archive is gone,
            // nothing happens, while a missing plain file makes File.OpenRead throw.
            var filePath = data.FileDetails.Name;
            if (data.ArchiveName != null)
            {
                filePath = data.ArchiveName;
                if (!File.Exists(data.ArchiveName)) return;
            }

            byte[] md5hash;
            using (var md5 = MD5.Create())
            using (var fs = File.OpenRead(filePath))
            {
                md5hash = md5.ComputeHash(fs);
            }

            // Several hits can point at the same archive file, so archives are matched by MD5;
            // plain files are quarantined on every call.
            if (data.ArchiveName != null)
            {
                //if we already quarantined file from archive we should not do again, skip it
                foreach (var x in Items)
                {
                    // BitConverter.ToString gives hyphen-separated hex, the same form stored in
                    // Md5, so the two strings compare directly.
                    if (x.Md5 == BitConverter.ToString(md5hash))
                        return;
                }
            }

            var newName = Path.Combine(_destination, Guid.NewGuid().ToString()); //file where we quarantine new file

            // DateAdded is kept as a DateTime.ToBinary long, which the constructor reads back with
            // FromBinary to compute Age.
            var item = new QuarantineItem
            {
                OriginalPath = filePath,
                QuarantinePath = newName,
                DateAdded = DateTime.Now.ToBinary(),
                Md5 = BitConverter.ToString(md5hash),
                Age = 0,
                RiskType = data.ArchiveName == null
                ? data.MalwareInfo.Type
                : "INFECTED ARCHIVE",
                MalwareName = data.MalwareInfo.Name,
                MalwareDescription = data.MalwareInfo.Message,
                Removable = data.MalwareInfo.Removable
            };

            using (var fr = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (FileStream fw = new FileStream(newName, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                {
                    // Serialize returns null on failure, for example when a string field is null,
                    // since BinaryWriter rejects null strings; the item is then not added to
                    // Items.
                    var buffer = item.Serialize();
                    if (buffer == null)
                        return;
                    // The header length comes first as a 4-byte int in machine byte order, which
                    // GetFromHeader reads with ToInt32. For example, a 212-byte header is stored
                    // as 4 bytes, then 212 bytes, then the content.
                    fw.Write(BitConverter.GetBytes(buffer.Length), 0, 4);
                    fw.Write(buffer, 0, buffer.Length);
                    buffer = new byte[1024];
                    int read;
                    // Each chunk is XORed with 51 and only the bytes read are written.
                    // RestoreFromQuarantine applies the same XOR, which undoes it because x ^ 51 ^
                    // 51 == x.
                    while ((read = fr.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        for (int i = 0; i < buffer.Length; i++)
                            buffer[i] ^= 51;

                        fw.Write(buffer, 0, read);
                    }
                }
            }
            // The item joins Items only after the copy is complete; the original file is not
            // removed here.
            _items.Add(item);
        }

        /// <summary>
        /// Restore file that was previously in quarantine
        /// </summary>
        /// <param name="filePath"></param>
        public void Restore(string filePath)
        {
            // The file is written back to its OriginalPath before the quarantine copy is deleted.
            // If restoring throws, Delete is not reached and the copy stays.
            RestoreFromQuarantine(filePath);
            Delete(filePath);
        }

        /// <summary>
        /// Removes the quarantine file and then the first item equal by Md5 and OriginalPath. The
        /// break is needed because changing a List inside foreach would throw on the next step, and
        /// any exception leaves Items as it was.
        /// </summary>
        public void Delete(QuarantineItem item)
        {
            try
            {
                File.Delete(item.QuarantinePath);
                foreach (var x in _items)
                {
                    if (item.Equals(x))
                    {
                        _items.Remove(x);
                        break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Works like the item overload, but matches QuarantinePath against path while ignoring
        /// case.
        /// </summary>
        public void Delete(string path)
        {
            try
            {
                File.Delete(path);
                foreach (var x in _items)
                {
                    if (String.Equals(x.QuarantinePath, path, StringComparison.CurrentCultureIgnoreCase))
                    {
                        _items.Remove(x);
                        break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Restore file from quarantine to original location
        /// </summary>
        /// <param name="quarantineFile">File that is in quarantine that should be restored</param>
        /// <returns></returns>
        private static void RestoreFromQuarantine(string quarantineFile)
        {
            using (var fr = new FileStream(quarantineFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // GetFromHeader leaves the stream just past the header, so the loop below reads
                // only the stored content.
                QuarantineItem item = GetFromHeader(fr);
                var fileName = item.OriginalPath;
                // A missing original folder is created again, and FileMode.Create overwrites any
                // file now at that path.
                var dir = Path.GetDirectoryName(item.OriginalPath);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                using (var fw = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                {
                    var buffer = new byte[1024];
                    int read;
                    while ((read = fr.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        for (int i = 0; i < buffer.Length; i++)
                            buffer[i] ^= 51;

                        fw.Write(buffer, 0, read);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the 4-byte length and then that many header bytes; a Read that returns fewer bytes
        /// at either step gives null.
        /// </summary>
        private static QuarantineItem GetFromHeader(FileStream fr)
        {
            var buffer = new byte[4];
            if (fr.Read(buffer, 0, 4) != 4)
            {
                return null;
            }
            var headerLen = BitConverter.ToInt32(buffer, 0);
            buffer = new byte[headerLen];
            if (fr.Read(buffer, 0, headerLen) == headerLen)
            {
                return QuarantineItem.Deserialize(buffer);
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Searches the list in order by quarantine path, ignoring case, and returns null when
        /// nothing matches.
        /// </summary>
        public QuarantineItem GetItem(string quarantinePath)
        {
            foreach (var quarantineFile in _items)
            {
                if (String.Equals(quarantinePath, quarantineFile.QuarantinePath, StringComparison.CurrentCultureIgnoreCase))
                    return quarantineFile;
            }
            return null;
        }
    }
    /// <summary>
    /// Serves as the header record of a quarantine file. Age is not stored and is computed again on
    /// load from DateAdded.
    /// </summary>
    [Serializable]
    public class QuarantineItem
    {
        public string OriginalPath;
        public string QuarantinePath;
        public string RiskType;
        public string Md5;
        public string MalwareName;
        public string MalwareDescription;
        public long DateAdded;
        public int Age;
        public uint Removable;

        public override string ToString()
        {
            return OriginalPath;
        }

        /// <summary>
        /// Compares this to given value, based on MD5 and path
        /// </summary>
        /// <param name="value">QuarantineItem that should be compared to this</param>
        /// <returns>false if not equal, true if qual</returns>
        public bool Equals(QuarantineItem value)
        {
            // This overload does not override Equals(object), so collections that call
            // Equals(object) match items by reference; Delete calls this overload directly.
            return Md5 == value.Md5 && String.Equals(OriginalPath, value.OriginalPath, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Strings are written length-prefixed in UTF-8, and Age is left out, so Deserialize leaves
        /// it at 0.
        /// </summary>
        public byte[] Serialize()
        {
            try
            {
                using (var ms = new MemoryStream())
                using (var wr = new BinaryWriter(ms, Encoding.UTF8))
                {
                    wr.Write(OriginalPath);
                    wr.Write(QuarantinePath);
                    wr.Write(RiskType);
                    wr.Write(Md5);
                    wr.Write(MalwareName);
                    wr.Write(MalwareDescription);
                    wr.Write(DateAdded);
                    wr.Write(Removable);
                    return ms.ToArray();
                }
            }
            catch { return null; }
        }

        /// <summary>
        /// The reads must follow the order of Serialize; any failure, such as truncated data, gives
        /// null.
        /// </summary>
        public static QuarantineItem Deserialize(byte[] data)
        {
            var item = new QuarantineItem();
            try
            {
                using (var ms = new MemoryStream(data))
                using (var r = new BinaryReader(ms, Encoding.UTF8))
                {
                    item.OriginalPath = r.ReadString();
                    item.QuarantinePath = r.ReadString();
                    item.RiskType = r.ReadString();
                    item.Md5 = r.ReadString();
                    item.MalwareName = r.ReadString();
                    item.MalwareDescription = r.ReadString();
                    item.DateAdded = r.ReadInt64();
                    item.Removable = r.ReadUInt32();
                }
                return item;
            }
            catch { return null; }
        }
    }

    public static class Global
    {
        /// <summary>
        /// Read once from the engine when the class is initialised, and then used in the
        /// ProgramDataFolder path.
        /// </summary>
        public static string AvDescriptionName = SavapiHelper.DescriptionName();
    }

    public static class SavapiHelper
    {
        #region Variables & properties used

        /// <summary>
        /// Set only by InitializeSavapi, after Savapi.Initialize returns.
        /// </summary>
        public static bool IsSavapiInitialized;

        public static Scanner Scanner;

        /// <summary>
        /// Maps each archive-scan scanner to its archive path, since the status handler gets only
        /// the scanner as sender. It is locked because each archive scan runs on its own thread.
        /// </summary>
        private static Dictionary<Scanner, string> ScannedArchive =
            new Dictionary<Scanner, string>();

        public enum CleanAction
        {
            Recommended = -1,
            Quarantine = 0,
            Disinfect = 1,
            Delete = 2,
            Ignore = 3
        }

        public enum SavapiState
        {
            Unknown,
            Started,
            SavapiInitializing,
            SavapiInitialized,
            ScanStarted,
            ScanFinished,
            Error,
            Updating,
            ReloadingEngine,
            ReloadEngineEnded,
            UpdateError
        }

        public static SavapiState CurrentState { get; set; }
        public static bool WasScanAborted { get; set; }

        public static string LastOccuredError { get; set; }

        public static event Action<FileStatusDataSer> FoundInArchive;

        #endregion


        #region Static methods

        /// <summary>
        /// Initializes Savapi
        /// </summary>
        public static void InitializeSavapi()
        {
            // A second call returns at once. If Initialize throws, CurrentState stays
            // SavapiInitializing and IsSavapiInitialized stays false, so a later call tries again.
            if (IsSavapiInitialized)
                return; // no point trying to initalize
            CurrentState = SavapiState.SavapiInitializing;
            // throws exception if savapi cannot be initialized, app will handle it later
            Savapi.Initialize(10811u, default(ProtectionCloud), default(EngineReloadHandling));
            CurrentState = SavapiState.SavapiInitialized;
            IsSavapiInitialized = true;
        }

        /// <summary>
        /// Creates new scanner, disposes it first, if there was already allocated one
        /// </summary>
        public static void CreateNewScanner()
        {
            // The old scanner is disposed before it is replaced, so only one shared scanner exists
            // at a time.
            if (Scanner != null) Scanner.Dispose();

            Scanner = Savapi.CreateScanner();
            if (Scanner == null)
                throw new Exception("Failed to create scanner: Engine cannot be initialized.");
        }

        /// <summary>
        /// Scans archive on a separate thread and triggers FoundInArchive event for each infected or suspected file found
        /// </summary>
        /// <param name="path">Path to archive</param>
        public static void ScanArchive(string path)
        {
            // Returns at once; results arrive only through FoundInArchive, raised on the new
            // thread.
            new Thread(() =>
            {
                using (var scanner = Savapi.CreateScanner())
                {
                    scanner.Options.ScanArchive = true;
                    scanner.OnReportFileStatus += OnReportArchiveStatus;
                    lock (ScannedArchive) ScannedArchive.Add(scanner, path);

                    // The finally removes the mapping even if ScanFile throws, before the using
                    // disposes the scanner.
                    try { scanner.ScanFile(path); }
                    finally { lock (ScannedArchive) ScannedArchive.Remove(scanner); }
                }
            }).Start();
        }

        private static void OnReportArchiveStatus(object sender, FileStatusEventArgs e)
        {
            // Answers other than Dirty or PossiblyDirty also pass the next check without effect.
            if (e.FileStatusData.ScanAnswer == ScanStatus.Ok || e.FileStatusData.ScanAnswer == ScanStatus.SavapiFailure)
                return; // no point to handle result of a clean file
            var scanner = (Scanner)sender;
            if (e.FileStatusData.ScanAnswer == ScanStatus.Dirty || e.FileStatusData.ScanAnswer == ScanStatus.PossiblyDirty)
            {
                string path;
                bool found;
                lock (ScannedArchive) found = ScannedArchive.TryGetValue(scanner, out path);
                if (found)
                {
                    // FileDetails.Name is set to the archive path rather than the inner entry, so
                    // listeners see the archive.
                    var scannedFile = new FileStatusDataSer()
                    {
                        MalwareInfo = e.FileStatusData.MalwareInfo,
                        ScanAnswer = e.FileStatusData.ScanAnswer,
                        FileDetails = new FileDetails
                        {
                            Name = path,
                            Type = e.FileStatusData.FileDetails.Type,
                            Level = e.FileStatusData.FileDetails.Level
                        },
                    };
                    if (FoundInArchive != null) FoundInArchive(scannedFile);
                    // A Dirty hit stops the scan, so at most one Dirty event is raised per
                    // archive; PossiblyDirty lets the scan go on.
                    if (e.FileStatusData.ScanAnswer == ScanStatus.Dirty) scanner.AbortScan();
                }
            }
        }

        /// <summary>
        /// Get description name reported by Savapi
        /// </summary>
        /// <returns>Description name</returns>
        public static string DescriptionName()
        {
            return Savapi.DescriptionName;
        }

        /// <summary>
        /// Returns folder where we store Anitvirus data.
        /// If it does not exist - creates it!
        /// </summary>
        /// <returns>AnitVirus data folder</returns>
        public static string ProgramDataFolder
        {
            get
            {
                // The two strings are joined with no separator, so ApplicationDataPath must end
                // with one for this to be a subfolder. The getter returns null if the folder still
                // does not exist after creation.
                var path = Savapi.ApplicationDataPath + Global.AvDescriptionName;
                if (Directory.Exists(path)) return path;
                Directory.CreateDirectory(path);
                return (Directory.Exists(path)) ? path : null;
            }
        }


        public static string QuarantineFolder
        {
            get
            {
                // Creates the folder on each access if it is missing, and the ProgramDataFolder
                // getter creates its parent first.
                var path = Path.Combine(ProgramDataFolder, @"Quarantine");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }

        public static string HistoryFolder
        {
            get
            {
                var path = Path.Combine(ProgramDataFolder, @"History");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }

        public static string LogPath
        {
            get
            {
                // Only builds the path; the log file itself is not created here.
                return ProgramDataFolder + "\\avservicelog.txt";
            }
        }

        #endregion
    }
}
