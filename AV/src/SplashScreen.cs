/*
 * The start-up picture. ShowSplashScreen runs it on its own thread while Main starts the service,
 * checks the licence and connects; CloseSplashScreen (from BaseForm once it is shown) ends it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AV
{
    public class SplashScreen : Form
    {
        private static volatile bool _closeRequested;
        private readonly Timer _timer = new Timer { Interval = 100 };

        public SplashScreen()
        {
            BackgroundImage = Properties.Resources.Startsplash;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(425, 275);
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = Setup.LabelSetup.LabelName;
            Controls.Add(new Label { Text = Setup.LabelSetup.LabelName, Font = new Font("Trebuchet MS", 20F), AutoSize = true, Location = new Point(20, 20), BackColor = Color.Transparent });
            _timer.Tick += (s, e) => { if (_closeRequested) Close(); };
            _timer.Start();
        }

        public static void ShowSplashScreen()
        {
            if (!_closeRequested)
                Application.Run(new SplashScreen());
        }

        public static void CloseSplashScreen()
        {
            _closeRequested = true;
        }
    }
}
