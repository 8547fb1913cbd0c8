/*
 * Makes a new scan schedule or edits one: scan type (quick, deep = full, or custom with its own
 * folder list, edited in popSchedulerCustomScanSettings under the schedule's Guid), start time and
 * week days. OK builds Task with the scheduler arguments the task parser reads
 * ("/minimize scheduler <Quick|Full|Folders> <Guid>") and closes; a start time another schedule
 * already uses on one of the chosen days is refused with popPlease, sets CancelIfStartTime and keeps
 * the dialog open. Cancel and the close button leave Task null.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AV.Buttons;
using AV.Translation;
using AvSrvEngine;
using ComponentFactory.Krypton.Toolkit;
using Helper;

namespace AV
{
    public class popScheduler : Form
    {
        private readonly int _id;
        /// <summary>
        /// A new schedule starts enabled. An edited one keeps its own Enabled value, which the
        /// dialog neither shows nor changes.
        /// </summary>
        private readonly bool _enabled = true;
        /// <summary>
        /// Names the custom folder-list file (ScanFolderListFileSchedulerPrefix + Guid) and is
        /// passed to popSchedulerCustomScanSettings, so each schedule has its own list.
        /// </summary>
        private Guid _guid;
        private readonly KryptonCheckBox _rbQuick, _rbDeep, _rbCustom;
        /// <summary>
        /// Index 0 is Monday and index 6 is Sunday. Both constructors and Ok use this order.
        /// </summary>
        private readonly KryptonCheckBox[] _days = new KryptonCheckBox[7];
        private readonly DateTimePicker _time;
        private readonly TabSettings _btnCustomize, _btnOK;

        public ScanTask Task { get; private set; }
        /// <summary>
        /// True after an OK press was refused because another schedule already uses the start time.
        /// </summary>
        public bool CancelIfStartTime { get; private set; }

        /// <summary>
        /// A new schedule starts as a quick scan at 12:00 with no days checked, so OK stays
        /// disabled until a day is picked.
        /// </summary>
        public popScheduler(int nextId, BaseForm baseFrm) : this(baseFrm)
        {
            _id = nextId;
            _guid = Guid.NewGuid();
            _rbQuick.Checked = true;
            _time.Value = DateTime.Today.AddHours(12);
        }

        public popScheduler(ScanTask task, BaseForm baseFrm) : this(baseFrm)
        {
            _id = task.ScheduleID;
            _enabled = task.Enabled;
            // A task saved without a Guid (quick or full) gets a fresh one, so switching it to
            // custom still has a list file name.
            _guid = task.Guid == Guid.Empty ? Guid.NewGuid() : task.Guid;
            // A missing scan type is shown as a quick scan.
            var type = task.ScanType == null ? TypeOfScan.Quick : task.ScanType.ScanToPerform;
            (type == TypeOfScan.Full ? _rbDeep : type == TypeOfScan.Custom ? _rbCustom : _rbQuick).Checked = true;
            // Only the time of day is kept; the date is replaced by today.
            _time.Value = DateTime.Today + task.StartDt.TimeOfDay;
            bool[] days = { task.Monday, task.Tuesday, task.Wednesday, task.Thursday, task.Friday, task.Saturday, task.Sunday };
            // Each checked day fires CheckedChanged, which enables OK. By then _btnOK exists,
            // because the private constructor has finished.
            for (int i = 0; i < 7; i++) _days[i].Checked = days[i];
        }

        /// <summary>
        /// The main window is the one the caller dims and shows the dialog over.
        /// </summary>
        private popScheduler(BaseForm baseFrm)
        {
            PopLayout.Form(this, Properties.Resources.popScheduler, 500, 400);
            PopLayout.Label(this, Strings.popSettings_InitializeComponent_Scheduled_scans, 30, 20, 440, 24, 12F, true);

            PopLayout.Label(this, Strings.Scan_type, 30, 60, 140, 22);
            _rbQuick = PopLayout.Check(this, Strings.Quick_scan, 170, 60, 150, true);
            _rbDeep = PopLayout.Check(this, Strings.Deep_scan, 170, 86, 150, true);
            _rbCustom = PopLayout.Check(this, Strings.Custom_scan, 170, 112, 150, true);
            new RadioGroup().AddRange(new[] { _rbQuick, _rbDeep, _rbCustom });
            _btnCustomize = PopLayout.Button(this, Strings.Scheduler_btnCustomize, 330, 110, (s, e) => Customize(), 140);
            // Customize follows the custom choice. An edited custom task turns it on through this
            // handler when its check is set.
            _rbCustom.CheckedChanged += (s, e) => _btnCustomize.Enabled = _rbCustom.Checked;
            _btnCustomize.Enabled = false;

            PopLayout.Label(this, Strings.Time, 30, 155, 140, 22);
            _time = new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true, Location = new Point(170, 155), Size = new Size(100, 22) };
            Controls.Add(_time);

            PopLayout.Label(this, Strings.Days, 30, 195, 140, 22);
            string[] names = { Strings.Monday, Strings.Tuesday, Strings.Wednesday, Strings.Thursday, Strings.Friday, Strings.Saturday, Strings.Sunday };
            for (int i = 0; i < 7; i++)
            {
                // Lays the days out in two columns by i % 2, with rows by i / 2. For example,
                // Sunday (i = 6) lands at x 170, y 195 + 3 × 26 = 273.
                _days[i] = PopLayout.Check(this, names[i], 170 + (i % 2) * 150, 195 + (i / 2) * 26, 150);
                _days[i].CheckedChanged += (s, e) => _btnOK.Enabled = Array.Exists(_days, d => d.Checked);
            }

            _btnOK = PopLayout.Button(this, Strings.OK, 260, 355, (s, e) => Ok());
            _btnOK.Enabled = false;
            PopLayout.Button(this, Strings.Cancel, 370, 355, (s, e) => DialogResult = DialogResult.Cancel);
            PopLayout.CloseX(this, (s, e) => DialogResult = DialogResult.Cancel);
        }

        private bool Customize()
        {
            // Reports success only when the custom settings dialog answers OK.
            using (var custom = new popSchedulerCustomScanSettings(_guid))
                return custom.ShowDialog(this) == DialogResult.OK;
        }

        private void Ok()
        {
            // With no scan type checked, the choice falls back to quick.
            var type = _rbDeep.Checked ? TypeOfScan.Full : _rbCustom.Checked ? TypeOfScan.Custom : TypeOfScan.Quick;
            // A custom scan needs its folder list before it can be saved.
            if (type == TypeOfScan.Custom && !File.Exists(Helper.Helper.ScanFolderListFileSchedulerPrefix + _guid) && !Customize())
                return;

            // Only custom tasks keep the Guid; quick and full tasks store Guid.Empty.
            var task = new ScanTask
            {
                ScheduleID = _id, Enabled = _enabled, Guid = type == TypeOfScan.Custom ? _guid : Guid.Empty,
                StartDt = DateTime.Today + _time.Value.TimeOfDay,
                Monday = _days[0].Checked, Tuesday = _days[1].Checked, Wednesday = _days[2].Checked, Thursday = _days[3].Checked,
                Friday = _days[4].Checked, Saturday = _days[5].Checked, Sunday = _days[6].Checked
            };
            // The second field is the task's Guid, so only a Folders task points at a folder list.
            task.Arguments = string.Format("/minimize scheduler {0} {1}",
                type == TypeOfScan.Full ? "Full" : type == TypeOfScan.Custom ? "Folders" : "Quick", task.Guid);
            task.ScanType = new ScanType(type);

            // The clash check runs on the fully built task, including its days and ID.
            CancelIfStartTime = ScheduledTasks.TimeAlreadyExists(task.StartDt, task);
            if (CancelIfStartTime)
            {
                // DialogResult stays unset, so the dialog remains open for another time.
                // CancelIfStartTime stays true for the caller.
                new popPlease(Strings.popScheduler_btnOK_BtnClick_Start_time_already_exists__Please__select_other_Start_time_).ShowDialog(this);
                return;
            }
            // Task is set only when OK is accepted, so a refused OK or Cancel leaves it null.
            Task = task;
            DialogResult = DialogResult.OK;
        }
    }
}
