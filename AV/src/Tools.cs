/*
 * The Tools hub: leads to the history cleaner and the start-up manager.
 */
using System.Windows.Forms;
using AV.Properties;
using AV.Translation;
using ComponentFactory.Krypton.Toolkit;

namespace AV
{
    public class Tools : HubPage
    {
        /// <summary>
        /// The title, the long text and the tile captions are read from Strings at construction, so
        /// they keep the language current at that moment. Two tiles are added, history cleaner
        /// first. Each gets a normal and an active image, a caption, null and the Page it leads to.
        /// The ten header controls are handed to AddHeader in the order given.
        /// </summary>
        public Tools(KryptonWrapLabel lbOverview, KryptonWrapLabel lbScan, KryptonWrapLabel lbManage, KryptonWrapLabel lbTools, KryptonWrapLabel lbVer, KryptonWrapLabel lbDotCom, KryptonWrapLabel lbSettings, PictureBox pbSettings, KryptonBorderEdge kbBorder1, KryptonBorderEdge kbBorder2)
        {
            Name = "Tools";
            lbTitle.Text = Strings.Tools_lbSystemTools;
            lbLongText.Text = Strings.Tools_lbSystemToolsLongText;
            AddTile(Resources.Tools_History_Cleaner, Resources.Tools_History_Cleaner_active, Strings.Tools_lbHistoryCleaner, null, Page.ToolsHistory);
            AddTile(Resources.Tools_PC_Explorer, Resources.Tools_PC_Explorer_active, Strings.Tools_Start_Up_manager, null, Page.ToolsStartUp);
            AddHeader(new Control[] { lbOverview, lbScan, lbManage, lbTools, lbVer, lbDotCom, lbSettings, pbSettings, kbBorder1, kbBorder2 });
        }
    }
}
