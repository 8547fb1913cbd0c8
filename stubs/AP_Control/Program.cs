/*
 * Stand-in for AP_Control.exe (not in the commit), which the settings dialog (popSettings.Save)
 * starts when real-time protection was switched, handing it the main window's handle, and waits
 * for. On Windows it does the elevated part of the switch; here there is nothing to elevate (the
 * dialog itself then tells the service through Global.Proxy.SetApEnable), so it only checks that
 * it was given a window handle. Exit code 0, or 1 without a numeric handle.
 */
using System;

namespace AP_Control
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            long handle;
            return args.Length == 1 && long.TryParse(args[0], out handle) ? 0 : 1;
        }
    }
}
