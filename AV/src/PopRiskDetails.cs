/*
 * Shows what is known of one detection: the risk's name, category and level, the infected file (or
 * the archive holding it) and the engine's message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AV.Translation;
using AvSrvEngine;

namespace AV
{
    public class PopRiskDetails : Form
    {
        /// <summary>
        /// MalwareInfo is always read, and FileDetails is read whenever ArchiveName is null. The
        /// data passed in must supply them in those cases.
        /// </summary>
        public PopRiskDetails(FileStatusDataSer data)
        {
            PopLayout.Form(this, Properties.Resources.popRiskDetails, 500, 300);
            PopLayout.Label(this, Strings.btnRiskDetails, 30, 20, 420, 24, 12F, true);
            // Each row holds a caption and a value. The level value is left empty because a
            // picture shows the level, and the engine's message row has no caption.
            string[,] rows =
            {
                { Strings.Risk_name, data.MalwareInfo.Name },
                { Strings.Risk_category, data.MalwareInfo.Type },
                { Strings.Risk_level, string.Empty },
                { Strings.ToolsPCExplorer_List_File_name, data.ArchiveName ?? data.FileDetails.Name },
                { string.Empty, data.MalwareInfo.Message }
            };
            // Rows are 30 pixels apart starting at y 60, so the level row (index 2) sits at y 120.
            // The level picture below, at x 160 and y 124 and 16 high, falls inside that row's
            // value space.
            for (int i = 0; i < rows.GetLength(0); i++)
            {
                PopLayout.Label(this, rows[i, 0], 30, 60 + i * 30, 130, 24);
                PopLayout.Label(this, rows[i, 1], 160, 60 + i * 30, 310, 24);
            }
            Controls.Add(new PictureBox
            {
                BackColor = Color.Transparent, Location = new Point(160, 124), Size = new Size(80, 16), SizeMode = PictureBoxSizeMode.Zoom,
                Image = ScanFinished.GetLevelImage(ScanFinished.GetRiskLevel(data.MalwareInfo.Type))
            });
            PopLayout.Button(this, Strings.Close, 370, 255, (s, e) => Close());
            PopLayout.CloseX(this, (s, e) => Close());
        }
    }
}
