/*
 * The kernel32 find-file calls FileScanner uses (FindFirstFileW, FindNextFileW, FindClose), in managed
 * code over the Directory APIs so they also work where kernel32 isn't there. A handle numbers an open
 * listing of one folder; the path's \\?\ prefix and \* suffix are dropped and backslashes taken as
 * separators. Unlike Windows no "." and ".." entries are given.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Helper
{
    public static class fNative
    {
        public struct WIN32_FIND_DATAW
        {
            public FileAttributes dwFileAttributes;
            public uint nFileSizeHigh;
            public uint nFileSizeLow;
            public string cFileName;
        }

        static readonly Dictionary<IntPtr, IEnumerator<FileSystemInfo>> Listings = new Dictionary<IntPtr, IEnumerator<FileSystemInfo>>();
        static int _lastHandle;

        /// <summary>
        /// Returns -1 when the folder can't be listed or is empty.
        /// </summary>
        public static IntPtr FindFirstFileW(string lpFileName, out WIN32_FIND_DATAW lpFindFileData)
        {
            lpFindFileData = new WIN32_FIND_DATAW();
            var dir = lpFileName.Replace(@"\\?\", string.Empty);
            if (dir.EndsWith(@"\*")) dir = dir.Substring(0, dir.Length - 2);
            if (Path.DirectorySeparatorChar == '/') dir = dir.Replace('\\', '/');
            IEnumerator<FileSystemInfo> listing;
            try { listing = new DirectoryInfo(dir).EnumerateFileSystemInfos().GetEnumerator(); }
            catch { return new IntPtr(-1); }
            var handle = new IntPtr(System.Threading.Interlocked.Increment(ref _lastHandle));
            lock (Listings) Listings[handle] = listing;
            if (FindNextFileW(handle, out lpFindFileData)) return handle;
            FindClose(handle);
            return new IntPtr(-1);
        }

        public static bool FindNextFileW(IntPtr hFindFile, out WIN32_FIND_DATAW lpFindFileData)
        {
            lpFindFileData = new WIN32_FIND_DATAW();
            IEnumerator<FileSystemInfo> listing;
            lock (Listings) if (!Listings.TryGetValue(hFindFile, out listing)) return false;
            try { if (!listing.MoveNext()) return false; }
            catch { return false; }
            var info = listing.Current;
            long size = info is FileInfo ? ((FileInfo)info).Length : 0;
            lpFindFileData.dwFileAttributes = info.Attributes;
            lpFindFileData.cFileName = info.Name;
            lpFindFileData.nFileSizeLow = (uint)(size & uint.MaxValue);
            lpFindFileData.nFileSizeHigh = (uint)(size >> 32);
            return true;
        }

        public static bool FindClose(IntPtr hFindFile)
        {
            lock (Listings) return Listings.Remove(hFindFile);
        }
    }
}
