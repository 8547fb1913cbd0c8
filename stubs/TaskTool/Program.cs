/*
 * Stand-in for TaskTool.exe (not in the commit), the elevated helper that the start-up manager
 * (ToolsStartUp.RunStartupTool) starts with the file of changes it could not make itself. Each
 * ';'-separated record of the files named on the command line is applied:
 *   tasks.txt     "True/name" or "False/name": the logon triggers of scheduled task "name" are
 *                 enabled or disabled (that flag is what the start-up manager shows);
 *   regitems.txt  "key path\value name*command": the command is written to that registry value.
 * Exit code 0 when every record was applied, -1 otherwise (the caller then scans again).
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;

namespace TaskTool
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: TaskTool.exe <tasks.txt|regitems.txt>...");
                return -1;
            }

            bool allApplied = true;
            foreach (string file in args)
            {
                try
                {
                    foreach (string record in File.ReadAllText(file).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                        allApplied &= Apply(record.Trim());
                }
                catch (Exception exception)
                {
                    Console.Error.WriteLine(exception.Message);
                    allApplied = false;
                }
            }
            return allApplied ? 0 : -1;
        }

        private static bool Apply(string record)
        {
            try
            {
                int slash = record.IndexOf('/');
                bool enable;
                if (slash > 0 && bool.TryParse(record.Substring(0, slash), out enable))
                    return SetTask(record.Substring(slash + 1), enable);
                return SetRegistryValue(record);
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine("{0}: {1}", record, exception.Message);
                return false;
            }
        }

        /// <summary>Turns the task's logon triggers on or off and stores the task again, keeping its own flag.</summary>
        private static bool SetTask(string name, bool enable)
        {
            using (var service = new TaskService())
            {
                Task task = service.GetTask(name);
                if (task == null)
                    return false;
                bool taskEnabled = task.Enabled;
                foreach (Trigger trigger in task.Definition.Triggers.OfType<LogonTrigger>())
                    trigger.Enabled = enable;
                service.RootFolder.RegisterTaskDefinition(task.Name, task.Definition).Enabled = taskEnabled;
                return true;
            }
        }

        /// <summary>
        /// "HKEY_...\key\value*command". The caller joins key and value name with Path.Combine, so
        /// under Mono the value name follows a '/' after the last key part.
        /// </summary>
        private static bool SetRegistryValue(string record)
        {
            int star = record.IndexOf('*');
            if (star < 0)
                return false;
            string path = record.Substring(0, star);
            string command = record.Substring(star + 1);
            int lastKeyPart = path.LastIndexOf('\\') + 1;
            int split = path.IndexOf('/', lastKeyPart);
            if (split < 0)
                split = lastKeyPart - 1;
            if (split <= 0)
                return false;
            Registry.SetValue(path.Substring(0, split), path.Substring(split + 1), command);
            return true;
        }
    }
}
