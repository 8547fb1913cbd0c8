/*
 * Keeps string options in a dictionary and moves them to and from text with one key = value line
 * per entry. LoadTable parses such text. Load reads it from the file at Path and Save writes it
 * back, each retrying on IOException, and Set saves after every change unless told to wait.
 * AddFrom and Update merge another table in, and they differ only in which side wins on a shared
 * key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace AvSrvEngine
{
    public class Settings
    {
        /// <summary>
        /// Keys and values must not contain this text, since LoadTable splits each line on it and
        /// reads only the first two pieces.
        /// </summary>
        private const string Delimiter = " = ";

        /// <summary>
        /// Path can be set but not read from outside; while it is null or empty, Save and Set write
        /// nothing.
        /// </summary>
        public string Path { private get; set; }
        public Dictionary<string, string> Table = new Dictionary<string, string>();

        public Settings()
        {
        }

        public Settings(string filePath)
        {
            Path = filePath;
        }

        /// <summary>
        /// Lines that do not contain the delimiter are skipped. A repeated key takes the value
        /// from its last line, and existing entries are
        /// merged into rather than cleared.
        /// </summary>
        public void LoadTable(string content)
        {
            using (var sr = new StringReader(content))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    var columns = line.Split(new[] {Delimiter}, StringSplitOptions.None);
                    if (columns.Length < 2) continue;
                    if (!Table.ContainsKey(columns[0]))
                    {
                        Table.Add(columns[0], columns[1]);
                    }
                    else
                    {
                        Table[columns[0]] = columns[1];
                    }
                }
            }
        }

        public void Add(string key, object value)
        {
            Table.Add(key, Convert.ToString(value));
        }

        /// <summary>
        /// Existing values win here: with A = 1 in this table and A = 9, B = 2 incoming, the result
        /// is A = 1, B = 2.
        /// </summary>
        public void AddFrom(Settings settings)
        {
            foreach (var pair in settings.Table)
            {
                if (!Table.ContainsKey(pair.Key))
                {
                    Table.Add(pair.Key, pair.Value);
                }
            }
        }

        public void AddFrom(string serializedSettings)
        {
            var tempSettings = new Settings();
            tempSettings.LoadTable(serializedSettings);
            AddFrom(tempSettings);
        }

        /// <summary>
        /// Incoming values win on shared keys, the reverse of AddFrom.
        /// </summary>
        public void Update(Settings source)
        {
            foreach (var pair in source.Table)
            {
                if (!Table.ContainsKey(pair.Key))
                {
                    Table.Add(pair.Key, pair.Value);
                }
                else
                {
                    Table[pair.Key] = pair.Value;
                }
            }
        }

        public void Update(string serializedSettings)
        {
            var tempSettings = new Settings();
            tempSettings.LoadTable(serializedSettings);
            Update(tempSettings);
        }

        public void Clear()
        {
            Table.Clear();
        }

        public void Load()
        {
            // File.Exists is false for a null Path too, so an unset Path also throws here. Each
            // IOException leads to a 200 ms wait, for up to ten attempts or about two seconds.
            // The tenth failure is thrown.
            if (!File.Exists(Path)) throw new FileNotFoundException();
            var attemptsLeft = 10;
            while (attemptsLeft > 0)
            {
                try
                {
                    var content = File.ReadAllText(Path);
                    LoadTable(content);
                    break;
                }
                catch (IOException)
                {
                    if (attemptsLeft <= 1) throw;
                    Thread.Sleep(200);
                    continue;
                }
                finally
                {
                    attemptsLeft--;
                }
            }
        }

        public void Save()
        {
            if (string.IsNullOrEmpty(Path)) return;

            var content = new StringBuilder(3072) {Length = 0};

            foreach (var pair in Table)
            {
                content.Append(pair.Key);
                content.Append(Delimiter);
                content.Append(pair.Value);
                content.AppendLine();
            }

            var attemptsLeft = 10;
            while (attemptsLeft > 0)
            {
                try
                {
                    File.WriteAllText(Path, content.ToString());
                    break;
                }
                catch (IOException)
                {
                    if (attemptsLeft <= 1) throw;
                    Thread.Sleep(200);
                    continue;
                }
                finally
                {
                    attemptsLeft--;
                }
            }
        }

        public string Get(string key, string defaultValue = null)
        {
            string value;
            if(!Table.TryGetValue(key, out value))
            {
                return defaultValue;
            }
            return value;
        }

        public void Set(string key, object value, bool saveLater = false)
        {
            // Set rewrites the whole file after each change; pass saveLater true to batch several
            // changes, then call Save once.
            Table[key] = Convert.ToString(value);
            if (!saveLater && !string.IsNullOrEmpty(Path))
            {
                Save();
            }
        }

        public override string ToString()
        {
            var serializedSettings = new StringBuilder();
            foreach (var pair in Table)
            {
                serializedSettings.AppendLine(pair.Key + Delimiter + pair.Value);
            }
            return serializedSettings.ToString();
        }
    }
}
