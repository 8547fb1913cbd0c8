/*
 * Shows one quarantined item: the risk's name, category and description, where the file was taken
 * from and when it was quarantined.
 */
using System;
using System.Windows.Forms;
using AV.Translation;
using AvSrvEngine;

namespace AV
{
    public class RiskDetailsQuarantine : Form
    {
        public RiskDetailsQuarantine(QuarantineItem item)
        {
            // The form is 500 by 300 and the Close button sits at y 255, so every row placed below
            // has to fit between the 24-pixel title at y 20 and that button.
            PopLayout.Form(this, Properties.Resources.popRiskDetailsQuarantine, 500, 300);
            PopLayout.Label(this, Strings.btnRiskDetails, 30, 20, 420, 24, 12F, true);
            string[,] rows =
            {
                { Strings.Risk_name, item.MalwareName },
                { Strings.Risk_category, item.RiskType },
                { Strings.ToolsPCExplorer_List_Location, item.OriginalPath },
                { Strings.Date_added, DateTime.FromBinary(item.DateAdded).ToString() },
                { string.Empty, item.MalwareDescription }
            };
            // Row i is placed at y = 60 + 30i, so the five rows land at 60, 90, 120, 150 and 180.
            // Captions fill x 30 to 160 and values x 160 to 470. The description row has an empty
            // caption, so only its value shows.
            for (int i = 0; i < rows.GetLength(0); i++)
            {
                PopLayout.Label(this, rows[i, 0], 30, 60 + i * 30, 130, 24);
                PopLayout.Label(this, rows[i, 1], 160, 60 + i * 30, 310, 24);
            }
            PopLayout.Button(this, Strings.Close, 370, 255, (s, e) => Close());
            PopLayout.CloseX(this, (s, e) => Close());
        }
    }
}
