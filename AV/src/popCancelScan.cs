/*
 * Asks whether the running scan is to be cancelled. Yes answers DialogResult.Yes; Cancel and the
 * close button answer DialogResult.No, which keeps the scan going. With stop set, the dialog shows
 * the stop picture instead of the cancel one.
 */
using System;
using System.Windows.Forms;
using AV.Translation;

namespace AV
{
    public class popCancelScan : Form
    {
        public popCancelScan(bool stop)
        {
            PopLayout.Form(this, stop ? Properties.Resources.stop_background : Properties.Resources.cancel_background, 400, 150);
            PopLayout.Label(this, Strings.popCancelScan_Are_you_sure, 30, 41, 350, 36);
            PopLayout.Button(this, Strings.Yes, 154, 113, (s, e) => DialogResult = DialogResult.Yes, 110);
            PopLayout.Button(this, Strings.Cancel, 274, 113, (s, e) => DialogResult = DialogResult.No, 110);
            PopLayout.CloseX(this, (s, e) => DialogResult = DialogResult.No);
        }
    }
}
