/*
 * Shows the always-allowed list and keeps the protection service in step with it. UpdateGui fills
 * the list from AlwaysAllowed.Load, and each row carries its ExcludedItem in Tag. Adding through
 * the popAddAllowed dialog or deleting checked rows changes the rows first, then
 * UpdateAlwaysAllowed rebuilds the whole set from the Tags and sends it to Global.Proxy. The text
 * and enabled state of the Select all button follow from the row and checked counts. BaseFrm must
 * be set before any navigation or window-control handler runs, because each one calls through it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Helper;
using Global = Helper.Global;
using AvSrvEngine;

namespace AV
{
    public partial class ManageAlwaysAllowed : UserControl
    {
        public ManageAlwaysAllowed()
        {
            InitializeComponent();
            
            lbManageTitle.Text = string.Format(Translation.Strings.Manage_lbManage, Setup.LabelSetup.LabelName);
            lbManageLongText.Text = Translation.Strings.Manage_lbManageLongText;
            lbAllowed.Text = Translation.Strings.Manage_lbAllowed;
            btnAdd.Text = Translation.Strings.Add;
            btnSelectAll.Text = Translation.Strings.SelectAll;
            btnDelete.Text = Translation.Strings.Delete_from_list;
            btnBack.Text = Translation.Strings.Back;
            lbHelp.Text = Translation.Strings.btnHelp;
            // Designer pixel widths are scaled by the DPI ratio and truncated by the cast, so a
            // ratio of 1.5 makes the file name column 678 pixels wide.
            listAlowed.Columns.Add(Translation.Strings.ToolsPCExplorer_List_File_name, (int)(452*BaseForm.DpiRatio));
            listAlowed.Columns.Add(Translation.Strings.Type, (int)(200 * BaseForm.DpiRatio));
            listAlowed.Columns.Add(Translation.Strings.Date_added, (int)(110 * BaseForm.DpiRatio));
            // Delete stays disabled until the ItemChecked handler sees at least one checked row.
            btnDelete.Enabled = false;
            SetSkin();
        }
        private void SetSkin()
        {
            lbManageTitle.StateCommon.TextColor = Skin.LinksTextColor;
            lbManageLongText.StateCommon.TextColor = lbAllowed.StateCommon.TextColor =  Skin.GlobalTextColor;
        }

        // Constructor for migrate usercontrol and keep events
        public ManageAlwaysAllowed(ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbOverview, ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbScan, ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbManage, ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbTools, ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbVer, ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbDotCom, ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lbSettings, PictureBox pbSettings, ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kbBorder1, ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kbBorder2)
        : this()
        {
            // this() has already built and translated the page, so the passed controls are added
            // on top of it; a WinForms control has one parent, so adding each one moves it here
            // from its previous container.
            this.Controls.Add(lbOverview);
            this.Controls.Add(lbScan);
            this.Controls.Add(lbManage);
            this.Controls.Add(lbTools);
            this.Controls.Add(lbVer);
            this.Controls.Add(lbDotCom);
            this.Controls.Add(lbSettings);
            this.Controls.Add(pbSettings);
            this.Controls.Add(kbBorder1);
            this.Controls.Add(kbBorder2);
            lbScan.Visible = false;
        }

       

        /// <summary>
        /// The getter is private, so only this page reads the host form; it stays null until the
        /// owner assigns it.
        /// </summary>
        public BaseForm BaseFrm { private get; set; }

        private void btnCloseX_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.CloseXClick();
        }

        private void btnMin_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.MinimazeForm();
        }

        private void ManageAlwaysAllowed_MouseDown(object sender, MouseEventArgs e)
        {
            BaseFrm.MoveMouse(e);
        }

        public void UpdateGui()
        {
            // Clearing first lets UpdateGui be called repeatedly without duplicating rows.
            listAlowed.Items.Clear();
            var alwaysAllowed = AlwaysAllowed.Load(null);

            foreach (ExcludedItem item in alwaysAllowed.Items)
            {
                AddItemToList(item);
            }
            UpdateButtons();
        }

        private void AddItemToList(ExcludedItem excludedItem)
        {
            var lvi = new ComponentOwl.BetterListView.BetterListViewItem(excludedItem.Value);
            lvi.SubItems.Add(excludedItem.Type);
            lvi.SubItems.Add(excludedItem.DateAdded.ToShortDateString());
            // The Tag keeps the original ExcludedItem, so UpdateAlwaysAllowed can send the items
            // back without parsing the displayed text.
            lvi.Tag = excludedItem;
            listAlowed.Items.Add(lvi);
        }

        private void btnBack_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.ShowPage(Page.Manage);
        }

        private void btnAdd_BtnClick(object sender, EventArgs e)
        {
            // ShowDialog blocks until the popup closes, so UnDimAll always runs after the dialog
            // is gone; if the dialog leaves Item null, neither the list nor the service changes.
            BaseFrm.DimAll();
            var pop = new popAddAllowed();
            pop.ShowDialog();
            BaseFrm.UnDimAll();
            if (pop.Item != null)
            {
                AddItemToList(pop.Item);
                UpdateAlwaysAllowed();
            }
            pop.Dispose();
            btnSelectAll.Enabled = listAlowed.Items.Count > 0;
        }

        private void btnSelectAll_BtnClick(object sender, EventArgs e)
        {
            // The button's current text serves as the toggle state, so this compare works only
            // while both labels come from the same translation strings.
            if (btnSelectAll.Text == Translation.Strings.btnUnselectAll)
            {
                foreach (ComponentOwl.BetterListView.BetterListViewItem item1 in listAlowed.Items)
                {
                    item1.Checked = false;
                }
                btnSelectAll.Text = Translation.Strings.SelectAll;
            }
            else
            {
                foreach (ComponentOwl.BetterListView.BetterListViewItem item in listAlowed.Items)
                {
                    item.Checked = true;
                }
                btnSelectAll.Text = Translation.Strings.btnUnselectAll;
            }

        }

        private void btnDelete_BtnClick(object sender, EventArgs e)
        {
            // Every checked row is removed at once, and the service then receives the full
            // remaining list rather than just the removed items.
            listAlowed.Items.RemoveRange(listAlowed.CheckedItems);
            btnDelete.Enabled = false;
            UpdateAlwaysAllowed();
            bool state = listAlowed.Items.Count == 0;
            if (state)
            {
                btnSelectAll.Text = Translation.Strings.SelectAll;
            }
            btnSelectAll.Enabled = !state;
        }

        private void listAlowed_ItemChecked(object sender, ComponentOwl.BetterListView.BetterListViewItemCheckedEventArgs eventArgs)
        {
            // Delete is enabled only while at least one row is checked.
            btnDelete.Enabled = listAlowed.CheckedItems.Count > 0;

            UpdateButtons();
        }

        private void lbHelp_Click(object sender, EventArgs e)
        {
            Helper.Helper.GotoWeb(Global.Support);
        }

        private void UpdateAlwaysAllowed()
        {
            var excludedItems = new List<ExcludedItem>(listAlowed.Items.Count);
            foreach (ComponentOwl.BetterListView.BetterListViewItem item in listAlowed.Items)
            {
                excludedItems.Add((ExcludedItem)item.Tag);
            }
            // The service gets the complete replacement list; when the last row is deleted, an
            // empty list is sent.
            Global.Proxy.UpdateAlwaysAllowed(excludedItems);
        }
        
        private void UpdateButtons()
        {
            btnSelectAll.Enabled = listAlowed.Items.Count > 0;
            // Unselect all appears only when the list is non-empty and fully checked: 3 rows with
            // 3 checked shows Unselect all, while 0 rows shows Select all even though both counts
            // are 0.
            btnSelectAll.Text = listAlowed.Items.Count > 0 && listAlowed.Items.Count == listAlowed.CheckedItems.Count ? Translation.Strings.btnUnselectAll : Translation.Strings.SelectAll;
        }
    }
}
