/*
 * Shown while the service cleans the found issues. When shown it hands Global.Proxy.FoundIssues to
 * the service (Proxy.Clean) and follows its progress reports. The service answers OnCleanCompleted
 * with the file it wrote the cleaned list to, in the order it was sent; each issue's clean result
 * is copied from that list into Proxy.FoundIssues and the dialog closes. Without a list (the
 * service could not write it), every checked issue is marked as failed (-1).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AV.Translation;
using AvSrvEngine;
using ComponentFactory.Krypton.Toolkit;

namespace AV
{
    public class popCleaning : Form
    {
        private readonly ProgressBar _progress;
        private readonly KryptonWrapLabel _lbFile;

        public popCleaning()
        {
            PopLayout.Form(this, Properties.Resources.small_popup, 400, 150);
            Controls.Add(new PictureBox
            {
                BackColor = Color.Transparent, Image = Properties.Resources.cleanning, Location = new Point(30, 25),
                Size = new Size(48, 48), SizeMode = PictureBoxSizeMode.StretchImage
            });
            PopLayout.Label(this, Strings.ScanFinished_Clean_now, 90, 25, 290, 22, 10F, true);
            _lbFile = PopLayout.Label(this, string.Empty, 90, 51, 290, 22);
            _progress = new ProgressBar { Location = new Point(30, 100), Size = new Size(340, 16) };
            Controls.Add(_progress);

            Shown += (s, e) =>
            {
                Helper.Global.Proxy.OnReportProgress += OnProgress;
                Helper.Global.Proxy.OnCleanCompleted += OnCleaned;
                Helper.Global.Proxy.Clean();
            };
            FormClosed += (s, e) =>
            {
                Helper.Global.Proxy.OnReportProgress -= OnProgress;
                Helper.Global.Proxy.OnCleanCompleted -= OnCleaned;
            };
        }

        private void OnProgress(string file, int percentCompleted)
        {
            BeginInvoke(new Action(() =>
            {
                _lbFile.Text = file;
                _progress.Value = Math.Max(0, Math.Min(100, percentCompleted));
            }));
        }

        private void OnCleaned(string path)
        {
            var results = path == null ? null : AvServiceEng.DeserializeValues(path);
            BeginInvoke(new Action(() =>
            {
                var issues = Helper.Global.Proxy.FoundIssues;
                for (int i = 0; i < issues.Count; i++)
                {
                    if (results != null && i < results.Count)
                        issues[i].CleanResult = results[i].CleanResult;
                    else if (issues[i].Checked)
                        issues[i].CleanResult = -1;
                }
                Close();
            }));
        }
    }
}
