/*
 * Brings a form to the front by briefly attaching the input of the thread that owns the foreground
 * window to the form's thread. While attached it repositions the form with SetWindowPos, then
 * detaches and shows and activates the form.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Helper
{
    public static class FormHelper
    {

        [DllImport("user32.dll")]
        static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(
             IntPtr hWnd,           // window handle
             IntPtr hWndInsertAfter,    // placement-order handle
             int X,        // horizontal position
             int Y,        // vertical position
             int cx,       // width
             int cy,       // height
             uint uFlags);

        [DllImport("User32")]
        static extern int SetForegroundWindow(IntPtr hwnd);

        [DllImport("user32.dll")]
        static extern uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr ProcessId);

        [DllImport("user32.dll")]
        static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);

        public static void BringToFront(Form form)
        {
            // Get the process ID for this thread.
            var foreThread = GetForegroundWindow();
            // Passing a null process-id pointer means only the owning thread ids are used.
            uint objectThreadId = GetWindowThreadProcessId(form.Handle, IntPtr.Zero);
            uint foreThreadId = GetWindowThreadProcessId(foreThread, IntPtr.Zero);

            // Sharing input state with the foreground thread lets the following window calls take
            // effect even while another application owns the foreground.
            AttachThreadInput(foreThreadId, objectThreadId, true);

            SetWindowPos(form.Handle, new IntPtr(0), 0, 0, 0, 0, 67);
            // Detaches straight away so the two threads do not go on sharing input state.
            AttachThreadInput(foreThreadId, objectThreadId, false);

            form.Show();
            form.Activate();
        }
    }
}
