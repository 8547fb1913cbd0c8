/*
 * Writes timestamped log entries to a log file under Helper.AppData and reads back either the
 * whole log or the tail of a separate text file. OpenLog is the maintenance step: it deletes
 * matching files older than 30 days, then either appends a marker to the log or, above 1 MB,
 * copies it to a numbered archive and empties it. Every write swallows its exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;

namespace Helper
{
    public static class Logger
    {
        static string err = k.az(-1488001218);

        static string LogFile()
        {
            return Path.Combine(Helper.AppData, k.az(-1488001266));
        }
        static string TextFile()
        {
            return Path.Combine(Helper.AppData, k.az(-1488001251));
        }
        public static string LogText
        {
            get
            {
                // Returns the full log contents, or an empty string when the log does not exist.
                if (File.Exists(LogFile())) { using (TextReader r = new StreamReader(LogFile())) { return r.ReadToEnd(); } };
                return string.Empty;
            }
        }
        public static string GetLastLogLines(int numOfLines)
        {
            List<string> lines = new List<string>() { string.Empty };
            if (File.Exists(TextFile()))
            { lines = File.ReadLines(TextFile()).Reverse().Take(numOfLines).ToList(); lines.Reverse(); };
            StringBuilder result = new StringBuilder();
            foreach (string line in lines) { result.AppendLine(line); };
            return result.ToString();
        }
        public static void AppendLine(string line, string method = "", bool isException = false)
        {
            // The five arguments fill the format's placeholders; the exception marker is empty
            // unless isException is true.
            try {
                { using (StreamWriter w = new StreamWriter(LogFile(), true)) { w.WriteLine(k.az(-1488001292), new object[5]{ DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), method, line, isException ? err + k.az(-1488001326) : string.Empty }); } };
            } catch { };
        }
        public static void OpenLog()
        {
            try { string[] files = Directory.GetFiles(Helper.AppData, k.az(-1488001376)); for (int i = 0; i < files.Length; i++) { string file = files[i]; if ((DateTime.Now - File.GetLastWriteTime(file)).TotalDays > 30) { File.Delete(file); } } } catch { };
            try
            {
                FileInfo logfile = new FileInfo(LogFile());
                if (!logfile.Exists) return;
                // A log of at most 1048576 bytes is kept and only gets a marker appended.
                if (logfile.Length <= 1048576) { File.AppendAllText(LogFile(), k.az(-1488001364)); return; }
                string fname = Path.GetFileNameWithoutExtension(LogFile());
                string ext = Path.GetExtension(LogFile());
                int version = 0;
                foreach (string f in Directory.GetFiles(Path.GetDirectoryName(LogFile()), fname + k.az(-1488001348)))
                {
                    // Walks back from the last dot over digits, so "name12.ext" yields "12"; a
                    // name without digits leaves an empty string, which parses as 0.
                    int num_start = f.LastIndexOf('.') - 1;
                    while (char.IsNumber(f[num_start])) { num_start--; }
                    string ver = f.Substring(num_start + 1);
                    ver = ver.Remove(ver.IndexOf('.'));
                    int curr_ver = 0;
                    int.TryParse(ver, out curr_ver);
                    if (version < curr_ver) version = curr_ver;
                };
                // The archive number is the highest found plus one; the copy happens before the
                // log is emptied.
                version++;
                { { string targetFile = Path.GetDirectoryName(LogFile()) + k.az(-1488000303) + fname + version + ext; File.Copy(LogFile(), targetFile, true); File.WriteAllText(LogFile(), string.Empty); } };
            }
            catch { };
        }
    }
}
