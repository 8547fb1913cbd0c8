/*
 * The history cleaner's categories. A scanner first lists what its category holds (GetItems, which
 * raises ItemFound for each item), then removes what it listed (Delete, which raises ItemDeleted
 * for each item removed). Items are file paths, or registry value paths under HKEY_CURRENT_USER.
 * An item that can't be removed (in use, no rights) is logged and skipped. Delete stops early
 * when the cleaner's BackgroundWorker is asked to cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Helper;
using Microsoft.Win32;

namespace AV.History
{
    public delegate void ScannerItemEventHandler(string path, ScannerBase scanner);

    public abstract class ScannerBase
    {
        private readonly BackgroundWorker _worker;
        private readonly List<string> _items = new List<string>();

        public event ScannerItemEventHandler ItemFound;
        public event ScannerItemEventHandler ItemDeleted;

        protected ScannerBase(BackgroundWorker worker)
        {
            _worker = worker;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Lists the category anew; false when the listing failed.
        /// </summary>
        public bool GetItems()
        {
            _items.Clear();
            try
            {
                foreach (string item in Find())
                {
                    _items.Add(item);
                    if (ItemFound != null) ItemFound(item, this);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.AppendLine(ex.Message, GetType().Name + ".GetItems", true);
                return false;
            }
        }

        public void Delete()
        {
            foreach (string item in _items.ToArray())
            {
                if (_worker != null && _worker.CancellationPending) return;
                try
                {
                    Remove(item);
                    _items.Remove(item);
                    if (ItemDeleted != null) ItemDeleted(item, this);
                }
                catch (Exception ex)
                {
                    Logger.AppendLine(item + ": " + ex.Message, GetType().Name + ".Delete", true);
                }
            }
        }

        protected abstract List<string> Find();

        protected abstract void Remove(string item);

        /// <summary>
        /// A folder under a special folder, or null where the system has no such special folder.
        /// </summary>
        protected static string Under(Environment.SpecialFolder folder, params string[] parts)
        {
            string root = Environment.GetFolderPath(folder);
            if (string.IsNullOrEmpty(root)) return null;
            foreach (string part in parts) root = Path.Combine(root, part);
            return root;
        }
    }

    /// <summary>
    /// Files in some folders, with their subfolders unless Recursive is off. Links to other
    /// folders are never followed.
    /// </summary>
    public abstract class FolderScanner : ScannerBase
    {
        protected FolderScanner(BackgroundWorker worker) : base(worker)
        {
        }

        protected abstract string[] Folders { get; }

        protected virtual bool Recursive
        {
            get { return true; }
        }

        /// <summary>
        /// Files and folders with any of these attributes are left alone.
        /// </summary>
        protected virtual FileAttributes Skip
        {
            get { return FileAttributes.ReparsePoint; }
        }

        protected virtual bool Match(FileInfo file)
        {
            return true;
        }

        protected override List<string> Find()
        {
            var found = new List<string>();
            foreach (string folder in Folders)
            {
                if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                    Collect(new DirectoryInfo(folder), found);
            }
            return found;
        }

        private void Collect(DirectoryInfo dir, List<string> found)
        {
            try
            {
                foreach (FileInfo file in dir.GetFiles())
                {
                    if ((file.Attributes & Skip) == 0 && Match(file)) found.Add(file.FullName);
                }
                if (!Recursive) return;
                foreach (DirectoryInfo sub in dir.GetDirectories())
                {
                    if ((sub.Attributes & Skip) == 0) Collect(sub, found);
                }
            }
            catch (UnauthorizedAccessException)
            {
                // A folder we may not read holds nothing we could delete.
            }
        }

        protected override void Remove(string item)
        {
            File.Delete(item);
        }
    }

    /// <summary>
    /// Temporary files: only those untouched for a day, since newer ones may still be in use, and
    /// nothing hidden or belonging to the system.
    /// </summary>
    public abstract class TempScanner : FolderScanner
    {
        protected TempScanner(BackgroundWorker worker) : base(worker)
        {
        }

        protected override FileAttributes Skip
        {
            get { return FileAttributes.ReparsePoint | FileAttributes.Hidden | FileAttributes.System; }
        }

        protected override bool Match(FileInfo file)
        {
            return file.LastWriteTime < DateTime.Now.AddDays(-1);
        }
    }

    /// <summary>
    /// The values of some keys under HKEY_CURRENT_USER and of their subkeys; an item is the key's
    /// full name, a backslash and the value name.
    /// </summary>
    public abstract class RegistryScanner : ScannerBase
    {
        protected RegistryScanner(BackgroundWorker worker) : base(worker)
        {
        }

        protected abstract string[] Keys { get; }

        protected override List<string> Find()
        {
            var found = new List<string>();
            foreach (string key in Keys) Collect(key, found);
            return found;
        }

        private static void Collect(string keyPath, List<string> found)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath))
            {
                if (key == null) return;
                foreach (string value in key.GetValueNames())
                {
                    if (value.Length > 0) found.Add(key.Name + "\\" + value);
                }
                foreach (string sub in key.GetSubKeyNames()) Collect(keyPath + "\\" + sub, found);
            }
        }

        protected override void Remove(string item)
        {
            int cut = item.LastIndexOf('\\');
            int root = Registry.CurrentUser.Name.Length + 1;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(item.Substring(root, cut - root), true))
            {
                if (key != null) key.DeleteValue(item.Substring(cut + 1), false);
            }
        }
    }
}
