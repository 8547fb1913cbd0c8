/*
 * One request to the master task, which applies it with the scheduler rights the caller lacks:
 * delete, enable/disable, move the start time of, or create the named task. Written as XML to
 * Helper.MasterTaskFilePath and read back by ScheduledTasks.ExecuteMasterTaskAction; unset fields
 * stay null.
 */
using System;

namespace Helper
{
    public class MasterTask
    {
        public string TaskName;
        public bool? DeleteTask;
        public bool? Enable;
        public DateTime? StartTime;
        public bool? CreatePopupTask;
        public bool? CreateLogonTask;
    }
}
