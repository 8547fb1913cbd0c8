/*
 * Lets the user build the folder list for one scheduled custom scan and stores it in a text file
 * whose name is a prefix followed by the schedule's Guid. The constructor settles the Guid, builds
 * that path and loads any existing file into the checkbox list, one folder per line. Browse adds a
 * picked folder unless it is already listed, and Remove drops the checked entries. Apply rewrites
 * the whole file from the list and closes with OK. After every change, Apply is enabled only while
 * the list has entries, and Remove only while something is checked.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using AV.Translation;
using ComponentOwl.BetterListView;
using Helper;

#endregion

namespace AV
{
    public class popSchedulerCustomScanSettings : Form
    {
        /// <summary>
        /// Chains to the Guid constructor with a fresh Guid, so the dialog gets its own list file
        /// path.
        /// </summary>
        public popSchedulerCustomScanSettings()
            : this(Guid.NewGuid())
        {
        }

        public popSchedulerCustomScanSettings(Guid guid)
        {
            InitializeComponent();

            // Guid.Empty is replaced with a new Guid, so the file name below is always built from
            // a non-empty Guid.
            if (guid == Guid.Empty)
                Guid = Guid.NewGuid();
            else
                Guid = guid;

            // The Guid is appended in its default hyphenated form, so each schedule maps to
            // exactly one file.
            _filePath = Helper.Helper.ScanFolderListFileSchedulerPrefix + Guid;

            btnBrowseFolders.Text = Strings.btnBrowseFolders;
            bnRemoveFolder.Text = Strings.Scan_Remove_folder;
            btnApply.Text = Strings.btnApply;

            if (File.Exists(_filePath))
            {
                // Every line read, including a blank one, becomes an item whose text and tag are
                // both that line.
                listFiles.Items.Clear();

                using (TextReader tr = new StreamReader(_filePath))
                {
                    string line;

                    while ((line = tr.ReadLine()) != null)
                    {
                        BetterListViewItem item = listFiles.Items.Add(line);
                        item.Tag = line;
                    }
                }
            }

            btnApply.Enabled = listFiles.Items.Count > 0;
        }

        /// <summary>
        /// Public, and holds the Guid the file path was built from.
        /// </summary>
        public Guid Guid;
        string _filePath;

        #region Window

        private void btnCloseX_BtnClick(object sender, EventArgs e)
        {
            Close();
        }

        private void SaveSettings()
        {
            // Opened with append set to false, so the file is overwritten and any folders removed
            // from the list disappear from it.
            using (TextWriter tw = new StreamWriter(_filePath, false))
            {
                foreach (BetterListViewItem item in listFiles.Items)
                {
                    string s;
                    if ((s = item.Text) != null)
                        tw.WriteLine(s);
                }
            }
        }

        private void popSchedulerCustomScanSettings_MouseMove(object sender, MouseEventArgs e)
        {
            Window.Move(Handle, e.X, e.Y);
        }

        #endregion

        #region Files

        private void bnRemoveFolder_BtnClick(object sender, EventArgs e)
        {
            if (listFiles.CheckedItems.Count == 0)
                return;

            // All checked items are removed together, and both buttons are then recomputed from
            // what is left.
            listFiles.Items.RemoveRange(listFiles.CheckedItems);
            bnRemoveFolder.Enabled = listFiles.CheckedItems.Count > 0;
            btnApply.Enabled = listFiles.Items.Count > 0;
        }

        private void btnBrowseFolder_BtnClick(object sender, EventArgs e)
        {
            // Falls back to the MyComputer special folder when no last folder is remembered or
            // that folder no longer exists.
            if (string.IsNullOrEmpty(Config.LastFolderPath) || !Directory.Exists(Config.LastFolderPath))
                folderBrowser.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
            else
                folderBrowser.SelectedPath = Config.LastFolderPath;

            if (folderBrowser.ShowDialog() != DialogResult.OK)
                return;

            // Remembered even when the folder turns out to be a duplicate, so the next browse
            // starts there.
            Config.LastFolderPath = folderBrowser.SelectedPath;

            // Items added here get no Tag, unlike loaded ones; SaveSettings writes Text, so both
            // kinds are saved alike.
            if (!FolderAlreadyAdded(folderBrowser.SelectedPath))
                listFiles.Items.Add(folderBrowser.SelectedPath);

            btnApply.Enabled = listFiles.Items.Count > 0;
        }

        bool FolderAlreadyAdded(string folder)
        {
            foreach (BetterListViewItem item in listFiles.Items)
            {
                // Compared ignoring case under the current culture, so "C:\Data" and "c:\data"
                // count as the same folder.
                if (string.Equals(folder, item.Text, StringComparison.CurrentCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        private void listFiles_ItemChecked(object sender, BetterListViewItemCheckedEventArgs eventArgs)
        {
            bnRemoveFolder.Enabled = listFiles.CheckedItems.Count > 0;
        }

        #endregion


        private void btnApply_Click(object sender, EventArgs e)
        {
            SaveSettings();
            // Setting DialogResult closes the modal form, and only after the file has been
            // written.
            DialogResult = DialogResult.OK;
        }

        #region Designer

        private System.ComponentModel.IContainer components;
        private Buttons.CloseMin btnCloseX;
        private BetterListView listFiles;
        private Buttons.TabSettings bnRemoveFolder;
        private Buttons.TabSettings btnBrowseFolders;
        private FolderBrowserDialog folderBrowser;
        private Buttons.TabSettings btnApply;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCloseX = new Buttons.CloseMin();
            this.listFiles = new BetterListView();
            this.bnRemoveFolder = new Buttons.TabSettings();
            this.btnBrowseFolders = new Buttons.TabSettings();
            this.folderBrowser = new FolderBrowserDialog();
            this.btnApply = new Buttons.TabSettings();
            ((System.ComponentModel.ISupportInitialize)(this.listFiles)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCloseX
            // 
            this.btnCloseX.BackColor = Color.Transparent;
            this.btnCloseX.Cursor = Cursors.Hand;
            this.btnCloseX.Location = new Point(353, 2);
            this.btnCloseX.Name = "btnCloseX";
            this.btnCloseX.Size = new Size(45, 20);
            this.btnCloseX.TabIndex = 109;
            this.btnCloseX.BtnClick += new EventHandler(this.btnCloseX_BtnClick);
            // 
            // listFiles
            // 
            this.listFiles.CheckBoxes = BetterListViewCheckBoxes.TwoState;
            this.listFiles.Location = new Point(12, 54);
            this.listFiles.Name = "listFiles";
            this.listFiles.Size = new Size(376, 200);
            this.listFiles.TabIndex = 236;
            this.listFiles.ItemChecked += new BetterListViewItemCheckedEventHandler(this.listFiles_ItemChecked);
            // 
            // bnRemoveFolder
            // 
            this.bnRemoveFolder.ColorText = Color.Black;
            this.bnRemoveFolder.Enabled = false;
            this.bnRemoveFolder.Font = new Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.bnRemoveFolder.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            this.bnRemoveFolder.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            this.bnRemoveFolder.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            this.bnRemoveFolder.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            this.bnRemoveFolder.Location = new Point(12, 260);
            this.bnRemoveFolder.Name = "bnRemoveFolder";
            this.bnRemoveFolder.Size = new Size(100, 25);
            this.bnRemoveFolder.TabIndex = 257;
            this.bnRemoveFolder.BtnClick += new EventHandler(this.bnRemoveFolder_BtnClick);
            // 
            // btnBrowseFolders
            // 
            this.btnBrowseFolders.ColorText = Color.Black;
            this.btnBrowseFolders.Font = new Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.btnBrowseFolders.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            this.btnBrowseFolders.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            this.btnBrowseFolders.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            this.btnBrowseFolders.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            this.btnBrowseFolders.Location = new Point(128, 260);
            this.btnBrowseFolders.Name = "btnBrowseFolders";
            this.btnBrowseFolders.Size = new Size(100, 25);
            this.btnBrowseFolders.TabIndex = 256;
            this.btnBrowseFolders.BtnClick += new EventHandler(this.btnBrowseFolder_BtnClick);
            // 
            // folderBrowser
            // 
            this.folderBrowser.ShowNewFolderButton = false;
            // 
            // btnApply
            // 
            this.btnApply.ColorText = Color.Black;
            this.btnApply.Font = new Font("Trebuchet MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.btnApply.ImageDisabled = Properties.Resources.TabSettings_Disabled;
            this.btnApply.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
            this.btnApply.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
            this.btnApply.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
            this.btnApply.Location = new Point(288, 260);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(100, 25);
            this.btnApply.TabIndex = 256;
            this.btnApply.BtnClick += new EventHandler(this.btnApply_Click);
            // 
            // popSchedulerCustomScanSettings
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackgroundImage = Properties.Resources.popHistoryOptions;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(400, 300);
            this.Controls.Add(this.bnRemoveFolder);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnBrowseFolders);
            this.Controls.Add(this.listFiles);
            this.Controls.Add(this.btnCloseX);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "popSchedulerCustomScanSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "popSchedulerCustomScanSettings";
            this.MouseMove += new MouseEventHandler(this.popSchedulerCustomScanSettings_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.listFiles)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
