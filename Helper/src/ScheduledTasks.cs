/*
 * Registers, changes and removes the product's Windows Task Scheduler jobs: logon, first-run,
 * popup, weekly scan and definition-update tasks. Changes that need more rights go through a
 * request file: the caller waits for any earlier request file to clear, serializes a MasterTask to
 * Helper.MasterTaskFilePath, then runs the master task. ExecuteMasterTaskAction reads and deletes
 * that file and passes the request to ModifyTask. Scan tasks round-trip through the scheduler:
 * CreateNewScanTask stores ScheduleID in the description and the scan type and Guid in the action
 * arguments, and ConvertTaskToScanTask and TaskHasProperties parse them back. Most failures are
 * logged and swallowed, so callers get no error signal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32.TaskScheduler;
using AvSrvEngine;
using System.Threading;
using System.Security.Principal;
using System.Reflection;
using System.Diagnostics;



namespace Helper {
    /// <summary>
    /// All members are static and each opens its own TaskService, so no scheduler connection is
    /// held between calls.
    /// </summary>
    public class ScheduledTasks {
        /// <summary>
        /// Each task name is built by string.Format with Setup.LabelSetup.LabelNameNoSpace as the
        /// format argument, so every name carries the label that RemoveAllTasks later matches on.
        /// </summary>
        public static string PopupTaskName {
            get { return string.Format(k.az(-1487995245), Setup.LabelSetup.LabelNameNoSpace); }
        }

        public static string FirstRunTaskName {
            get { return string.Format(k.az(-1487995291), Setup.LabelSetup.LabelNameNoSpace); }
        }

        public static string LogonTaskName {
            get { return string.Format(k.az(-1487995266), Setup.LabelSetup.LabelNameNoSpace); }
        }

        public static string Popup3Name {
            get { return string.Format(k.az(-1487995314), Setup.LabelSetup.LabelNameNoSpace); }
        }

        public static string MasterTaskName {
            get { return string.Format(k.az(-1487995297), Setup.LabelSetup.LabelNameNoSpace); }
        }

        /// <summary>
        /// Scan tasks are found by this prefix, and GetTaskId takes the trailing digits of the full
        /// name as the task's id.
        /// </summary>
        public static string ScanTaskNamePrefix {
            get { return string.Format(k.az(-1487995348), Setup.LabelSetup.LabelNameNoSpace); }
        }

        public static string UpdateDefinitionsTaskName {
            get { return string.Format(k.az(-1487995330), Setup.LabelSetup.LabelNameNoSpace); }
        }

        /// <summary>
        /// GetTaskByType maps only the first three values; ScanTask reaches its default branch and
        /// throws.
        /// </summary>
        public enum TaskType
        {
            LogonTask,
            FirstRunTask,
            PopupTask,
            ScanTask
        }

        /// <summary>
        /// Gives an earlier request up to 10 seconds to be consumed before a new one would
        /// overwrite it; returns false if the file is still there.
        /// </summary>
        static bool MakeSureMasterTaskFileNotExist() {
            var now = DateTime.Now;
            // Polls every 200 ms, so at most about 50 checks before giving up.
            while(File.Exists(Helper.MasterTaskFilePath) && DateTime.Now.Subtract(now).TotalSeconds < 10) {
                Thread.Sleep(200);
            }

            return !File.Exists(Helper.MasterTaskFilePath);
        }

        /// <summary>
        /// Scans the running tasks, hidden ones included because of the true argument, and compares
        /// names without regard to case.
        /// </summary>
        static bool MasterTaskIsRunning() {
            using (TaskService ts = new TaskService()) {
                foreach (RunningTask runningTask in ts.GetRunningTasks(true)) {
                    if (runningTask != null && runningTask.Name.Equals(MasterTaskName, StringComparison.CurrentCultureIgnoreCase)) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The delete flag lets callers pass a setting straight through; when it is false, or the
        /// task is not registered, no request is written.
        /// </summary>
        public static void Delete(string taskName, bool delete) {
            if(!delete) return;
            var task = GetTaskByName(taskName);
            if(task == null) return;

            // Any earlier request still pending after the wait makes this call do nothing rather
            // than overwrite it.
            if(!MakeSureMasterTaskFileNotExist()) return;

            MasterTask master = new MasterTask();
            master.DeleteTask = true;
            master.TaskName = taskName;
            // The file must be fully written and closed before RunMasterTask, because the master
            // task reads it on start.
            SaveMasterTask(master);

            RunMasterTask();
        }

        /// <summary>
        /// Requests a new start time through the master task, which applies it with
        /// SetPopupTrigggerStartTime to the popup task, whatever taskName is given.
        /// </summary>
        public static void ChangeStartTime(string taskName, DateTime dtime) {
            var task = GetTaskByName(taskName);
            if(task == null) return;

            // Only the first trigger is compared, and only its hour and minute; a trigger at 17:00
            // and a request at 17:00:30 count as equal and send nothing.
            var dt = task.Definition.Triggers[0].StartBoundary;
            if(dt.Hour == dtime.Hour && dt.Minute == dtime.Minute) return;

            if (!MakeSureMasterTaskFileNotExist()) return;

            MasterTask master = new MasterTask();
            master.StartTime = dtime;
            master.TaskName = taskName;
            SaveMasterTask(master);

            RunMasterTask();
        }

        /// <summary>
        /// Skips the request when the task already has the wanted state, so no master task run is
        /// spent on a no-op.
        /// </summary>
        public static void EnableDisable(string taskName, bool enable) {
            var task = GetTaskByName(taskName);
            if(task == null) return;

            if(task.Enabled == enable) return;

            if(!MakeSureMasterTaskFileNotExist()) return;

            MasterTask master = new MasterTask();
            master.Enable = enable;
            master.TaskName = taskName;

            // Same serialization as SaveMasterTask, done inline: the file is overwritten, not
            // appended to.
            var xmlSerializer = new System.Xml.Serialization.XmlSerializer(master.GetType());
            using (StreamWriter wr = new StreamWriter(Helper.MasterTaskFilePath, false))
                xmlSerializer.Serialize(wr, master);

            RunMasterTask();
        }

        /// <summary>
        /// Overwrites Helper.MasterTaskFilePath with the XML form of the request;
        /// ExecuteMasterTaskAction reads the same type back.
        /// </summary>
        static void SaveMasterTask(MasterTask master) {
            var xmlSerializer = new System.Xml.Serialization.XmlSerializer(master.GetType());
            using (StreamWriter wr = new StreamWriter(Helper.MasterTaskFilePath, false))
                xmlSerializer.Serialize(wr, master);
        }

        /// <summary>
        /// A master task that was never registered makes this return silently, so the request file
        /// stays on disk until something consumes it.
        /// </summary>
        static void RunMasterTask() {
            using(TaskService ts = new TaskService()) {
                try {
                    Task task = ts.GetTask(MasterTaskName);
                    if(task == null) return;

                    // The task is started with no arguments; the request itself travels only
                    // through the file.
                    task.Run(new string[0]);
                }
                catch(Exception exc) {
                    Logger.AppendLine(exc.Message, exc.StackTrace, true);
                }
            }
        }

        /// <summary>
        /// Registers the logon task to run the helper executable; nothing is registered when that
        /// file is missing.
        /// </summary>
        public static void CreateOnLogonTask(bool asAdmin, int delayMinutes, string args) {

            var path = GetAssemblyFilePath();
            if(path == null) return;

            using(TaskService ts = new TaskService()) {
                TaskDefinition td = ts.NewTask();
                // The highest run level is set only on Vista and later; on older systems asAdmin
                // has no effect.
                if(asAdmin) {
                    if(Helper.VistaAndAbove)
                        td.Principal.RunLevel = TaskRunLevel.Highest;
                }
                LogonTrigger trigger = new LogonTrigger();
                // The delay is applied only on Vista and later, so older systems start the task
                // right at logon.
                if (Helper.VistaAndAbove) {
                    if (delayMinutes > 0) {
                        trigger.Delay = TimeSpan.FromMinutes(delayMinutes);
                    }
                    else {
                        // A delay of zero or less is replaced by a random 2 to 5 minutes, since
                        // Random.Next excludes its upper bound of 6.
                        var rand = new Random();
                        trigger.Delay = TimeSpan.FromMinutes(rand.Next(2, 6));
                    }
                }

                td.Triggers.Add(trigger);
                // An empty or null args string gives an action with no arguments.
                td.Actions.Add(string.IsNullOrEmpty(args) ? new ExecAction(path, null) : new ExecAction(path, args));
                try {
                    // Registering under an existing name replaces that task's definition.
                    ts.RootFolder.RegisterTaskDefinition(LogonTaskName, td);
                }
                catch(Exception exc) {
                    Logger.AppendLine(k.az(-1487995378), exc.Message, true);
                }
            }
        }

        /// <summary>
        /// Returns the helper executable path next to this assembly, or null when the file does not
        /// exist, so callers can skip registration.
        /// </summary>
        static string GetAssemblyFilePath() {
            var assemblyDirPath = GetAssemblyDirPath();
            if(assemblyDirPath == null) return null;
            // The file name is formatted from k.az with the label as argument, the same name
            // GetHlpDirectory builds.
            string filePath = Path.Combine(assemblyDirPath, string.Format(k.az(-1487995420), Setup.LabelSetup.LabelNameNoSpace));
            return File.Exists(filePath) ? filePath : null;
        }

        /// <summary>
        /// Uses the executing assembly's location, which can differ from the process executable
        /// used by GetHelperInstallerExecPath.
        /// </summary>
        static string GetAssemblyDirPath() {
            var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if(string.IsNullOrEmpty(path)) return null;
            return path;
        }

        /// <summary>
        /// Registers a one-shot task that may fire within a ten-minute window starting delayMinutes
        /// from now.
        /// </summary>
        public static void CreateFirstRunTask(bool asAdmin, int delayMinutes, string args) {
            var path = GetAssemblyFilePath();
            if(path == null) return;

            using(TaskService ts = new TaskService()) {
                TaskDefinition td = null;
                try {
                    td = ts.NewTask();
                    if(asAdmin) {
                        if(Helper.VistaAndAbove)
                            td.Principal.RunLevel = TaskRunLevel.Highest;
                    }

                    // With delayMinutes 5, the window opens at now plus 5 minutes and closes at
                    // now plus 15 minutes.
                    var trigger = new TimeTrigger {
                        StartBoundary = DateTime.Now.Add(TimeSpan.FromMinutes(delayMinutes)),
                        EndBoundary = DateTime.Now.Add(TimeSpan.FromMinutes(delayMinutes + 10))
                    };

                    td.Triggers.Add(trigger);
                    // Lets the task start on battery power so the first run is not lost on
                    // laptops.
                    td.Settings.DisallowStartIfOnBatteries = false;
                    // Once past its end boundary, the expired task is deleted 15 minutes later, so
                    // the first-run task does not linger.
                    td.Settings.DeleteExpiredTaskAfter = TimeSpan.FromMinutes(15);
                    td.Actions.Add(string.IsNullOrEmpty(args) ? new ExecAction(path, null) : new ExecAction(path, args));
                    ts.RootFolder.RegisterTaskDefinition(FirstRunTaskName, td);
                }
                catch(Exception exc) {
                    Logger.AppendLine(k.az(-1487995402), exc.Message, true);
                }
            }
        }

        /// <summary>
        /// Registers a daily popup task whose action is a file in the assembly directory; startTime
        /// supplies only the hour and minute.
        /// </summary>
        public static void CreatePopupTask(DateTime startTime, string args) {
            var assemblyDirPath = GetAssemblyDirPath();
            if(assemblyDirPath == null) return;

            // The executable name comes from k.az and its existence is not checked before
            // registration.
            string popupFilePath = Path.Combine(assemblyDirPath, k.az(-1487995440));

            DateTime dt;
            // A time of 14:45 from any year after 1901 gives today at 14:45; DateTime.MinValue
            // (year 1) or an exact midnight falls back to today at 17:00.
            if(startTime.Year > 1901 && (startTime.Hour > 0 || startTime.Minute > 0 || startTime.Second > 0))
                dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, startTime.Hour, startTime.Minute, 0);
            else dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 17, 0, 0);

            using(TaskService s = new TaskService()) {
                TaskDefinition td = s.NewTask();
                // Needs the highest run level on Vista and later, which is why ModifyTask calls
                // this on the master task's side.
                if(Helper.VistaAndAbove) {
                    td.Principal.RunLevel = TaskRunLevel.Highest;
                }
                td.RegistrationInfo.Description = PopupTaskName;
                td.Principal.LogonType = TaskLogonType.InteractiveToken;

                // The trigger starts today, so if that time has already passed, the first run is
                // tomorrow.
                td.Triggers.Add(new DailyTrigger { StartBoundary = dt });

                td.Actions.Add(!string.IsNullOrEmpty(args) ? new ExecAction(popupFilePath, args) : new ExecAction(popupFilePath));

                try {
                    s.RootFolder.RegisterTaskDefinition(PopupTaskName, td);
                }
                catch(Exception exc) {
                    Logger.AppendLine(k.az(-1487995482), exc.Message, true);
                }
            }
        }

        /// <summary>
        /// Registers a daily popup that repeats every four hours from the next of 8:00, 12:00,
        /// 16:00 or 20:00.
        /// </summary>
        public static void CreatePopup3Task() {
            var assemblyDirPath = GetAssemblyDirPath();
            if(assemblyDirPath == null) return;

            string popupFilePath = Path.Combine(assemblyDirPath, k.az(-1487995460));

            using(TaskService ts = new TaskService()) {
                try {
                    TaskDefinition td = ts.NewTask();

                    td.RegistrationInfo.Description = Popup3Name;
                    td.Principal.LogonType = TaskLogonType.InteractiveToken;

                    // At 13:30 the hour is under 16, so the first start is today at 16:00; at
                    // 21:00 no slot is left today and the start is 8:00 tomorrow.
                    DateTime now = DateTime.Now;
                    DateTime tomorrow = now.AddDays(1);

                    //start at 8:00,12:00,16:00,20:00
                    DailyTrigger dailyTrigger = new DailyTrigger();
                    dailyTrigger.DaysInterval = 1;
                    if(now.Hour < 8)
                        dailyTrigger.StartBoundary = new DateTime(now.Year, now.Month, now.Day, 8, 0, 0);
                    else if(now.Hour < 12)
                        dailyTrigger.StartBoundary = new DateTime(now.Year, now.Month, now.Day, 12, 0, 0);
                    else if(now.Hour < 16)
                        dailyTrigger.StartBoundary = new DateTime(now.Year, now.Month, now.Day, 16, 0, 0);
                    else if(now.Hour < 20)
                        dailyTrigger.StartBoundary = new DateTime(now.Year, now.Month, now.Day, 20, 0, 0);
                    else
                        dailyTrigger.StartBoundary = new DateTime(tomorrow.Year, tomorrow.Month, tomorrow.Day, 8, 0, 0);

                    // Repetition every 4 hours from an 8:00 start gives 8:00, 12:00, 16:00 and
                    // 20:00.
                    dailyTrigger.Repetition.Interval = TimeSpan.FromHours(4);
                    // On systems with major version 5 or lower, the repetition lasts 5 hours, so
                    // from 8:00 only the 8:00 and 12:00 runs fall inside it.
                    if(Helper.OsVersion.Major <= 5)
                        dailyTrigger.Repetition.Duration = TimeSpan.FromHours(5);

                    td.Triggers.Add(dailyTrigger);

                    // The fixed argument string comes from k.az, with no working directory.
                    td.Actions.Add(new ExecAction(popupFilePath, k.az(-1487995508), null));

                    ts.RootFolder.RegisterTaskDefinition(Popup3Name, td);
                }
                catch(Exception ex) {
                    Logger.AppendLine(string.Format(k.az(-1487995547)), ex.Message, true);
                }
            }
        }

        /// <summary>
        /// Resolves a TaskType to its name and looks it up; returns null when the task is not
        /// registered.
        /// </summary>
        static Task GetTaskByType(TaskType type) {
            string taskName;
            switch(type) {
                case TaskType.LogonTask:
                    taskName = LogonTaskName;
                    break;
                case TaskType.FirstRunTask:
                    taskName = FirstRunTaskName;
                    break;
                case TaskType.PopupTask:
                    taskName = PopupTaskName;
                    break;
                // TaskType.ScanTask lands here, because scan tasks have per-schedule names and no
                // single fixed name.
                default:
                    throw new ArgumentOutOfRangeException(k.az(-1487995521));
            }

            return GetTaskByName(taskName);
        }

        /// <summary>
        /// Any exception from the lookup is turned into null, so callers cannot tell a lookup
        /// failure from a missing task.
        /// </summary>
        static Task GetTaskByName(string taskName) {
            Task ret;
            using(TaskService ts = new TaskService()) {
                try {
                    ret = ts.GetTask(taskName);
                }
                catch {
                    ret = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Moves the popup task's first trigger to today at the given hour and minute; runs with
        /// enough rights only when called from the master task.
        /// </summary>
        static void SetPopupTrigggerStartTime(DateTime time) {
            Task task = GetTaskByType(TaskType.PopupTask);
            if(task == null) return;
            Util.Util.Try(() => {
                var dt = time;
                // An exact midnight time is taken as "no time given" and leaves the trigger
                // unchanged.
                if(dt.Hour != 0 || dt.Minute != 0 || dt.Second != 0) {
                    var startTime = new DateTime(
                        DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                        dt.Hour, dt.Minute, 0
                    );
                    // Only the first trigger is changed; the popup task created by CreatePopupTask
                    // has a single daily trigger.
                    var trigger = task.Definition.Triggers[0];
                    trigger.StartBoundary = startTime;

                    using(var ts = new TaskService()) {
                        // The edited definition is registered again under the popup name,
                        // replacing the existing task.
                        var newTask = ts.RootFolder.RegisterTaskDefinition(PopupTaskName, task.Definition);
                        // Carries over a disabled state from before the re-registration, so a
                        // start-time change does not re-enable the popup.
                        if(!task.Enabled) newTask.Enabled = false;
                    }
                }
            }, exc => Logger.AppendLine(string.Format(k.az(-1487995570)), exc.Message, true));
        }

        /// <summary>
        /// Writes the Enabled property only when it differs from the wanted state, which avoids
        /// needless updates to the scheduler.
        /// </summary>
        static void EnableDisableTask(Task task, bool enable) {
            if(enable) {
                if(!task.Enabled) task.Enabled = true;
            }
            else if(task.Enabled) {
                task.Enabled = false;
            }
        }

        /// <summary>
        /// Applies one request read from the request file; runs in the master task's process with
        /// its rights.
        /// </summary>
        public static void ModifyTask(MasterTask master) {
            Task task = null;
            using(TaskService ts = new TaskService()) {
                try {
                    task = ts.GetTask(master.TaskName);
                }
                catch {
                }

                // Create requests proceed only when the task is absent, and all other requests
                // only when it exists; otherwise the request is dropped.
                if(master.CreateLogonTask != null || master.CreatePopupTask != null) {
                    if(task != null) return;
                }
                else if(task == null) return;

                // A delete request wins over every other field; DeleteTask set to false means the
                // request does nothing.
                if(master.DeleteTask != null) {
                    if(!master.DeleteTask.Value) return;
                    DeleteTask(ts, master.TaskName);
                    return;
                }

                // Only one change is applied per request, in this order: enable state, start time,
                // popup creation, logon creation.
                if(master.Enable != null) {
                    EnableDisableTask(task, master.Enable.Value);
                }
                else if(master.StartTime != null) {
                    SetPopupTrigggerStartTime(master.StartTime.Value);
                }
                else if(master.CreatePopupTask != null) {
                    // DateTime.MinValue makes CreatePopupTask fall back to its 17:00 default.
                    CreatePopupTask(DateTime.MinValue, null);
                }
                else if(master.CreateLogonTask != null) {
                    // The logon delay comes from a text file holding whole minutes; a missing or
                    // unreadable file, or non-numeric text, leaves 0, which gives
                    // CreateOnLogonTask's random delay.
                    int delayMinutes = 0;
                    try {
                        if(File.Exists(Helper.LogonTaskDelayFilePath)) {
                            var reader = new StreamReader(Helper.LogonTaskDelayFilePath);
                            using(reader) {
                                var text = reader.ReadToEnd();
                                int.TryParse(text, out delayMinutes);
                            }
                        }
                    }
                    catch(Exception exc) {
                        Logger.AppendLine(string.Format(k.az(-1487995612)), exc.Message, true);
                    }
                    // asAdmin is false here, so the logon task gets no raised run level even
                    // though it is created from the master task.
                    CreateOnLogonTask(false, delayMinutes, k.az(-1487995642));
                }
            }
        }

        /// <summary>
        /// Deletes by name from the root folder and logs any failure, including a missing task,
        /// instead of throwing.
        /// </summary>
        public static void DeleteTask(TaskService ts, string taskDesc) {
            try {
                ts.RootFolder.DeleteTask(taskDesc, false);
            }
            catch(Exception exc) {
                Logger.AppendLine(string.Format(k.az(-1487995680)), exc.Message, true);
            }
        }

        /// <summary>
        /// Registers the master task: a highest-run-level task that runs an executable from the
        /// assembly directory with fixed arguments from k.az.
        /// </summary>
        public static void MasterTask() {
            var assemblyDirPath = GetAssemblyDirPath();
            if(assemblyDirPath == null) return;
            var path = Path.Combine(assemblyDirPath, k.az(-1487995660));

            using(TaskService ts = new TaskService()) {
                TaskDefinition td = ts.NewTask();
                if(Helper.VistaAndAbove) {
                    td.Principal.RunLevel = TaskRunLevel.Highest;
                    // Parallel instances let a new request start the task while an earlier run is
                    // still going.
                    td.Settings.MultipleInstances = TaskInstancesPolicy.Parallel;
                }
                td.RegistrationInfo.Description = MasterTaskName;
                td.Principal.LogonType = TaskLogonType.InteractiveToken;

                td.Settings.StopIfGoingOnBatteries = false;
                td.Settings.DisallowStartIfOnBatteries = false;
                // Each run is stopped after 30 seconds, so one request that hangs cannot block the
                // task for long.
                td.Settings.ExecutionTimeLimit = TimeSpan.FromSeconds(30);
                td.Actions.Add(new ExecAction(path, k.az(-1487995701), null));
                try {
                    ts.RootFolder.RegisterTaskDefinition(MasterTaskName, td);
                }
                catch(Exception exc) {
                    Logger.AppendLine(k.az(-1487995688), exc.Message, true);
                }
            }
        }

        /// <summary>
        /// Deletes every task in any folder whose name starts or ends with the label, or whose
        /// description contains it, such as tasks that store the label in their description.
        /// </summary>
        public static void RemoveAllTasks() {
            using(TaskService ts = new TaskService()) {
                try {
                    foreach(Task task in ts.AllTasks) {
                        // A task is skipped only when all three tests fail; a null description
                        // counts as not matching.
                        if(
                            !task.Name.StartsWith(Setup.LabelSetup.LabelNameNoSpace) &&
                            !task.Name.EndsWith(Setup.LabelSetup.LabelNameNoSpace) &&
                            (task.Definition.RegistrationInfo.Description == null || !task.Definition.RegistrationInfo.Description.Contains(Setup.LabelSetup.LabelNameNoSpace))
                            ) continue;

                        DeleteTask(ts, task.Name);
                    }
                }
                catch(Exception exc) {
                    Logger.AppendLine(k.az(-1487995721), exc.Message, true);
                }
            }
        }

        /// <summary>
        /// Runs on the master task's side: reads one request, deletes the file, then applies the
        /// request.
        /// </summary>
        public static void ExecuteMasterTaskAction() {
            if(File.Exists(Helper.MasterTaskFilePath) == false) return;

            var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(MasterTask));

            MasterTask master = null;
            using(FileStream reader = new FileStream(Helper.MasterTaskFilePath, FileMode.Open)) {
                try {
                    // The reader rejects DTDs and resolves no external resources while
                    // deserializing the request.
                    var readerSettings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null };
                    using(var xmlReader = System.Xml.XmlReader.Create(reader, readerSettings))
                        master = (MasterTask)xmlSerializer.Deserialize(xmlReader);
                }
                catch(Exception exc) {
                    Logger.AppendLine(string.Format(k.az(-1487995764)), exc.Message, true);
                    master = null;
                }
            }

            // Deleting here also releases callers waiting in MakeSureMasterTaskFileNotExist, and a
            // malformed file is not retried forever.
            Helper.DeleteFile(Helper.MasterTaskFilePath);//always make sure we delete this file even if serialization is not succesful

            // A request that failed to deserialize is dropped after being logged.
            if(master == null) return;
            if(!IsProductTaskName(master.TaskName)) return;

            try {
                ModifyTask(master);
            }
            catch(Exception exc) {
                Logger.AppendLine(string.Format(k.az(-1487995796)), exc.Message, true);
            }
        }

        static bool IsProductTaskName(string taskName) {
            if(string.IsNullOrEmpty(taskName)) return false;
            foreach(var name in new[] { PopupTaskName, FirstRunTaskName, LogonTaskName, Popup3Name, MasterTaskName, UpdateDefinitionsTaskName }) {
                if(string.Equals(taskName, name, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return taskName.IndexOfAny(new[] { '\\', '/' }) < 0 && taskName.StartsWith(ScanTaskNamePrefix, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Requests the popup task through the master task and waits briefly for it to appear;
        /// returns at once if it already exists.
        /// </summary>
        public static void CreatePopupTaskAsAdmin() {
            Task popupTask = GetTaskByType(TaskType.PopupTask);
            if(popupTask != null) return;

            if(!MakeSureMasterTaskFileNotExist()) return;

            MasterTask master = new MasterTask();
            master.TaskName = PopupTaskName;
            master.CreatePopupTask = true;

            var xmlSerializer = new System.Xml.Serialization.XmlSerializer(master.GetType());
            using(StreamWriter wr = new StreamWriter(Helper.MasterTaskFilePath, false))
                xmlSerializer.Serialize(wr, master);

            RunMasterTask();

            // Polls without sleeping for up to 5 seconds until the task is registered, then waits
            // one more second.
            var now = DateTime.Now;
            while(DateTime.Now.Subtract(now).TotalSeconds < 5) {
                if(GetTaskByType(TaskType.PopupTask) != null) break;
            }

            Thread.Sleep(1000);
        }

        /// <summary>
        /// Same flow as CreatePopupTaskAsAdmin, for the logon task; the delay is read from the
        /// delay file by ModifyTask.
        /// </summary>
        public static void CreateLogonTaskAsAdmin() {
            Task task = GetTaskByType(TaskType.LogonTask);
            if(task != null) return;

            if(!MakeSureMasterTaskFileNotExist()) return;

            MasterTask master = new MasterTask();
            master.TaskName = LogonTaskName;
            master.CreateLogonTask = true;

            var xmlSerializer = new System.Xml.Serialization.XmlSerializer(master.GetType());
            using(StreamWriter wr = new StreamWriter(Helper.MasterTaskFilePath, false))
                xmlSerializer.Serialize(wr, master);

            RunMasterTask();

            var now = DateTime.Now;
            while(DateTime.Now.Subtract(now).TotalSeconds < 5) {
                if(GetTaskByType(TaskType.LogonTask) != null) break;
            }

            Thread.Sleep(1000);
        }

        /// <summary>
        /// Creates the scan task when absent, or rebuilds it when TaskHasProperties reports any
        /// difference; an up-to-date task is left alone.
        /// </summary>
        public static void SaveScanTask(ScanTask scanTask) {
            var task = GetTaskByName(scanTask.TaskName);

            if(task != null) {
                if(TaskHasProperties(task, scanTask)) {
                    //task is current
                }
                else {
                    SaveExistingScanTask(task, scanTask);
                }
            }
            else {
                CreateNewScanTask(scanTask);
            }
        }

        /// <summary>
        /// Replaces a scan task by deleting and recreating it, because its definition is not edited
        /// in place.
        /// </summary>
        static void SaveExistingScanTask(Task task, ScanTask scanTask) {
            using(TaskService ts = new TaskService()) {
                try {
                    // Deletion can fail with access denied when the task was registered with other
                    // rights.
                    ts.RootFolder.DeleteTask(scanTask.TaskName, false);
                }
                catch(UnauthorizedAccessException uexc) {
                    Logger.AppendLine(k.az(-1487995827) + uexc.Message, string.Empty, true);
                    // On access denied, the helper installer next to the executable is started
                    // with the shell verb from k.az, with the task name and Guid as arguments, and
                    // given up to 5 seconds.
                    try {
                        var start = new ProcessStartInfo(GetHelperInstallerExecPath());
                        start.Verb = k.az(-1487995850);
                        start.UseShellExecute = true;
                        start.Arguments = string.Format(k.az(-1487995902), scanTask.TaskName, scanTask.Guid);
                        var proc = Process.Start(start);
                        if(proc != null) {
                            proc.WaitForExit(5000);
                        }
                    }
                    catch(Exception exc) {
                        Logger.AppendLine(k.az(-1487997982) + exc.Message, string.Empty, false);
                    }
                }
                catch(Exception exc) {
                    Logger.AppendLine(k.az(-1487997964) + exc.Message, string.Empty, false);
                }
                // Creation runs even if the delete failed, in which case registering under the
                // same name replaces the task.
                CreateNewScanTask(scanTask);
            }
        }

        /// <summary>
        /// Registers a weekly scan task that runs the helper executable with the scan task's
        /// arguments.
        /// </summary>
        static void CreateNewScanTask(ScanTask scanTask) {
            string schedPath = GetHlpDirectory();
            if(schedPath == null) return;
            using(TaskService ts = new TaskService()) {
                try {
                    TaskDefinition td = ts.NewTask();
                    // The ScheduleID is stored as text in the description; TaskHasProperties and
                    // ConvertTaskToScanTask parse it back and reject tasks where it is not an
                    // integer.
                    td.RegistrationInfo.Description = scanTask.ScheduleID.ToString();
                    td.Principal.LogonType = TaskLogonType.InteractiveToken;
                    // The constructor's Sunday is only a placeholder; the days are replaced from
                    // the scan task two lines later, and the interval of 1 means every week.
                    WeeklyTrigger wt = new WeeklyTrigger(DaysOfTheWeek.Sunday, 1);
                    wt.StartBoundary = scanTask.StartDt;
                    // If no day is selected, the mask is 0.
                    wt.DaysOfWeek = GetDaysOfWeekForScanTask(scanTask);
                    td.Triggers.Add(wt);

                    td.Actions.Add(new ExecAction(schedPath, scanTask.Arguments));
                    Task task = ts.RootFolder.RegisterTaskDefinition(scanTask.TaskName, td);
                    // Enabled is set after registration, because only the registered task exposes
                    // it.
                    task.Enabled = scanTask.Enabled;
                }
                catch(Exception exc) {
                    Logger.AppendLine(string.Format(k.az(-1487998004)), exc.Message, true);
                }
            }
        }

        /// <summary>
        /// Returns the helper executable path without checking that the file exists, unlike
        /// GetAssemblyFilePath.
        /// </summary>
        static string GetHlpDirectory() {
            var path = GetAssemblyDirPath();
            if(path != null) {
                return Path.Combine(path, string.Format(k.az(-1487995420), Setup.LabelSetup.LabelNameNoSpace));
            }
            return null;
        }

        /// <summary>
        /// The path is based on the running executable's directory and is returned whether or not
        /// the file exists.
        /// </summary>
        static string GetHelperInstallerExecPath() {
            string execFile = System.Windows.Forms.Application.ExecutablePath;
            string dir = Path.GetDirectoryName(execFile);
            string helperInstExec = Path.Combine(dir, k.az(-1487998038));
            return helperInstExec;
        }

        /// <summary>
        /// Builds the scheduler day mask: Sunday 1, Monday 2, Tuesday 4 and so on up to Saturday
        /// 64.
        /// </summary>
        static DaysOfTheWeek GetDaysOfWeekForScanTask(ScanTask task) {
            DaysOfTheWeek tmpWeek = DaysOfTheWeek.AllDays;
            // AllDays masked with its complement gives 0, so the mask starts empty; Monday and Friday
            // together give 2 | 32 = 34.
            tmpWeek = tmpWeek & ~DaysOfTheWeek.AllDays;
            if(task.Monday)
                tmpWeek = tmpWeek | DaysOfTheWeek.Monday;
            if(task.Tuesday)
                tmpWeek = tmpWeek | DaysOfTheWeek.Tuesday;
            if(task.Wednesday)
                tmpWeek = tmpWeek | DaysOfTheWeek.Wednesday;
            if(task.Thursday)
                tmpWeek = tmpWeek | DaysOfTheWeek.Thursday;
            if(task.Friday)
                tmpWeek = tmpWeek | DaysOfTheWeek.Friday;
            if(task.Saturday)
                tmpWeek = tmpWeek | DaysOfTheWeek.Saturday;
            if(task.Sunday)
                tmpWeek = tmpWeek | DaysOfTheWeek.Sunday;
            return tmpWeek;
        }

        /// <summary>
        /// Returns true only when the registered task matches the scan task: enabled state, one
        /// exec action with the same path and arguments, a numeric description and one weekly
        /// trigger.
        /// </summary>
        static bool TaskHasProperties(Task task, ScanTask scanTask) {
            if(task.Enabled != scanTask.Enabled)
                return false;

            if(task.Definition.Actions.Count != 1 || (task.Definition.Actions[0].ActionType != TaskActionType.Execute)) {
                return false;
            }
            // A missing description means the task was not made by CreateNewScanTask, so it must
            // be rebuilt.
            if(string.IsNullOrEmpty(task.Definition.RegistrationInfo.Description)) {
                return false;
            }

            int schedId;
            // The parsed id is not compared with scanTask.ScheduleID; only its format is checked.
            var parseSuccess = int.TryParse(task.Definition.RegistrationInfo.Description, out schedId);
            if(!parseSuccess) return false;

            ExecAction action = task.Definition.Actions[0] as ExecAction;
            if(action == null) return false;
            if(action.Path != scanTask.RunPath) {
                return false;
            }
            if(action.Arguments != scanTask.Arguments) {
                return false;
            }

            if(task.Definition.Triggers.Count != 1 || task.Definition.Triggers[0].TriggerType != TaskTriggerType.Weekly) {
                return false;
            }
            WeeklyTrigger trigger = task.Definition.Triggers[0] as WeeklyTrigger;
            if(trigger == null) {
                return false;
            }
            // Only the time of day is compared, so a different start date with the same clock time
            // counts as current.
            if(trigger.StartBoundary.TimeOfDay != scanTask.StartDt.TimeOfDay) {
                return false;
            }
            if(trigger.WeeksInterval != 1) {
                return false;
            }

            // The trigger's days must be exactly the scan task's selected days, with the bit values
            // of GetDaysOfWeekForScanTask.
            return trigger.DaysOfWeek == GetDaysOfWeekForScanTask(scanTask);
        }

        /// <summary>
        /// Reads every root-folder task with the scan prefix into a list and tries to delete those
        /// that cannot be parsed back into a ScanTask.
        /// </summary>
        public static List<ScanTask> LoadScanTasksAndPerformCleanup() {
            List<ScanTask> scanTasks = new List<ScanTask>();
            using(TaskService ts = new TaskService()) {
                foreach(var task in ts.RootFolder.AllTasks) {
                    if(task.Name.StartsWith(ScanTaskNamePrefix)) {
                        ScanTask scanTask = ConvertTaskToScanTask(task);
                        // A task that fails conversion is deleted right away; on access denied the
                        // helper installer is asked to remove it, as in SaveExistingScanTask.
                        if(scanTask == null) {
                            try {
                                ts.RootFolder.DeleteTask(task.Name, false);
                            }
                            catch(UnauthorizedAccessException uexc) {
                                Logger.AppendLine(k.az(-1487995827) + uexc.Message, string.Empty, true);
                                try {
                                    var start = new ProcessStartInfo(GetHelperInstallerExecPath());
                                    start.Verb = k.az(-1487995850);
                                    start.UseShellExecute = true;
                                    // The second argument here is a fixed value from k.az, since a
                                    // task that failed to parse has no Guid to pass.
                                    start.Arguments = string.Format(k.az(-1487995902), task.Name, k.az(-1487998023));
                                    var proc = Process.Start(start);
                                    if(proc != null) {
                                        proc.WaitForExit(5000);
                                    }
                                }
                                catch(Exception exc) {
                                    Logger.AppendLine(k.az(-1487997982) + exc.Message, string.Empty, false);
                                }
                            }
                            catch(Exception exc) {
                                Logger.AppendLine(k.az(-1487997964) + exc.Message, string.Empty, false);
                            }
                        }
                        else {
                            scanTasks.Add(scanTask);
                        }
                    }
                }
            }
            return scanTasks;
        }

        /// <summary>
        /// Rebuilds a ScanTask from a scheduler task; returns null whenever any part does not match
        /// what CreateNewScanTask writes.
        /// </summary>
        static ScanTask ConvertTaskToScanTask(Task task) {
            ScanTask ret = new ScanTask(false);
            // The description must parse as an integer, which fills ScheduleID directly through
            // the out field.
            var needed = int.TryParse(task.Definition.RegistrationInfo.Description, out ret.ScheduleID);
            if(!needed) return null;
            ret.Enabled = task.Enabled;
            if(task.Definition.Actions.Count == 1) {
                if(task.Definition.Actions[0].ActionType == TaskActionType.Execute) {
                    ExecAction action = task.Definition.Actions[0] as ExecAction;
                    ret.Arguments = action.Arguments;

                    var type = ParseType(action.Arguments);
                    if(type == TypeOfScan.None) return null;

                    ret.ScanType = new ScanType(type, ParseGuid(action.Arguments));

                    ret.Guid = ParseGuid(action.Arguments);

                    var path = action.Path;
                    if(string.IsNullOrEmpty(path)) return null;

                    ret.RunPath = path;
                }
                else return null;
            }
            else return null;

            // Exactly one weekly trigger is needed; its start time and day bits (Sunday 1 through
            // Saturday 64) become the scan task's schedule.
            if(task.Definition.Triggers.Count == 1 && task.Definition.Triggers[0].TriggerType == TaskTriggerType.Weekly) {
                WeeklyTrigger trigger = task.Definition.Triggers[0] as WeeklyTrigger;
                ret.StartDt = trigger.StartBoundary;
                ret.Monday = (trigger.DaysOfWeek & DaysOfTheWeek.Monday) != 0;
                ret.Tuesday = (trigger.DaysOfWeek & DaysOfTheWeek.Tuesday) != 0;
                ret.Wednesday = (trigger.DaysOfWeek & DaysOfTheWeek.Wednesday) != 0;
                ret.Thursday = (trigger.DaysOfWeek & DaysOfTheWeek.Thursday) != 0;
                ret.Friday = (trigger.DaysOfWeek & DaysOfTheWeek.Friday) != 0;
                ret.Saturday = (trigger.DaysOfWeek & DaysOfTheWeek.Saturday) != 0;
                ret.Sunday = (trigger.DaysOfWeek & DaysOfTheWeek.Sunday) != 0;
            }
            else return null;
            return ret;
        }

        /// <summary>
        /// Expects exactly four space-separated argument tokens and reads the fourth as a Guid; any
        /// other shape, or an unparsable token, gives Guid.Empty.
        /// </summary>
        public static Guid ParseGuid(string arguments) {
            if(string.IsNullOrEmpty(arguments)) return Guid.Empty;
            var args = arguments.Split(new[] { ' ' }).ToArray();
            // Splitting on single spaces means a double space adds an empty token and changes the
            // count.
            if(args.Length != 4) return Guid.Empty;

            Guid guid;
            var success = Guid.TryParse(args[3], out guid);
            if(success) return guid;

            return Guid.Empty;
        }

        /// <summary>
        /// The scan type is the third space-separated token; empty arguments give TypeOfScan.None,
        /// which makes ConvertTaskToScanTask reject the task.
        /// </summary>
        public static TypeOfScan ParseType(string arguments) {
            if(string.IsNullOrEmpty(arguments)) return TypeOfScan.None;
            var args = arguments.Split(new[] { ' ' }).ToArray();
            if(args.Length < 3) return TypeOfScan.None;
            return ScanType.StringToTypeOfScan(args[2]);
        }

        /// <summary>
        /// Deletes the scan task and its folder list file; on access denied the helper installer is
        /// asked to delete it instead.
        /// </summary>
        public static void RemoveScanTask(ScanTask task) {
            using(TaskService ts = new TaskService()) {
                try {
                    ts.RootFolder.DeleteTask(task.TaskName, false);
                    try {
                        // The file name is formatted from ScanFolderListFileSchedulerPrefix and
                        // the scan's Guid; a failure here is ignored so the task deletion still
                        // counts.
                        File.Delete(string.Format(k.az(-1487995138), Helper.ScanFolderListFileSchedulerPrefix, task.Guid));
                    }
                    catch { }
                }
                catch(UnauthorizedAccessException uexc) {
                    Logger.AppendLine(k.az(-1487995827) + uexc.Message, string.Empty, true);
                    try {
                        var start = new ProcessStartInfo(GetHelperInstallerExecPath());
                        start.Verb = k.az(-1487995850);
                        start.UseShellExecute = true;
                        start.Arguments = string.Format(k.az(-1487995902), task.TaskName, task.Guid);
                        var proc = Process.Start(start);
                        if(proc != null) {
                            proc.WaitForExit(5000);
                        }
                    }
                    catch(Exception exc) {
                        Logger.AppendLine(k.az(-1487997982) + exc.Message, string.Empty, false);
                    }
                }
                catch(Exception exc) {
                    Logger.AppendLine(k.az(-1487997964) + exc.Message, string.Empty, false);
                }
            }
        }

        /// <summary>
        /// Deletes and recreates the scan task with scanTask.Enabled flipped, so the passed object
        /// is changed too.
        /// </summary>
        public static void EnableDisableScanTask(ScanTask scanTask) {
            try {
                var task = GetTaskByName(scanTask.TaskName);

                if(task == null) {
                    return;
                }

                // The flip is based on the value in scanTask, not on the registered task's state.
                scanTask.Enabled = !scanTask.Enabled;
                SaveExistingScanTask(task, scanTask);
            }
            catch(Exception) { }
        }

        /// <summary>
        /// Returns true when another scan task shares a selected weekday with scanTask at the same
        /// hour and minute as currentTime.
        /// </summary>
        public static bool TimeAlreadyExists(DateTime currentTime, ScanTask scanTask) {

            using(TaskService ts = new TaskService()) {
                var tasks = ts.RootFolder.AllTasks;
                foreach(var task in tasks) {
                    if(!task.Name.StartsWith(ScanTaskNamePrefix)) continue;
                    string currentTaskId = ScheduledTasks.GetTaskId(task.Name);

                    if(task.Definition.Triggers == null) continue;

                    if(task.Definition.Triggers.Count > 0) {
                        // A task is compared only if its id (the trailing digits of its name)
                        // differs from scanTask's, so a scan is not compared with itself.
                        if(ScheduledTasks.GetTaskId(scanTask.TaskName) != currentTaskId) {
                            WeeklyTrigger wk = task.Definition.Triggers[0] as WeeklyTrigger;
                            if(wk == null) continue;
                            DateTime startTime = wk.StartBoundary;
                            // Example: scanTask on Monday, another task with bit 2 set and a
                            // trigger at 09:30, and currentTime at 09:30 give true.
                            if(scanTask.Monday && ((wk.DaysOfWeek & DaysOfTheWeek.Monday) == DaysOfTheWeek.Monday) && currentTime.Hour == startTime.Hour && currentTime.Minute == startTime.Minute) return true;
                            if(scanTask.Tuesday && ((wk.DaysOfWeek & DaysOfTheWeek.Tuesday) == DaysOfTheWeek.Tuesday) && currentTime.Hour == startTime.Hour && currentTime.Minute == startTime.Minute) return true;
                            if(scanTask.Wednesday && ((wk.DaysOfWeek & DaysOfTheWeek.Wednesday) == DaysOfTheWeek.Wednesday) && currentTime.Hour == startTime.Hour && currentTime.Minute == startTime.Minute) return true;
                            if(scanTask.Thursday && ((wk.DaysOfWeek & DaysOfTheWeek.Thursday) == DaysOfTheWeek.Thursday) && currentTime.Hour == startTime.Hour && currentTime.Minute == startTime.Minute) return true;
                            if(scanTask.Friday && ((wk.DaysOfWeek & DaysOfTheWeek.Friday) == DaysOfTheWeek.Friday) && currentTime.Hour == startTime.Hour && currentTime.Minute == startTime.Minute) return true;
                            if(scanTask.Saturday && ((wk.DaysOfWeek & DaysOfTheWeek.Saturday) == DaysOfTheWeek.Saturday) && currentTime.Hour == startTime.Hour && currentTime.Minute == startTime.Minute) return true;
                            if(scanTask.Sunday && ((wk.DaysOfWeek & DaysOfTheWeek.Sunday) == DaysOfTheWeek.Sunday) && currentTime.Hour == startTime.Hour && currentTime.Minute == startTime.Minute) return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the trailing digits of the name as the id (its last character when it ends in no
        /// digit), or an empty string for a null or empty name.
        /// </summary>
        public static string GetTaskId(string taskName) {
            if(string.IsNullOrEmpty(taskName)) return string.Empty;
            int start = taskName.Length;
            while(start > 0 && char.IsDigit(taskName[start - 1])) start--;
            if(start == taskName.Length) start = taskName.Length - 1;
            // A name ending in "Scan3" gives "3".
            return taskName.Substring(start);
        }

        /// <summary>
        /// Finds the earliest next run time among enabled scan tasks.
        /// </summary>
        public static DateTime NextScanSchedule() {
            // DateTime.MaxValue stays as the result when no enabled scan task exists, so callers
            // can treat it as "none scheduled".
            DateTime nextRunTime = DateTime.MaxValue;
            using(TaskService ts = new TaskService()) {
                foreach(var task in ts.RootFolder.AllTasks) {
                    if(task.Name.StartsWith(ScanTaskNamePrefix) && task.Enabled && task.NextRunTime != DateTime.MinValue && task.NextRunTime < nextRunTime) {
                        nextRunTime = task.NextRunTime;
                    }
                }
            }

            return nextRunTime;
        }

        /// <summary>
        /// Returns one above the highest ScheduleID, so ids 1 and 3 give 4 and an empty list gives
        /// 1; gaps are not reused.
        /// </summary>
        public static int FindNextId(List<ScanTask> tasks) {
            int max = 0;
            foreach(ScanTask task in tasks) {
                if(task.ScheduleID > max) {
                    max = task.ScheduleID;
                }
            }
            return (max + 1);
        }

        /// <summary>
        /// Rebuilds the definition-update task from Global.Settings.DefinitionsUpdateInterval; -1
        /// removes the task and creates none.
        /// </summary>
        public static void CreateAutoUpdateSchedule() {

            var path = GetHlpDirectory();
            if(path == null) return;

            using(TaskService ts = new TaskService()) {
                try {
                    Task task = GetTaskByName(UpdateDefinitionsTaskName);
                    // An existing task is always deleted before a new one is registered, so the
                    // new interval takes effect.
                    if(task != null || Global.Settings.DefinitionsUpdateInterval == -1) {
                        DeleteTask(ts, UpdateDefinitionsTaskName);
                        if(Global.Settings.DefinitionsUpdateInterval == -1) return;
                    }
                    TaskDefinition td = ts.NewTask();
                    td.Principal.LogonType = TaskLogonType.InteractiveToken;
                    // A daily trigger starting now, repeated every interval hours, so the first
                    // run follows as soon as the task is registered.
                    Trigger trigger = new DailyTrigger(1);
                    trigger.StartBoundary = DateTime.Now;
                    double interval = GetIntervalInHours();
                    // Any other negative setting also stops here, after the existing task was left
                    // in place.
                    if(interval < 0) return;
                    trigger.Repetition.Interval = TimeSpan.FromHours(interval);
                    td.Triggers.Add(trigger);
                    td.Actions.Add(new ExecAction(path, k.az(-1487998070), null));
                    var newTask = ts.RootFolder.RegisterTaskDefinition(UpdateDefinitionsTaskName, td);
                    newTask.Enabled = true;
                }
                catch(Exception exc) {
                    Logger.AppendLine(string.Format(k.az(-1487998112)), exc.Message, true);
                }
            }
        }

        /// <summary>
        /// Values up to 100 are hours; values above 100 are minutes offset by 100, so 130 gives 30
        /// / 60 = 0.5 hours and 90 gives 90 hours.
        /// </summary>
        static double GetIntervalInHours() {
            int interval = Global.Settings.DefinitionsUpdateInterval;
            if(interval < 0) {
                return interval;
            }
            else if(interval > 100) {
                // A setting of 100 is still read as 100 hours; only 101 and above use the minute
                // form.
                return (((double)(interval - 100)) / 60.0);
            }
            else return interval;
        }
    }
}
