/*
 * Shows a one-time tray balloon, titled with the label name and carrying a fixed protection
 * message, until the balloon closes after its time, then disposes the tray icon.
 */
using InstCtrl.Properties;
using Setup;
using System.Windows.Forms;

namespace InstCtrl
{
    public class NotifyBaloon
    {
        private NotifyIcon _notify;

        public NotifyBaloon()
        {
            // The icon is visible from construction, because a balloon needs a shown tray icon.
            _notify = new NotifyIcon
            {
                Icon = Resources.icon,
                Visible = true
            };
        }

        public void ShowNotify()
        {
            // Protecting
            string alertmessage = "Antivirus software is now protecting your PC !";

            DefineBaloon(LabelSetup.LabelName, alertmessage);
            // The balloon is drawn, and closes after its time, only while messages are handled.
            _notify.BalloonTipClosed += (sender, e) => Application.ExitThread();
            _notify.BalloonTipClicked += (sender, e) => Application.ExitThread();
            _notify.ShowBalloonTip(1000);
            Application.Run();
            _notify.Dispose();
            // Nulling the field makes ShowNotify single-use; a second call would throw in
            // DefineBaloon.
            _notify = null;
        }

        void DefineBaloon(string title, string text, ToolTipIcon icon = ToolTipIcon.Info)
        {
            _notify.BalloonTipTitle = title;
            _notify.BalloonTipText = text;
            _notify.BalloonTipIcon = icon;
        }
    }
}
