/*
 * One item of the start-up manager: a Run value of the registry, a file of a start-up folder or a
 * logon task. CompleteCommand takes the item's command line (for a folder item, the file itself)
 * and works out the program it starts, its name and icon, and whether the item is switched off: a
 * Run command disabled by the manager starts with ':', and a start-up file renamed to .disabled is
 * off as well.
 */
using System;
using System.Drawing;
using System.IO;

namespace AV
{
    public enum EntreeLocation
    {
        Registry,
        Folder,
        TaskScheduler
    }

    public class StartupEntree
    {
        /// <summary>
        /// The kind is the caller's label for where the item was found; what CompleteCommand
        /// works out is the same for every kind.
        /// </summary>
        public StartupEntree(EntreeLocation kind)
        {
            Enabled = true;
        }

        public bool Enabled { get; set; }
        /// <summary>The program (or start-up file) the item starts; registry items later get their value's path here.</summary>
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        /// <summary>One of the start-up manager's location texts.</summary>
        public string Location { get; set; }
        /// <summary>The command line as stored, ':' included.</summary>
        public string Command { get; set; }
        /// <summary>Null when the program can't be found.</summary>
        public Image FileIcon { get; set; }

        public void CompleteCommand(string cmdline)
        {
            Command = cmdline;
            FilePath = ProgramPath(RemoveLeadingColon(cmdline));
            FileName = Path.GetFileName(FilePath);
            Description = Path.GetFileNameWithoutExtension(FilePath);
            Enabled = !cmdline.StartsWith(":") && !FilePath.EndsWith(".disabled", StringComparison.OrdinalIgnoreCase);
            FileIcon = GetIconForShortcut(FilePath);
        }

        /// <summary>
        /// The icon shown for a file (a shortcut shows its own), or null when the file is missing.
        /// </summary>
        public Image GetIconForShortcut(string path)
        {
            try
            {
                return File.Exists(path) ? Icon.ExtractAssociatedIcon(path).ToBitmap() : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string RemoveLeadingColon(string command)
        {
            return command != null && command.StartsWith(":") ? command.Substring(1) : command;
        }

        /// <summary>
        /// The program part of a command line: the quoted part, an existing file, the text up to
        /// ".exe", or else the first word. A bare program name is looked up along PATH.
        /// </summary>
        private static string ProgramPath(string command)
        {
            string s = Environment.ExpandEnvironmentVariables(command.Trim());
            int exe = s.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
            if (s.StartsWith("\""))
                s = s.IndexOf('"', 1) > 0 ? s.Substring(1, s.IndexOf('"', 1) - 1) : s.Trim('"');
            else if (!File.Exists(s))
                s = exe >= 0 ? s.Substring(0, exe + 4) : s.Split(' ')[0];

            if (Path.IsPathRooted(s) || s.Length == 0)
                return s;
            foreach (string dir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
            {
                if (dir.Length > 0 && File.Exists(Path.Combine(dir, s)))
                    return Path.Combine(dir, s);
            }
            return s;
        }
    }
}
