/*
 * Shows the stored scan reports in a checkable, sortable list and lets the user open, delete or
 * expire them. UpdateGui clears the list, shows a wait popup and starts a background worker; the
 * worker loads every history file, deletes the expired ones through Global.Proxy and adds the rest
 * to the list through Invoke, and its completion handler closes the popup. Retention comes from
 * Global.Settings.DaysToKeepHistoryItems, where zero means keep forever; the same rule is applied
 * again to the loaded list after the user changes it. UpdateButtons recomputes every button state
 * from the list's item, checked and selected counts and the _selectedReset flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AvSrvEngine;
using ComponentFactory.Krypton.Toolkit;
using ComponentOwl.BetterListView;
using Helper;
using Global = Helper.Global;
using AV.Translation;

namespace AV
{
	public partial class ManageHistory : UserControl
	{
		/// <summary>
		/// Wait popup shared by UpdateGui, which shows it, and the worker's completion handler,
		/// which closes it; a new one is made only when none exists or the last was disposed.
		/// </summary>
		popPleaseWait _wait;
		/// <summary>
		/// Host form used for dimming, navigation, minimizing and dragging; it must be set before
		/// any handler on this page runs.
		/// </summary>
		public BaseForm BaseFrm { private get; set; }
		/// <summary>
		/// Set by a click or selection change and cleared by Select All, so Details stays disabled
		/// after a bulk check or uncheck until the user picks a row again.
		/// </summary>
		private bool _selectedReset;

		public ManageHistory()
		{
			InitializeComponent();
			lbManageTitle.Text = string.Format(Strings.Manage_lbManage, Setup.LabelSetup.LabelName);
			lbManageLongText.Text = Strings.Manage_lbManageLongText;
			lbHistory.Text = Strings.Manage_lbHistory;
			lbHistorySub.Text = Strings.Manage_lbHistorySub;
			lbHistoryFilesOlder.Text = Strings.ManageHistory_InitializeComponent_History_files_older_than_15_days_will_be_deleted;
			lbChange.Text = Strings.ManageHistory_InitializeComponent_Change;
			lbHelp.Text = Strings.btnHelp;

			btnSelectAll.Text = Strings.SelectAll;
			btnDelete.Text = Strings.Delete;
			btnDetails.Text = Strings.btnDetails;
			btnBack.Text = Strings.Back;
			lbHelp.Text = Strings.btnHelp;

			// Widths are scaled by the DPI ratio and truncated, e.g. 162 at ratio 1.25 gives
			// 202.5, stored as 202.
			list.Columns.Add(Strings.ManageHistory_ManageHistory_Start_Date_Time, (int) (162 * BaseForm.DpiRatio));
			list.Columns.Add(Strings.ManageHistory_ManageHistory_Duration, (int) (80 * BaseForm.DpiRatio));
			list.Columns.Add(Strings.Scan_type, (int) (110 * BaseForm.DpiRatio));
			list.Columns.Add(Strings.ManageHistory_ManageHistory_Run_type, (int) (110 * BaseForm.DpiRatio));
			list.Columns.Add(Strings.ManageHistory_ManageHistory_Total_risks, (int) (90 * BaseForm.DpiRatio));
			list.Columns.Add(Strings.ManageHistory_ManageHistory_Risks_cleaned, (int) (90 * BaseForm.DpiRatio));
			list.Columns.Add(Strings.ManageHistory_ManageHistory_Definition_version, (int) (110 * BaseForm.DpiRatio));

			list.Sort(0, false);
			SetSkin();
		}

		private void SetSkin()
		{
			lbManageTitle.StateCommon.TextColor = Skin.LinksTextColor;
			lbManageLongText.StateCommon.TextColor =
			lbHistory.StateCommon.TextColor =
			lbHistorySub.StateCommon.TextColor =
			lbHistoryFilesOlder.StateCommon.TextColor =
			lbChange.StateCommon.TextColor = Skin.GlobalTextColor;
		}

		/// <summary>
		/// Adding the shared header controls moves them from their current parent onto this page,
		/// so they appear here while it is shown.
		/// </summary>
		public ManageHistory(KryptonWrapLabel lbOverview, KryptonWrapLabel lbScan, KryptonWrapLabel lbManage,
		                     KryptonWrapLabel lbTools, KryptonWrapLabel lbVer, KryptonWrapLabel lbDotCom, KryptonWrapLabel lbSettings, PictureBox pbSettings,
							 ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kbBorder1,
							 ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kbBorder2)
			: this()
		{
			Controls.Add(lbOverview);
			Controls.Add(lbScan);
			Controls.Add(lbManage);
			Controls.Add(lbTools);
			Controls.Add(lbVer);
			Controls.Add(lbDotCom);
			Controls.Add(lbSettings);
			Controls.Add(pbSettings);
			Controls.Add(kbBorder1);
			Controls.Add(kbBorder2);

			lbScan.Visible = false;
		}

		private void btnCloseX_BtnClick(object sender, EventArgs e)
		{
			BaseFrm.CloseXClick();
		}

		private void DeleteOldHistory()
		{
			// Zero days means history is kept forever, so only the label changes and nothing is
			// removed.
			if (Global.Settings.DaysToKeepHistoryItems == 0)
			{
				lbHistoryFilesOlder.Text = Strings.History_will_never_be_deleted;
				return;
			}

            if (list.Items.Count == 0)
            {
                return;
            }

			var removeHistoryFilePaths = new List<string>();
			var removeListItems = new List<BetterListViewItem>();
		    try
		    {
		        foreach (BetterListViewItem bli in list.Items)
		        {
		            var hf = (HistoryFile)bli.Tag;
		            if (hf != null)
		            {
		                // The age is truncated to whole days before comparing, e.g. with 15 days
		                // kept, 15.9 days gives 15 and is kept, while 16.2 gives 16 and is
		                // removed.
		                if ((int)(DateTime.Now - hf.TimeStarted).TotalDays > Global.Settings.DaysToKeepHistoryItems)
		                {
		                    removeHistoryFilePaths.Add(hf.FilePath);
		                    removeListItems.Add(bli);
		                }
		            }
		        }
		        // The files are deleted before the rows are removed, so if the call throws, every
		        // row stays in the list.
		        Global.Proxy.DeleteFromHistory(removeHistoryFilePaths);
		        list.Items.RemoveRange(removeListItems);
		    }
		    catch (Exception ex)
		    {
		        Logger.AppendLine(ex.ToString(), "ManageHistory:DeleteOldHistory", true);
		    }
		}

		private void btnMin_BtnClick(object sender, EventArgs e)
		{
			BaseFrm.MinimazeForm();
		}

		private void lbChange_Click(object sender, EventArgs e)
		{
			// The page stays dimmed while the modal options dialog is open; an exception from the
			// dialog is logged so UnDimAll still runs.
			BaseFrm.DimAll();

			try
			{
				using (var options = new popHistoryOptions())
				{
					options.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				Logger.AppendLine(ex.ToString(), "ManageHistory:lbChange_Click", true);
			}

			BaseFrm.UnDimAll();
			lbHistoryFilesOlder.Text = string.Format(Strings.History_files_older_than_0_days_will_be_deleted, Global.Settings.DaysToKeepHistoryItems);
			// Prunes the rows already loaded under the new retention value instead of reloading
			// the history.
			DeleteOldHistory();
		}

		private void btnBack_BtnClick(object sender, EventArgs e)
		{
			BaseFrm.ShowPage(Page.Manage);
		}

		private void ManageHistory_MouseDown(object sender, MouseEventArgs e)
		{
			BaseFrm.MoveMouse(e);
		}

		public void UpdateGui()
		{
			try
			{
				lbHistoryFilesOlder.Text = Global.Settings.DaysToKeepHistoryItems == 0 ?
					Strings.History_will_never_be_deleted :
					string.Format(Strings.History_files_older_than_0_days_will_be_deleted, Global.Settings.DaysToKeepHistoryItems);

				Cursor = Cursors.WaitCursor;
				// Rows arrive one at a time from the worker, so the list starts empty and fills
				// while the popup is shown.
				list.Items.Clear();

				if (_wait == null || _wait.IsDisposed)
				{
					_wait = new popPleaseWait(Strings.ManageHistory_bgScanHistory_DoWork_Parsing_history__please_wait___, BaseFrm);
				}

				_wait.Show();
			}
			catch (Exception ex)
			{
				Logger.AppendLine(ex.ToString(), "ManageHistory:UpdateGui", true);
			}

			// RunWorkerAsync throws if the worker is still busy, so this must not run again before
			// the previous load has completed.
			bgScanHistory.RunWorkerAsync();
			UpdateButtons();
		}

		private void UpdateButtons()
		{
		    try
		    {
                btnSelectAll.Enabled = list.Items.Count > 0;
                btnDelete.Enabled = list.CheckedItems.Count > 0;
                // Details needs a selected row, no checked rows and a selection made since the
                // last Select All or Unselect All.
                btnDetails.Enabled = list.SelectedItems.Count > 0 && list.CheckedItems.Count == 0 && _selectedReset;
                // The button reads Unselect All only when the list is non-empty and every row is
                // checked.
                btnSelectAll.Text = list.Items.Count > 0 && list.Items.Count == list.CheckedItems.Count ? Strings.btnUnselectAll : Strings.SelectAll;
		    }
		    catch (Exception ex)
		    {
		        Logger.AppendLine(ex.ToString(), "ManageHistory:UpdateButtons", true);
		    }
		}

		private void btnDetails_BtnClick(object sender, EventArgs e)
		{
			if (list.SelectedItems.Count != 1)
			{
				return;
			}
			try
			{
				var tag = list.SelectedItems[0].Tag;
				if (tag != null)
				{
					var hi = (HistoryFile)tag;
					BaseFrm.DimAll();
					using (var pop = new popScanReport(hi))
					{
						pop.ShowDialog();
					}
				}
			}
			catch (Exception ex)
			{
				Logger.AppendLine(ex.ToString(), "ManageHistory:btnDetails_BtnClick", true);
			}

			BaseFrm.UnDimAll();
			list.Focus();
		}

		private void btnSelectAll_BtnClick(object sender, EventArgs e)
		{
			// The branch is chosen by the button's current localized text, which UpdateButtons
			// keeps in step with the checked count.
			if (btnSelectAll.Text == Strings.SelectAll)
			{
				btnSelectAll.Text = Strings.btnUnselectAll;
				foreach (BetterListViewItem bli in list.Items)
				{
					bli.Checked = true;
				}
			}
			else
			{
				btnSelectAll.Text = Strings.SelectAll;
				foreach (BetterListViewItem bli in list.Items)
				{
					bli.Checked = false;
				}
			}
			_selectedReset = false;
			UpdateButtons();
		}

		private void btnDelete_BtnClick(object sender, EventArgs e)
		{
			try
			{
				// Every row's Tag is a HistoryFile set by the worker, so the cast gets the path of
				// each checked report.
				var removeHistoryFilePaths = new List<string>(list.CheckedItems.Count);
				foreach (BetterListViewItem item in list.CheckedItems)
				{
					removeHistoryFilePaths.Add(((HistoryFile) item.Tag).FilePath);
				}
				Global.Proxy.DeleteFromHistory(removeHistoryFilePaths);
				list.Items.RemoveRange(list.CheckedItems);
				list.Refresh();
			}
			catch (Exception ex)
			{
				Logger.AppendLine(ex.ToString(), "ManageHistory:btnDelete_BtnClick", true);
			}

			UpdateButtons();
		}

		private void list_ItemChecked(object sender, BetterListViewItemCheckedEventArgs eventArgs)
		{
			UpdateButtons();
		}

		private void list_DoubleClick(object sender, EventArgs e)
		{
			// A double-click goes through the same handler, so only its single-selection check
			// applies, not the enabled rules from UpdateButtons.
			btnDetails_BtnClick(null, null);
		}

		private void lbHelp_Click(object sender, EventArgs e)
		{
			Helper.Helper.GotoWeb(Global.Support);
		}

		private void bgScanHistory_DoWork(object sender, DoWorkEventArgs e)
		{
            var hist = new AvSrvEngine.History();
			var historyFilesToDelete = new List<string>();

		    foreach (var hi in hist.LoadFiles())
		    {
		        // A zero setting short-circuits the age test, so no file is ever marked for
		        // deletion.
		        if (Global.Settings.DaysToKeepHistoryItems != 0 &&
		            (int)(DateTime.Now - hi.TimeStarted).TotalDays > Global.Settings.DaysToKeepHistoryItems)
		        {
		            historyFilesToDelete.Add(hi.FilePath);
                }
		        else
		        {
		            // Reports whose scan type is None are neither listed nor deleted unless
		            // they are also expired.
		            if (hi.ScanType != TypeOfScan.None)
		            {
		                var item = new BetterListViewItem(hi.TimeStarted.ToString());
		                // The hh specifier shows hours without days, so a 25-hour scan shows as
		                // 01:00:00.
		                item.SubItems.Add(hi.Duration.ToString(@"hh\:mm\:ss"));
		                item.SubItems.Add(ScanFinished.GetScanTypeString(hi.ScanType));
		                item.SubItems.Add(GetRunTypeString(hi.RunType));
		                item.SubItems.Add(hi.FoundCount);
		                item.SubItems.Add(hi.CleanedCount);
		                item.SubItems.Add(hi.DefinitionsVersion);
		                item.Tag = hi;
						// DoWork runs off the UI thread, so each row is added on the control's
						// thread, and the worker waits until it is added.
						Invoke(new Action(() => list.Items.Add(item)));
		            }
		        }
		    }
            // Expired files are gathered during the loop and deleted in one call after all reports
            // are read.
            Global.Proxy.DeleteFromHistory(historyFilesToDelete);
		}

		private void listScan_SelectedItemsChanged(object sender, BetterListViewSelectedItemsChangedEventArgs eventArgs)
		{
			_selectedReset = true;
			UpdateButtons();
		}

		/// <summary>
		/// Runs on the UI thread after the load, so the buttons now reflect the filled list.
		/// </summary>
		private void bgScanHistory_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
		    if (e.Error != null)
		    {
		        Logger.AppendLine(e.Error.ToString(), "ManageHistory:bgScanHistory_DoWork", true);
		    }
		    try
		    {
		        if (_wait != null && !_wait.IsDisposed)
		        {
		            _wait.Close();
		        }
                Cursor = Cursors.Default;
		    }
		    catch (Exception ex)
		    {
		        Logger.AppendLine(ex.ToString(), "ManageHistory:bgScanHistory_RunWorkerCompleted", true);
		    }

			UpdateButtons();
		}

		/// <summary>
		/// Turns a run type into its localized label for the Run type column; any other value
		/// throws, which inside DoWork ends the load loop before the expired files are deleted.
		/// </summary>
		public static string GetRunTypeString(RunType runType)
		{
			switch (runType)
			{
				case RunType.Auto:
					return Strings.Active_protection;
				case RunType.Manual:
					return Strings.SettingsSO_lbManualScans;
				case RunType.Scheduler:
					return Strings.popSettings_InitializeComponent_Scheduled_scans;
				default:
					throw new ArgumentException("Unreckognized runtype argument: " + runType, runType.ToString());
			}
		}

		private void list_Click(object sender, EventArgs e)
		{
			_selectedReset = true;
			UpdateButtons();
		}
	}
}
