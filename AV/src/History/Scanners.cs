/*
 * The ten categories of the history cleaner and where each one's data lives. Folders come from the
 * system's special folders (a system without the folder has nothing to clean there); registry
 * lists are the current user's Explorer and search history keys.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace AV.History
{
    /// <summary>Internet Explorer cookies.</summary>
    public class ExplorerCookies : FolderScanner
    {
        public ExplorerCookies(BackgroundWorker worker) : base(worker) { }

        protected override string[] Folders
        {
            get
            {
                return new[] { Under(Environment.SpecialFolder.Cookies),
                               Under(Environment.SpecialFolder.LocalApplicationData, "Microsoft", "Windows", "INetCookies") };
            }
        }
    }

    /// <summary>Explorer's most recently used lists: recent documents, open/save dialogs, typed paths.</summary>
    public class ExplorerMru : RegistryScanner
    {
        public ExplorerMru(BackgroundWorker worker) : base(worker) { }

        protected override string[] Keys
        {
            get
            {
                const string explorer = @"Software\Microsoft\Windows\CurrentVersion\Explorer\";
                return new[] { explorer + "RecentDocs", explorer + @"ComDlg32\OpenSaveMRU", explorer + @"ComDlg32\OpenSavePidlMRU",
                               explorer + @"ComDlg32\LastVisitedMRU", explorer + @"ComDlg32\LastVisitedPidlMRU", explorer + "TypedPaths" };
            }
        }
    }

    /// <summary>The font cache files, which the system rebuilds.</summary>
    public class FontsCache : FolderScanner
    {
        public FontsCache(BackgroundWorker worker) : base(worker) { }

        protected override string[] Folders
        {
            get
            {
                string local = Under(Environment.SpecialFolder.Windows, "ServiceProfiles", "LocalService", "AppData", "Local");
                return new[] { local, local == null ? null : Path.Combine(local, "FontCache"), Under(Environment.SpecialFolder.System) };
            }
        }

        protected override bool Recursive
        {
            get { return false; }
        }

        protected override bool Match(FileInfo file)
        {
            return file.Name.IndexOf("FontCache", StringComparison.OrdinalIgnoreCase) >= 0
                   || string.Equals(file.Name, "FNTCACHE.DAT", StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>Internet Explorer's temporary internet files.</summary>
    public class IeCache : FolderScanner
    {
        public IeCache(BackgroundWorker worker) : base(worker) { }

        protected override string[] Folders
        {
            get { return new[] { Under(Environment.SpecialFolder.InternetCache) }; }
        }
    }

    /// <summary>The shortcuts of recently opened files.</summary>
    public class Recent : FolderScanner
    {
        public Recent(BackgroundWorker worker) : base(worker) { }

        protected override string[] Folders
        {
            get { return new[] { Under(Environment.SpecialFolder.Recent) }; }
        }
    }

    /// <summary>The bitmap cache of the remote desktop client.</summary>
    public class RemoteDesktopCache : FolderScanner
    {
        public RemoteDesktopCache(BackgroundWorker worker) : base(worker) { }

        protected override string[] Folders
        {
            get { return new[] { Under(Environment.SpecialFolder.LocalApplicationData, "Microsoft", "Terminal Server Client", "Cache") }; }
        }
    }

    /// <summary>Words typed into Explorer's and the search assistant's search boxes.</summary>
    public class SearchHistory : RegistryScanner
    {
        public SearchHistory(BackgroundWorker worker) : base(worker) { }

        protected override string[] Keys
        {
            get { return new[] { @"Software\Microsoft\Windows\CurrentVersion\Explorer\WordWheelQuery", @"Software\Microsoft\Search Assistant\ACMru" }; }
        }
    }

    /// <summary>Commands typed into the Run box.</summary>
    public class StartRun : RegistryScanner
    {
        public StartRun(BackgroundWorker worker) : base(worker) { }

        protected override string[] Keys
        {
            get { return new[] { @"Software\Microsoft\Windows\CurrentVersion\Explorer\RunMRU" }; }
        }
    }

    /// <summary>The system's temporary folder.</summary>
    public class WinTempFiles : TempScanner
    {
        public WinTempFiles(BackgroundWorker worker) : base(worker) { }

        protected override string[] Folders
        {
            get { return new[] { Under(Environment.SpecialFolder.Windows, "Temp") }; }
        }
    }

    /// <summary>The programs' temporary folder (the user's temp path).</summary>
    public class AppTempFiles : TempScanner
    {
        public AppTempFiles(BackgroundWorker worker) : base(worker) { }

        protected override string[] Folders
        {
            get { return new[] { Path.GetTempPath() }; }
        }
    }
}
