/*
 * Stand-in for the Windows service control manager (System.ServiceProcess.ServiceController), which
 * Mono does not implement. The installed services are the lines of services.txt beside this assembly
 * (name=command line). Start runs the command from that folder with MONO_IOMAP=all and its output in
 * <name>.log, and keeps its process id in <name>.pid; Status is Running while that process, or else
 * one running that command line (started by hand, as the README does), lives; Stop ends it.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7,
    }

    public class ServiceController
    {
        static readonly string Folder = Path.GetDirectoryName(typeof(ServiceController).Assembly.Location);
        readonly string _command;

        ServiceController(string name, string command)
        {
            ServiceName = name;
            _command = command;
        }

        public string ServiceName { get; }

        string PidFile => Path.Combine(Folder, ServiceName + ".pid");

        public static ServiceController[] GetServices()
        {
            return File.ReadAllLines(Path.Combine(Folder, "services.txt"))
                .Where(l => !l.StartsWith("#") && l.Contains("="))
                .Select(l => new ServiceController(l.Substring(0, l.IndexOf('=')).Trim(), l.Substring(l.IndexOf('=') + 1).Trim()))
                .ToArray();
        }

        Process Running()
        {
            try
            {
                var p = Process.GetProcessById(int.Parse(File.ReadAllText(PidFile)));
                return p.HasExited ? null : p;
            }
            catch
            {
                // The service started by its command line itself (the README's command) runs as well.
                return Process.GetProcesses().FirstOrDefault(p => CommandLine(p.Id).EndsWith(_command)); // its program named with or without a path
            }
        }

        static string CommandLine(int pid)
        {
            try { return File.ReadAllText("/proc/" + pid + "/cmdline").Replace('\0', ' ').Trim(); }
            catch { return ""; }
        }

        public ServiceControllerStatus Status => Running() != null ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;

        public void Start()
        {
            if (Running() != null)
                throw new InvalidOperationException(ServiceName + " is already running");
            var psi = new ProcessStartInfo("/bin/sh", "-c \"exec " + _command + " </dev/null >>" + ServiceName + ".log 2>&1\"")
            {
                UseShellExecute = false,
                WorkingDirectory = Folder,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            File.WriteAllText(PidFile, Process.Start(psi).Id.ToString());
        }

        public void Stop()
        {
            var p = Running();
            if (p == null)
                throw new InvalidOperationException(ServiceName + " is not running");
            p.Kill();
            p.WaitForExit(10000);
            File.Delete(PidFile);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            WaitForStatus(desiredStatus, TimeSpan.MaxValue);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            var watch = Stopwatch.StartNew();
            while (Status != desiredStatus)
            {
                if (watch.Elapsed > timeout)
                    throw new TimeoutException(ServiceName + " did not reach " + desiredStatus);
                Thread.Sleep(250);
            }
        }
    }
}
