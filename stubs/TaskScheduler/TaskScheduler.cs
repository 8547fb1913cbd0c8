/*
 * Stand-in for the Windows Task Scheduler library (namespace Microsoft.Win32.TaskScheduler), whose
 * NuGet package needs the Windows scheduler and ends the process under Mono. Registered tasks (their
 * definition and enabled flag) are kept in one file that every process sees: the path in the
 * environment variable TASKSCHEDULER_STORE, else TaskScheduler/tasks.dat under the common application
 * data folder. NextRunTime is worked out from the triggers. Tasks are only stored, never started:
 * Run does nothing and no task is ever running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

namespace Microsoft.Win32.TaskScheduler
{
    public enum TaskRunLevel { LUA, Highest }
    public enum TaskLogonType { None, InteractiveToken }
    public enum TaskInstancesPolicy { Parallel, Queue, IgnoreNew }
    public enum TaskTriggerType { Time = 1, Daily = 2, Weekly = 3, Logon = 9 }
    public enum TaskActionType { Execute = 0 }

    [Flags]
    public enum DaysOfTheWeek : short { Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64, AllDays = 127 }

    [Serializable]
    public class TaskPrincipal
    {
        public TaskRunLevel RunLevel { get; set; }
        public TaskLogonType LogonType { get; set; }
    }

    [Serializable]
    public class TaskRegistrationInfo
    {
        public string Description { get; set; }
    }

    [Serializable]
    public class TaskSettings
    {
        public bool DisallowStartIfOnBatteries { get; set; } = true;
        public bool StopIfGoingOnBatteries { get; set; } = true;
        public TimeSpan DeleteExpiredTaskAfter { get; set; }
        public TimeSpan ExecutionTimeLimit { get; set; } = TimeSpan.FromHours(72);
        public TaskInstancesPolicy MultipleInstances { get; set; } = TaskInstancesPolicy.IgnoreNew;
    }

    [Serializable]
    public class RepetitionPattern
    {
        public TimeSpan Interval { get; set; }
        /// <summary>Zero repeats until the next day's start.</summary>
        public TimeSpan Duration { get; set; }
    }

    [Serializable]
    public abstract class Trigger
    {
        public DateTime StartBoundary { get; set; } = DateTime.Now;
        public DateTime EndBoundary { get; set; } = DateTime.MaxValue;
        public bool Enabled { get; set; } = true;
        public RepetitionPattern Repetition { get; } = new RepetitionPattern();
        public abstract TaskTriggerType TriggerType { get; }

        /// <summary>True when the trigger starts on the day that begins at StartBoundary's time on day.</summary>
        internal abstract bool FiresOn(DateTime day);

        /// <summary>The first start (repetitions included) after now, within a year; MinValue if none.</summary>
        internal DateTime Next(DateTime now)
        {
            if (!Enabled) return DateTime.MinValue;
            var day = StartBoundary > now ? StartBoundary : now.Date.AddDays(-1) + StartBoundary.TimeOfDay;
            for (int i = 0; i < 400 && day <= EndBoundary; i++, day = day.AddDays(1))
            {
                if (day < StartBoundary || !FiresOn(day)) continue;
                var end = day + (Repetition.Duration > TimeSpan.Zero ? Repetition.Duration : TimeSpan.FromDays(1));
                for (var t = day; t < end && t <= EndBoundary; t += Repetition.Interval)
                {
                    if (t > now) return t;
                    if (Repetition.Interval <= TimeSpan.Zero) break;
                }
            }
            return DateTime.MinValue;
        }
    }

    [Serializable]
    public class LogonTrigger : Trigger
    {
        public TimeSpan Delay { get; set; }
        public override TaskTriggerType TriggerType { get { return TaskTriggerType.Logon; } }
        internal override bool FiresOn(DateTime day) { return false; }
    }

    [Serializable]
    public class TimeTrigger : Trigger
    {
        public override TaskTriggerType TriggerType { get { return TaskTriggerType.Time; } }
        internal override bool FiresOn(DateTime day) { return day.Date == StartBoundary.Date; }
    }

    [Serializable]
    public class DailyTrigger : Trigger
    {
        public DailyTrigger(short daysInterval = 1) { DaysInterval = daysInterval; }
        public short DaysInterval { get; set; }
        public override TaskTriggerType TriggerType { get { return TaskTriggerType.Daily; } }
        internal override bool FiresOn(DateTime day) { return (day.Date - StartBoundary.Date).Days % Math.Max((short)1, DaysInterval) == 0; }
    }

    [Serializable]
    public class WeeklyTrigger : Trigger
    {
        public WeeklyTrigger(DaysOfTheWeek daysOfWeek = DaysOfTheWeek.Sunday, short weeksInterval = 1)
        {
            DaysOfWeek = daysOfWeek;
            WeeksInterval = weeksInterval;
        }
        public DaysOfTheWeek DaysOfWeek { get; set; }
        public short WeeksInterval { get; set; }
        public override TaskTriggerType TriggerType { get { return TaskTriggerType.Weekly; } }
        internal override bool FiresOn(DateTime day)
        {
            int week = (day.Date - StartBoundary.Date.AddDays(-(int)StartBoundary.DayOfWeek)).Days / 7;
            return ((short)DaysOfWeek & (1 << (int)day.DayOfWeek)) != 0 && week % Math.Max((short)1, WeeksInterval) == 0;
        }
    }

    [Serializable]
    public class ExecAction
    {
        public ExecAction(string path, string arguments = null, string workingDirectory = null)
        {
            Path = path;
            Arguments = arguments;
            WorkingDirectory = workingDirectory;
        }
        public string Path { get; set; }
        public string Arguments { get; set; }
        public string WorkingDirectory { get; set; }
        public TaskActionType ActionType { get { return TaskActionType.Execute; } }
    }

    [Serializable]
    public class TaskDefinition
    {
        public TaskPrincipal Principal { get; } = new TaskPrincipal();
        public TaskRegistrationInfo RegistrationInfo { get; } = new TaskRegistrationInfo();
        public TaskSettings Settings { get; } = new TaskSettings();
        public List<Trigger> Triggers { get; } = new List<Trigger>();
        public List<ExecAction> Actions { get; } = new List<ExecAction>();
    }

    [Serializable]
    public class Task
    {
        private bool _enabled = true;

        internal Task(string name, TaskDefinition definition)
        {
            Name = name;
            Definition = definition;
        }

        public string Name { get; private set; }
        public TaskDefinition Definition { get; private set; }

        /// <summary>Setting it changes the stored task at once.</summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                TaskStore.Change(tasks => tasks.Where(t => t.Name == Name).ToList().ForEach(t => t._enabled = value));
            }
        }

        /// <summary>The earliest start of any enabled trigger; MinValue when disabled or none is due.</summary>
        public DateTime NextRunTime
        {
            get
            {
                var next = Enabled ? Definition.Triggers.Select(t => t.Next(DateTime.Now)).Where(t => t != DateTime.MinValue).ToList() : null;
                return next != null && next.Count > 0 ? next.Min() : DateTime.MinValue;
            }
        }

        /// <summary>Does not start anything: the stand-in never runs tasks.</summary>
        public RunningTask Run(params string[] parameters)
        {
            return null;
        }
    }

    [Serializable]
    public class RunningTask : Task
    {
        internal RunningTask(string name, TaskDefinition definition) : base(name, definition) { }
    }

    public class TaskFolder
    {
        /// <summary>
        /// Both properties return every stored task, and each read opens the file again and gives
        /// new objects; in the library, Tasks lists only the tasks of this folder, while AllTasks
        /// also gathers the tasks of its subfolders.
        /// </summary>
        public IEnumerable<Task> Tasks { get { return TaskStore.Change(null); } }
        public IEnumerable<Task> AllTasks { get { return TaskStore.Change(null); } }

        /// <summary>Adds the task, or replaces one of the same name; the new task is enabled.</summary>
        public Task RegisterTaskDefinition(string path, TaskDefinition definition)
        {
            // The whole path becomes the task's Name in this stub; the library would take any
            // folder part off, so Name there is only the last part of the path.
            var task = new Task(path, definition);
            TaskStore.Change(tasks => { tasks.RemoveAll(t => t.Name == path); tasks.Add(task); });
            return task;
        }

        public void DeleteTask(string name, bool exceptionOnNotExists = true)
        {
            int removed = 0;
            TaskStore.Change(tasks => removed = tasks.RemoveAll(t => t.Name == name));
            if (removed == 0 && exceptionOnNotExists) throw new FileNotFoundException("Task not found", name);
        }
    }

    public class TaskService : IDisposable
    {
        public TaskFolder RootFolder { get; } = new TaskFolder();
        public IEnumerable<Task> AllTasks { get { return RootFolder.AllTasks; } }

        public TaskDefinition NewTask() { return new TaskDefinition(); }

        /// <summary>Null when no task has that name.</summary>
        public Task GetTask(string taskPath) { return AllTasks.FirstOrDefault(t => t.Name == taskPath); }

        /// <summary>
        /// Always empty in this stub, unlike the library, which lists the tasks the scheduler is
        /// running at that moment.
        /// </summary>
        public IEnumerable<RunningTask> GetRunningTasks(bool includeHidden = true) { return new RunningTask[0]; }

        /// <summary>
        /// Does nothing in this stub; the library releases its connection to the scheduler here.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>
    /// Reads the task file and, when given a change, applies it and writes the file back while holding
    /// it open without sharing, so changes from several processes don't overwrite each other.
    /// </summary>
    static class TaskStore
    {
        static string FilePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("TASKSCHEDULER_STORE") ??
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TaskScheduler", "tasks.dat");
            }
        }

        internal static List<Task> Change(Action<List<Task>> change)
        {
            string path = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    using (var fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                    {
                        var tasks = fs.Length == 0 ? new List<Task>() : (List<Task>)new BinaryFormatter().Deserialize(fs);
                        if (change == null) return tasks;
                        change(tasks);
                        fs.SetLength(0);
                        new BinaryFormatter().Serialize(fs, tasks);
                        return tasks;
                    }
                }
                catch (IOException) when (attempt < 50)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }
}
