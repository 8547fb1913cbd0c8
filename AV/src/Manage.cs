/*
 * The Manage hub: leads to quarantine, history, always allowed, scheduled scans and updates.
 */
using System.Windows.Forms;
using AV.Properties;
using AV.Translation;
using ComponentFactory.Krypton.Toolkit;

namespace AV
{
    public class Manage : HubPage
    {
        /// <summary>
        /// The header controls come from the host and are added last through AddHeader. In Windows
        /// Forms a control has only one parent, so adding them here takes them off whatever page
        /// held them before. They move from page to page and are not copied.
        /// </summary>
        public Manage(KryptonWrapLabel lbOverview, KryptonWrapLabel lbScan, KryptonWrapLabel lbManage, KryptonWrapLabel lbTools, KryptonWrapLabel lbVer, KryptonWrapLabel lbDotCom, KryptonWrapLabel lbSettings, PictureBox pbSettings, KryptonBorderEdge kbBorder1, KryptonBorderEdge kbBorder2)
        {
            Name = "Manage";
            lbTitle.Text = string.Format(Strings.Manage_lbManage, Setup.LabelSetup.LabelName);
            lbLongText.Text = Strings.Manage_lbManageLongText;
            // Tiles take their places in the order of these calls, three to a row. By HubPage's
            // formula the fifth tile (index 4) sits at x = 60 + 1 × 250 = 310 and y = 170 + 1 ×
            // 160 = 330. A null sub-caption leaves the caption on one line.
            AddTile(Resources.Manage_Quarantine, Resources.Manage_Quarantine_active, Strings.Quarantine, null, Page.ManageQuarantine);
            AddTile(Resources.Manage_History, Resources.Manage_History_active, Strings.Manage_lbHistory, Strings.Manage_lbHistorySub, Page.ManageHistory);
            AddTile(Resources.Manage_Always_Allowed, Resources.Manage_Always_Allowed_active, Strings.Manage_lbAllowed, null, Page.ManageAlwaysAllowed);
            AddTile(Resources.Manage_Schedule_Scans, Resources.Manage_Schedule_Scans_active, Strings.Manage_lbSchedule, null, Page.ManageScheduleScans);
            AddTile(Resources.Manage_AV_Updates, Resources.Manage_AV_Updates_active, string.Format(Strings.Manage_lbUpdates, Setup.LabelSetup.LabelName), null, Page.ManageUpdates);
            AddHeader(new Control[] { lbOverview, lbScan, lbManage, lbTools, lbVer, lbDotCom, lbSettings, pbSettings, kbBorder1, kbBorder2 });
        }
    }
}
