/*
 * Builds a page that lists ten trace categories and clears the ticked ones. Each list item's Tag
 * holds a scanner, and every scanner shares the BackgroundWorker bgClean. UpdateGui rebuilds the
 * list and runs FillListAsync on a thread-pool thread, which scans each category in turn and adds
 * only those that found something, marshalled back to the UI thread through Invoke. The clear
 * button passes the checked scanners to bgClean; DoWork calls Delete on each, and
 * RunWorkerCompleted drops the cleaned rows. Scanner events report paths to lbOperation, and
 * listHistory_CheckedItemsChanged recomputes button states after every change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using AV.History;
using AV.Properties;
using AV.Translation;
using ComponentOwl.BetterListView;
using ComponentFactory.Krypton.Toolkit;
using Helper;

namespace AV
{
    [SuppressMessage("ReSharper", "LocalizableElement")]
    public partial class ToolsHistory : UserControl
    {
        /// <summary>
        /// Must be set before any button, mouse or scan handler runs; it owns navigation, window
        /// moves, the trial notice and the wait popup's owner.
        /// </summary>
        public BaseForm BaseFrm { private get; set; }
        /// <summary>
        /// One popup is reused across scans and recreated only when null or disposed;
        /// OnOperationCompleted closes it.
        /// </summary>
        private popPleaseWait _wait;
        /// <summary>
        /// Both delegates exist to marshal picture and label updates from background threads onto
        /// the UI thread.
        /// </summary>
        private delegate void ChangePicture(Image img);
        private delegate void ShowOperation(string operation);

        public ToolsHistory()
        {
            InitializeComponent();
            lbSystemTools.Text = Strings.Tools_lbSystemTools;
            lbSystemToolsLongText.Text = Strings.Tools_lbSystemToolsLongText;
            lbHistoryCleaner.Text = Strings.Tools_lbHistoryCleaner;
            lbClearSearch.Text = Strings.ToolsHistory_Clear_search_and_browse_hist;
            kryptonWrapLabel1.Text = Strings.ToolsHistory_InitializeComponent_History_items_that_can_be_cleaned;

            btnSelectAll.Text = Strings.SelectAll;
            btnUnselectAll.Text = Strings.btnUnselectAll;
            btnClearHistory.Text = Strings.btnClearHistory;
            btnBack.Text = Strings.Back;
            lbHelp.Text = Strings.btnHelp;

            // Designer widths are rescaled here; with DpiRatio 1.25 the columns become 312
            // (250*1.25 truncated by the cast) and 570.
            colName.Width = (int)(250*BaseForm.DpiRatio);
            colDescription.Width = (int)(456 * BaseForm.DpiRatio);

            SetSkin();
        }
        private void SetSkin()
        {
            lbSystemTools.StateCommon.TextColor = Skin.LinksTextColor;
            lbSystemToolsLongText.StateCommon.TextColor =
                lbHistoryCleaner.StateCommon.TextColor =
               lbClearSearch.StateCommon.TextColor =
               kryptonWrapLabel1.StateCommon.TextColor =
               lbOperation.StateCommon.TextColor =
               lbHelp.StateCommon.TextColor = Skin.GlobalTextColor;
        }

        public void UpdateGui()
        {
            btnClearHistory.Enabled = false;
            // While a cleaning run is active the current list is kept untouched, so the clear
            // button simply stays disabled.
            if (bgClean.IsBusy) return;

            listHistory.CheckedItemsChanged -= listHistory_CheckedItemsChanged;
            listHistory.Items.Clear();
            lbOperation.Text = string.Empty;
            btnBack.Enabled = false;
            var cookiesScanner = new ExplorerCookies(bgClean);
            var explorerMruScanner = new ExplorerMru(bgClean);
            var fontsChacheScanner = new FontsCache(bgClean);
            var ieCacheScanner = new IeCache(bgClean);
            var recentScanner = new Recent(bgClean);
            var remoteDesktopCacheScanner = new RemoteDesktopCache(bgClean);
            var searchHistoryScanner = new SearchHistory(bgClean);
            var startRunScanner = new StartRun(bgClean);
            var winTempFilesScanner = new WinTempFiles(bgClean);
            var appTempFilesScanner = new AppTempFiles(bgClean);
            // Every category starts checked; the Tag scanner is read back later by FillListAsync
            // and btnClearHistory_BtnClick.
            BetterListViewItem item01 = new BetterListViewItem(Strings.TxtCookies) { Checked = true, Tag = cookiesScanner };
            item01.SubItems.Add(Strings.TxtDeleteIeCookies);
            BetterListViewItem item02 = new BetterListViewItem(Strings.TxtExplorerMRU) { Checked = true, Tag = explorerMruScanner };
            item02.SubItems.Add(Strings.TxtClearsMostRecent);
            BetterListViewItem item03 = new BetterListViewItem(Strings.TxtFontCache) { Checked = true, Tag = fontsChacheScanner };
            item03.SubItems.Add(Strings.TxtRemovesFontCache);
            BetterListViewItem item04 = new BetterListViewItem(Strings.TxtInternetCache) { Checked = true, Tag = ieCacheScanner };
            item04.SubItems.Add(Strings.TxtRemoveIeCache);
            BetterListViewItem item05 = new BetterListViewItem(Strings.TxtRecentFiles) { Checked = true, Tag = recentScanner };
            item05.SubItems.Add(Strings.TxtRemoveRecentCache);
            BetterListViewItem item06 = new BetterListViewItem(Strings.TxtRemoteDesktopCache) { Checked = true, Tag = remoteDesktopCacheScanner };
            item06.SubItems.Add(Strings.TxtClearRemoteCache);
            BetterListViewItem item07 = new BetterListViewItem(Strings.TxtSearch) { Checked = true, Tag = searchHistoryScanner };
            item07.SubItems.Add(Strings.TxtClearWindowsSearch);
            BetterListViewItem item08 = new BetterListViewItem(Strings.TxtStartRun) { Checked = true, Tag = startRunScanner };
            item08.SubItems.Add(Strings.TxtClearsRun);
            BetterListViewItem item09 = new BetterListViewItem(Strings.TxtWinTemp) { Checked = true, Tag = winTempFilesScanner };
            item09.SubItems.Add(Strings.TxtRemovesWinTemp);
            BetterListViewItem item10 = new BetterListViewItem(Strings.TxtAppTemp) { Checked = true, Tag = appTempFilesScanner };
            item10.SubItems.Add(Strings.TxtRemoveAppTemp);
            BetterListViewItem[] items = { item01, item02, item03, item04, item05, item06, item07, item08, item09, item10 };

            // Both events share one display path; they may fire off the UI thread, which is why
            // the handlers use Invoke.
            cookiesScanner.ItemFound += OnItemFound;
            cookiesScanner.ItemDeleted += OnItemDeleted;
            explorerMruScanner.ItemFound += OnItemFound;
            explorerMruScanner.ItemDeleted += OnItemDeleted;
            fontsChacheScanner.ItemFound += OnItemFound;
            fontsChacheScanner.ItemDeleted += OnItemDeleted;
            ieCacheScanner.ItemFound += OnItemFound;
            ieCacheScanner.ItemDeleted += OnItemDeleted;
            recentScanner.ItemFound += OnItemFound;
            recentScanner.ItemDeleted += OnItemDeleted;
            remoteDesktopCacheScanner.ItemFound += OnItemFound;
            remoteDesktopCacheScanner.ItemDeleted += OnItemDeleted;
            searchHistoryScanner.ItemFound += OnItemFound;
            searchHistoryScanner.ItemDeleted += OnItemDeleted;
            startRunScanner.ItemFound += OnItemFound;
            startRunScanner.ItemDeleted += OnItemDeleted;
            winTempFilesScanner.ItemFound += OnItemFound;
            winTempFilesScanner.ItemDeleted += OnItemDeleted;
            appTempFilesScanner.ItemFound += OnItemFound;
            appTempFilesScanner.ItemDeleted += OnItemDeleted;
            listHistory.CheckedItemsChanged += listHistory_CheckedItemsChanged;
            // Called directly to set buttons for the now empty list: with 0 items all three
            // conditions are false, so every button is disabled.
            listHistory_CheckedItemsChanged(this, null);
            // Delegate BeginInvoke runs the scan on a pool thread; the delegate itself is passed
            // as state so the callback can call EndInvoke on it.
            Action<BetterListViewItem[]> fillListAsyncDelegate = FillListAsync;
            fillListAsyncDelegate.BeginInvoke(items, OnOperationCompleted, fillListAsyncDelegate);

            if (_wait == null || _wait.IsDisposed)
                _wait = new popPleaseWait(Strings.ManageHistory_bgScanHistory_DoWork_Parsing_history__please_wait___, BaseFrm);
            _wait.Show();
        }
        /// <summary>
        /// Runs on the pool thread once FillListAsync returns; EndInvoke rethrows any exception the
        /// scan raised, which is logged here: on this thread it would end the program, and it is
        /// what happens when the page is closed before its scan ends.
        /// </summary>
        private void OnOperationCompleted(IAsyncResult ar)
        {
            try
            {
                Invoke(new Action(() => _wait.Close()));
                ((Action<BetterListViewItem[]>) ar.AsyncState).EndInvoke(ar);
            }
            catch (Exception ex)
            {
                Logger.AppendLine(ex.Message, "ToolsHistory.OnOperationCompleted", true);
            }
        }

        private void FillListAsync(BetterListViewItem[] items)
        {
            try
            {
                // Invoke is required for every control access here because this method never runs
                // on the UI thread.
                Invoke(new Action(() => Cursor = Cursors.WaitCursor));
                foreach (BetterListViewItem item in items)
                {
                    var scanner = (ScannerBase)item.Tag;
                    // Categories are scanned one after another; a category appears only if
                    // GetItems returns true and Count is above 0, so empty or failed ones are
                    // never offered for cleaning.
                    if (scanner.GetItems() && scanner.Count > 0)
                    {
                        Invoke(new Action<BetterListViewItem>(itm => listHistory.Items.Add(itm)), item);
                    }
                }
            }
            finally
            {
                // The finally block restores the cursor and Back even if a scanner throws, so the
                // page is not left locked.
                Invoke(new Action(() =>
                {
                    Cursor = Cursors.Default;
                    // With no categories found, Clear and Unselect All stay disabled.
                    if (listHistory.CheckedItems.Count > 0) btnClearHistory.Enabled = true;
                    if (listHistory.Items.Count > 0) btnUnselectAll.Enabled = true;
                    btnBack.Enabled = true;
                }));
            }
        }

        private void OnItemDeleted(string filepath, ScannerBase scanner)
        {
            // Invoke blocks the reporting thread until the label is updated.
            Invoke(new ShowOperation(OnShowOperation), filepath);
        }

        private void OnShowOperation(string operation)
        {
            lbOperation.Text = operation;
        }

        private void OnItemFound(string filepath, ScannerBase scanner)
        {
            Invoke(new ShowOperation(OnShowOperation), filepath);
        }

        /// <summary>
        /// Adds shared header controls to this page; WinForms moves a control to its new parent, so
        /// they leave whichever page held them before. The scan label is hidden on this page.
        /// </summary>
        public ToolsHistory(KryptonWrapLabel lbOverview, KryptonWrapLabel lbScan, KryptonWrapLabel lbManage, KryptonWrapLabel lbTools, KryptonWrapLabel lbVer, 
            KryptonWrapLabel lbDotCom, KryptonWrapLabel lbSettings, PictureBox pbSettings, KryptonBorderEdge kbBorder1, KryptonBorderEdge kbBorder2)
            : this()
        {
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

        private void btnCloseX_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.CloseXClick();
        }

        private void btnMin_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.MinimazeForm();
        }

        private void ToolsHistory_MouseDown(object sender, MouseEventArgs e)
        {
            BaseFrm.MoveMouse(e);
        }

        private void btnBack_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.ShowPage(Page.Tools);
        }

        private void btnClearHistory_BtnClick(object sender, EventArgs e)
        {
            // Registered users skip this check; otherwise an expired trial stops cleaning before
            // any control is disabled.
            if (!Global.IsRegistered && Global.TrialExpired)
            {
                BaseFrm.ShowTrialExpired();
                return;
            }
            var selected = new List<ScannerBase>();
            foreach (var item in listHistory.Items)
            {
                // Only ticked rows are cleaned; their Tag is the scanner created in UpdateGui.
                if (item.Checked) selected.Add(item.Tag as ScannerBase);
            }

            // Everything is locked so the checked set cannot change while the worker runs;
            // RunWorkerCompleted re-enables all but Clear, whose state it recomputes.
            listHistory.Enabled = false;
            btnBack.Enabled = false;
            btnSelectAll.Enabled = false;
            btnUnselectAll.Enabled = false;
            btnClearHistory.Enabled = false;
            bgClean.RunWorkerAsync(selected);
        }

        private void bgClean_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. The first picture change waits for the UI thread, the
            // second is only queued, so deletion starts without waiting for it.
            Invoke(new ChangePicture(OnChangePicture), Resources.Tools_scanning);
            var scanners = e.Argument as List<ScannerBase>;
            BeginInvoke(new ChangePicture(OnChangePicture), Resources.cleanning);
            // Scanners delete in list order, one at a time, on this background thread.
            foreach (var scanner in scanners)
            {
                scanner.Delete();
            }
        }
        private void OnChangePicture(Image img)
        {
            pbOperation.Image = img;
        }

        private void bgClean_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread, so controls are set directly.
            pbOperation.Image = Resources.Tools_History_Cleaner_active;
            lbOperation.Text = e.Error == null ? Strings.ToolsHistory_Your_history_has_been_cleaned : e.Error.Message;
            listHistory.Enabled = true;
            btnBack.Enabled = true;
            btnSelectAll.Enabled = true;
            btnUnselectAll.Enabled = true;
            // The list was disabled during cleaning, so after a successful run the rows still
            // checked are exactly the ones just cleaned.
            if (e.Error == null)
            {
                foreach (var item in listHistory.CheckedItems)
                {
                    listHistory.Items.Remove(item);
                }
            }
            // Recomputes buttons for what remains: for example, 4 rows with 3 cleaned leave 1
            // unchecked row, so Clear and Unselect All are off and Select All is on (0 < 1).
            listHistory_CheckedItemsChanged(null,null);
        }

        private void btnUnselectAll_BtnClick(object sender, EventArgs e)
        {
            SelectUnselectAll(false);
        }

        private void btnSelectAll_BtnClick(object sender, EventArgs e)
        {
            SelectUnselectAll(true);
        }
        /// <summary>
        /// Recalculation happens only if at least one row changed; Select All on an already fully
        /// checked list does nothing further.
        /// </summary>
        private void SelectUnselectAll(bool select)
        {
            var refresh = false;
            foreach (var item in listHistory.Items)
            {
                if (item.Checked != select) refresh = true;
                item.Checked = select;
            }
            if (refresh) listHistory_CheckedItemsChanged(this, null);
        }

        private void lbHelp_Click(object sender, EventArgs e)
        {
            Helper.Helper.GotoWeb(Global.Support);
        }

        private void listHistory_CheckedItemsChanged(object sender, BetterListViewCheckedItemsChangedEventArgs eventArgs)
        {
            // Select All is offered while any row is unchecked, and Clear and Unselect All while
            // any row is checked.
            btnClearHistory.Enabled = listHistory.CheckedItems.Count > 0;
            btnSelectAll.Enabled = listHistory.CheckedItems.Count < listHistory.Items.Count;
            btnUnselectAll.Enabled = listHistory.CheckedItems.Count > 0;
        }

    }
}
