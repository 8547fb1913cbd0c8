/*
 * Walks a directory tree with the Win32 FindFirstFileW and FindNextFileW calls, counting files and
 * subfolders and summing file sizes. Each file found goes to OnFajlPronadjen subscribers or, when
 * there are none, into FilesFounded. The walk checks a BackgroundWorker for cancellation and
 * pauses sleepFor milliseconds after each file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace Helper
{
    public class FileScanner
    {
        #region directory recursion
        public delegate void FajlPronadjen(string filePath);
        private FajlPronadjen _onFajlPronadjen;

        public event FajlPronadjen OnFajlPronadjen
        {
            add { this._onFajlPronadjen += value; }
            remove { this._onFajlPronadjen -= value; }
        }

        public List<FileInfo> FilesFounded = new List<FileInfo>();
        private string _directory;
        public FileScanner(string directory)
        {
            this._directory = directory;
        }
        public long RecurseSelectedDirectory(int level, out int files, out int folders, BackgroundWorker worker, int sleepFor)
        {
            return Find(_directory, level, out files, out folders, worker, sleepFor);
        }

        /// <summary>
        /// With recurseLevel 0 the method lists this folder's files and counts its subfolders
        /// without entering them. Each descent subtracts one, so 2 goes two levels down, while any
        /// negative value never reaches 0 and walks the whole tree.
        /// </summary>
        private long Find(string path, int recurseLevel, out int files, out int folders, BackgroundWorker worker, int sleepFor)
        {

            IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
            long dirTotal = 0;

            files = 0;
            folders = 0;

            fNative.WIN32_FIND_DATAW findData;
            // The \\?\ prefix asks Windows for extended-length path handling, so paths past the
            // usual length limit can be opened.
            IntPtr fHandle = fNative.FindFirstFileW(SearchPattern(path), out findData);

            // A missing or unreadable folder returns 0, with both counts already set to 0.
            if (fHandle == INVALID_HANDLE_VALUE) return dirTotal;

            try
            {
            do
            {
                // if Cancel button pressed, break from while loop
                if (worker.CancellationPending) break;
                if ((findData.dwFileAttributes & FileAttributes.Directory) != 0) // is directory
                {
                    if ((findData.cFileName != @".") && (findData.cFileName != @"..")) // skip . and ..
                    {
                        folders++;
                        int theseFiles, theseDirs;

                        string newPath = path + ((path.EndsWith(@"\")) ? string.Empty : @"\") + findData.cFileName;
                        if (recurseLevel != 0)
                        {
                            dirTotal += Find(newPath, recurseLevel - 1, out theseFiles, out theseDirs, worker, sleepFor);

                            folders += theseDirs;
                            files += theseFiles;
                        }
                    }
                }
                else // process file
                {
                    string filePath = Path.Combine(path, findData.cFileName);
                    // Joins the two 32-bit halves: a high part of 1 and a low part of 5 give
                    // 4294967296 + 5 = 4294967301 bytes.
                    long size = findData.nFileSizeLow + findData.nFileSizeHigh * ((long)uint.MaxValue + 1);
                    files++;
                    dirTotal += size;

                    // Subscribers take the place of the list, so FilesFounded stays empty while a
                    // handler is attached.
                    if (_onFajlPronadjen != null)
                        _onFajlPronadjen(filePath);
                    else
                        FilesFounded.Add(new FileInfo(filePath));

                    Thread.Sleep(sleepFor);
                }
            } while (fNative.FindNextFileW(fHandle, out findData) && (!worker.CancellationPending));
            }
            finally
            {
            // Reached both after the last entry and after a cancellation break, so the find handle
            // is closed in either case.
            fNative.FindClose(fHandle);
            }

            return dirTotal;
        }

        private static string SearchPattern(string path)
        {
            if (path.StartsWith(@"\\")) return @"\\?\UNC\" + path.Substring(2) + @"\*";
            if (path.Length >= 3 && path[1] == ':' && path[2] == '\\') return @"\\?\" + path + @"\*";
            return path + @"\*";
        }
        #endregion

    }
}
