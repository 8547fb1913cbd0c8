/*
 * Carries commands from a second start of the program into the running one. CreateCommand leaves
 * the command as a file in the commands folder under AppData; the running instance watches that
 * folder, reads each new file, deletes it and hands the text to its handler.
 */
using System;
using System.IO;
using System.Threading;
using Helper;

namespace AV
{
    public class CommandWatcher : IDisposable
    {
        private static string Folder
        {
            get { return Path.Combine(Helper.Helper.AppData, "commands"); }
        }

        private readonly FileSystemWatcher _watcher;
        private readonly Action<string> _onCommand;

        public static void CreateCommand(string command)
        {
            Directory.CreateDirectory(Folder);
            string temp = Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".tmp");
            File.WriteAllText(temp, command);
            File.Move(temp, Path.ChangeExtension(temp, ".cmd"));
        }

        /// <summary>
        /// onCommand runs on the watcher's thread, once per command.
        /// </summary>
        public CommandWatcher(Action<string> onCommand)
        {
            _onCommand = onCommand;
            Directory.CreateDirectory(Folder);
            _watcher = new FileSystemWatcher(Folder, "*.cmd");
            _watcher.Created += OnFile;
            _watcher.Renamed += OnFile;
            _watcher.EnableRaisingEvents = true;
        }

        private void OnFile(object sender, FileSystemEventArgs e)
        {
            string command = null;
            for (int i = 0; i < 20 && command == null; i++)
            {
                try
                {
                    command = File.ReadAllText(e.FullPath);
                    File.Delete(e.FullPath);
                }
                catch (FileNotFoundException)
                {
                    return;
                }
                catch (IOException)
                {
                    Thread.Sleep(50);
                }
            }
            if (command != null)
            {
                Logger.AppendLine("COMMAND: " + command, "CommandWatcher", false);
                _onCommand(command);
            }
        }

        public void Dispose()
        {
            _watcher.Dispose();
        }
    }
}
