/*
 * Places and drags the borderless windows in managed code. Move starts a drag of the window
 * under the left mouse button, which then follows the cursor until the button is released.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AV
{
    public static class Window
    {
        private static Form _dragged;
        private static Size _grab;
        private static readonly Timer DragTimer = new Timer { Interval = 15 };

        static Window()
        {
            DragTimer.Tick += (s, e) =>
            {
                if (_dragged == null || _dragged.IsDisposed || Control.MouseButtons != MouseButtons.Left)
                {
                    DragTimer.Stop();
                    _dragged = null;
                    return;
                }
                _dragged.Location = Control.MousePosition - _grab;
            };
        }

        /// <summary>
        /// Starts dragging the form with this handle while the left button is down. The grab point
        /// comes from the cursor's screen position, so the callers' client x and y aren't needed.
        /// </summary>
        public static void Move(IntPtr hwnd, int x, int y)
        {
            var form = Control.FromHandle(hwnd) as Form;
            if (form == null || Control.MouseButtons != MouseButtons.Left || _dragged == form)
                return;
            _dragged = form;
            _grab = new Size(Control.MousePosition.X - form.Left, Control.MousePosition.Y - form.Top);
            DragTimer.Start();
        }

        public static void CenterToForm(Form child, Form parent)
        {
            child.StartPosition = FormStartPosition.Manual;
            child.Location = new Point(parent.Left + (parent.Width - child.Width) / 2, parent.Top + (parent.Height - child.Height) / 2);
        }

        public static void CenterToScreen(Form form)
        {
            Rectangle area = Screen.FromControl(form).WorkingArea;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(area.Left + (area.Width - form.Width) / 2, area.Top + (area.Height - form.Height) / 2);
        }
    }
}
