/*
 * Stand-in for the drive detector (outside code, not in the commit) whose arrival event the tray's
 * UsbEventArrived handles. On Windows the original follows the system's device messages; here the
 * mounted file systems in /proc/mounts are polled on the UI thread, and DeviceArrived is raised with
 * the mount point of each newly mounted removable drive: one whose block device the kernel marks
 * removable, or one mounted where desktops mount removable media (/media, /run/media).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AV
{
    public class DriveDetectorEventArgs : EventArgs
    {
        public DriveDetectorEventArgs(string drive) { Drive = drive; }

        /// <summary>The drive's root folder (its mount point).</summary>
        public string Drive { get; }
    }

    public delegate void DriveDetectorEventHandler(object sender, DriveDetectorEventArgs e);

    public class DriveDetector : IDisposable
    {
        private readonly Timer _timer;
        private HashSet<string> _known;

        public event DriveDetectorEventHandler DeviceArrived;

        /// <summary>Built on the UI thread, whose message loop runs the poll; drives mounted already don't count.</summary>
        public DriveDetector(int pollMilliseconds = 1000)
        {
            _known = RemovableDrives();
            _timer = new Timer { Interval = pollMilliseconds };
            _timer.Tick += Poll;
            _timer.Start();
        }

        private void Poll(object sender, EventArgs e)
        {
            var now = RemovableDrives();
            var arrived = new List<string>();
            foreach (string drive in now)
                if (!_known.Contains(drive))
                    arrived.Add(drive);
            _known = now;
            if (arrived.Count == 0)
                return;

            // A handler may hold a modal dialog open; no poll runs meanwhile.
            _timer.Stop();
            try
            {
                foreach (string drive in arrived)
                    DeviceArrived?.Invoke(this, new DriveDetectorEventArgs(drive));
            }
            finally
            {
                if (!_disposed)
                    _timer.Start();
            }
        }

        /// <summary>Mount points of the removable drives now mounted.</summary>
        public static HashSet<string> RemovableDrives()
        {
            var drives = new HashSet<string>();
            if (!File.Exists("/proc/mounts"))
                return drives;
            foreach (string line in File.ReadAllLines("/proc/mounts"))
            {
                string[] fields = line.Split(' ');
                if (fields.Length < 3)
                    continue;
                // /proc/mounts writes a space in a path as \040 (octal).
                string mountPoint = Regex.Replace(fields[1], @"\\([0-7]{3})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 8)).ToString());
                if (IsRemovable(fields[0], mountPoint))
                    drives.Add(mountPoint);
            }
            return drives;
        }

        private static bool IsRemovable(string device, string mountPoint)
        {
            if (mountPoint.StartsWith("/media/") || mountPoint.StartsWith("/run/media/"))
                return true;
            if (!device.StartsWith("/dev/"))
                return false;
            // A partition has no flag of its own: its disk's name is its own without the number
            // (sdb1 -> sdb, mmcblk0p1 -> mmcblk0).
            string name = Path.GetFileName(device);
            string disk = name.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
            foreach (string flag in new[] { name, disk, disk.TrimEnd('p') })
                if (File.Exists("/sys/class/block/" + flag + "/removable"))
                    return File.ReadAllText("/sys/class/block/" + flag + "/removable").Trim() == "1";
            return false;
        }

        private bool _disposed;

        public void Dispose()
        {
            _disposed = true;
            _timer.Dispose();
        }
    }
}
