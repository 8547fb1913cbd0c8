/*
 * Keeps a list of exclusion rules in memory and mirrors every change to one binary file in the
 * quarantine folder. Load reads the list from a given or default file through a binder that admits
 * only the list's own types, then binds the instance to the default file so later Add and
 * SaveContent calls rewrite it there. Each ExcludedItem checks a scanned path by its Type: Path
 * compares the whole path, Folder a directory prefix, and File only the file name, with '*' and
 * '?' wildcards for Path and File.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace AvSrvEngine
{
    public class AlwaysAllowed
    {
        public const string Name = "{8532B84C-7DB2-400D-9ED4-726FDC5E6631}";
        /// <summary>
        /// Target of SaveContent and of EraseFromDisk when that is called without a path.
        /// </summary>
        private string _filePath;

        public List<ExcludedItem> Items { get; private set; }
        public bool IsEmpty
        {
            get
            {
                return Items.Count == 0;
            }
        }
        public AlwaysAllowed(string filePath)
        {
            _filePath = filePath;
            Items = new List<ExcludedItem>();
        }

        public static AlwaysAllowed Load(string filePath = null)
        {
            // Both the fallback source and the place the loaded instance will save to.
            string defaultFilePath = Path.Combine(SavapiHelper.QuarantineFolder, Name);
            if (String.IsNullOrEmpty(filePath))
                filePath = defaultFilePath;

            AlwaysAllowed alwaysAllowed = new AlwaysAllowed(defaultFilePath); //new instance filepath should always be quarantine locations
            // A missing file yields an empty list and writes nothing to disk.
            if (File.Exists(filePath))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // Any type outside the binder's list makes Deserialize throw, so the exception
                // leaves Load instead of returning a partial list.
                formatter.Binder = new AllowedTypesBinder("always allowed list", typeof(List<ExcludedItem>), typeof(ExcludedItem), typeof(ExcludedItem[]),
                    typeof(AlwaysAllowedType), typeof(DateTime));
                object list = null;

                using (Stream fStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    list = formatter.Deserialize(fStream);
                }
                if (list == null)
                    return alwaysAllowed;

                alwaysAllowed.Items.AddRange((List<ExcludedItem>)list);
                //save to defaultFilepath if filepath is used is an arbitrary one
                if (!String.Equals(filePath, defaultFilePath, StringComparison.CurrentCultureIgnoreCase))
                    alwaysAllowed.SaveContent();
            }
            return alwaysAllowed;
        }

        public void Add(string value, AlwaysAllowedType type)
        {
            Items.Add(new ExcludedItem(value, type));
            // Every addition rewrites the whole list, because FileMode.Create truncates the file.
            SaveContent();
        }

        public void Add(ExcludedItem item)
        {
            Items.Add(item);
            SaveContent();
        }

        public void SaveContent()
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (Stream fStream = new FileStream(_filePath, FileMode.Create, FileAccess.Write))
            {
                formatter.Serialize(fStream, Items);
            }
        }

        public bool EraseFromDisk(string path = null)
        {
            try
            {
                if (!String.IsNullOrEmpty(path))
                    File.Delete(path);
                else
                    File.Delete(_filePath);
                // File.Delete does not throw for a file that is absent, so that case still returns
                // true; any other error returns false.
                return true;
            }
            catch { return false; }
        }

        private static AlwaysAllowedType GetTypeFromString(string typeStr)
        {
            // Matching is exact and case-sensitive, so "file" throws.
            switch (typeStr)
            {
                case "File":
                    return AlwaysAllowedType.File;
                case "Folder":
                    return AlwaysAllowedType.Folder;
                case "Path":
                    return AlwaysAllowedType.Path;
                default:
                    throw new ArgumentException(typeStr + ": cannot be converted to any of AlwaysAllowedType enum values.");
            }
        }
    }

    [Serializable]
    public class ExcludedItem
    {//Value, Type, DateAdded
        public AlwaysAllowedType Type;
        public string Value;
        public DateTime DateAdded;

        public ExcludedItem()
        { }
        public ExcludedItem(string value, AlwaysAllowedType type)
        {
            Value = value;
            Type = type;
            DateAdded = DateTime.Now;
        }
        /// <summary>
        /// Recursive match of text against pattern, one character per step; '?' takes exactly one
        /// character and '*' takes any run. Example: "abc" against "a?c" matches a, then '?'
        /// takes b, then "c" equals "c", giving true.
        /// </summary>
        public static bool WildcardMatch(string text, string pattern)
        {
            if (pattern == "*" || text == pattern)
                return true;

            if (text == "")
                return false;

            if (text[0] == pattern[0] || pattern[0] == '?')
                return (text.Length == 1 && pattern.Length == 1) || (text.Length > 1 && pattern.Length > 1 && WildcardMatch(text.Substring(1), pattern.Substring(1)));

            // A '*' either takes one more character from text or is dropped from pattern; "abc"
            // against "a*" reaches "bc" against "*", which is true at once.
            return (pattern[0] == '*' && ((text.Length > 1 && WildcardMatch(text.Substring(1), pattern)) || (pattern.Length > 1 && WildcardMatch(text, pattern.Substring(1)))));
        }

        public bool Match(string value)
        {
            switch (Type)
            {
                case AlwaysAllowedType.Path:
                    if (!ContainsWhildcards())
                        return (string.Equals(Value, value, StringComparison.CurrentCultureIgnoreCase));
                    else
                        return (WildcardMatch(value.ToLower(), Value.ToLower()));
                case AlwaysAllowedType.Folder:
                    try
                    {
                        if (value.StartsWith(Value, StringComparison.CurrentCultureIgnoreCase))
                        {//need more condition to make it safely return true, subtle case like d:\temp2 must not return true if folder rule is under d:\temp folder.
                            // Example: rule "d:\temp" and value "d:\temp\a.exe" give '\' at index
                            // 7, so true; a rule that ends in a separator ("d:\") holds it already.
                            // A value exactly equal to a rule without one indexes past its end, and
                            // the catch returns false.
                            if (Value.EndsWith("\\") || Value.EndsWith("/") || value[Value.Length] == '\\' || value[Value.Length] == '/')
                                return true;
                        }
                    }
                    catch { return false; }
                    break;
                case AlwaysAllowedType.File:
                    try
                    {
                        if (!ContainsWhildcards())
                            return string.Equals(Path.GetFileName(value), Value, StringComparison.CurrentCultureIgnoreCase);
                        else
                            return WildcardMatch(Path.GetFileName(value).ToLower(), Value.ToLower());
                    }
                    catch
                    {
                        return false;
                    }
            }
            return false;
        }

        public bool ContainsWhildcards()
        {
            foreach (char c in Value)
            {
                if (c == '*' || c == '?')
                    return true;
            }
            return false;
        }
    }
}
