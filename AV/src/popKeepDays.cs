/*
 * The retention dialog behind popHistoryOptions and popQuarantineOptions: how many days items are
 * kept, or never deleted (stored as 0). OK stores the choice through the setter it was given;
 * Cancel and the close button store nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AV.Translation;
using ComponentFactory.Krypton.Toolkit;

namespace AV
{
    public class popKeepDays : Form
    {
        private readonly KryptonCheckBox _cbNever;
        private readonly KryptonNumericUpDown _numDays;

        protected popKeepDays(string title, int days, Action<int> store)
        {
            PopLayout.Form(this, Properties.Resources.popHistoryOptions, 400, 180);
            PopLayout.Label(this, title, 30, 20, 340, 24, 12F, true);
            _numDays = new KryptonNumericUpDown
            {
                Location = new Point(30, 62), Size = new Size(70, 22), Minimum = 1, Maximum = 3650,
                Value = Math.Max(1, Math.Min(3650, days))
            };
            Controls.Add(_numDays);
            PopLayout.Label(this, Strings.Days, 110, 62, 120, 22);
            _cbNever = PopLayout.Check(this, Strings.Never, 30, 95, 200);
            _cbNever.CheckedChanged += (s, e) => _numDays.Enabled = !_cbNever.Checked;
            _cbNever.Checked = days == 0;
            PopLayout.Button(this, Strings.OK, 160, 140, (s, e) =>
            {
                store(_cbNever.Checked ? 0 : (int)_numDays.Value);
                DialogResult = DialogResult.OK;
            });
            PopLayout.Button(this, Strings.Cancel, 270, 140, (s, e) => DialogResult = DialogResult.Cancel);
            PopLayout.CloseX(this, (s, e) => Close());
        }
    }
}
