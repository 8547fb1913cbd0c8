/*
 * Offers a scan of a removable drive that was just plugged in. Yes answers DialogResult.Yes; Cancel
 * and the close button answer DialogResult.No. The argument is the drive's label to show, or null
 * for none.
 */
using System;
using System.Windows.Forms;
using AV.Translation;

namespace AV
{
    public class UsbInserted : Form
    {
        public UsbInserted(object drive)
        {
            PopLayout.Form(this, Properties.Resources.small_popup, 400, 150);
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            PopLayout.Label(this, Strings.SettingsSO_lbScanUSB + (drive == null ? "" : " " + drive), 30, 15, 350, 22, 10F, true);
            PopLayout.Label(this, Strings.UsbInserted_Scan_the_inserted_drive, 30, 41, 350, 54);
            PopLayout.Button(this, Strings.Yes, 154, 113, (s, e) => DialogResult = DialogResult.Yes, 110);
            PopLayout.Button(this, Strings.Cancel, 274, 113, (s, e) => DialogResult = DialogResult.No, 110);
            PopLayout.CloseX(this, (s, e) => DialogResult = DialogResult.No);
        }
    }
}
