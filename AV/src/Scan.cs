/*
 * Custom-scan page: the user builds a list of folders that is kept in a list file, one path per
 * line. Adding or removing a folder rewrites that file with SaveListItems and then calls
 * UpdateGui, which clears the view and reloads it from the file, so the file is the source of
 * truth. Almost every action goes through BaseFrm for dimming, page switches and the trial notice,
 * so it must be assigned before any handler runs. Starting a scan checks the trial, requires at
 * least one folder when rbC is checked, and then hands off to the scan-in-progress page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AV.Buttons;
using ComponentFactory.Krypton.Toolkit;
using Helper;
using Global = Helper.Global;
using AvSrvEngine;
using ComponentOwl.BetterListView;

namespace AV
{
	public class Scan : UserControl
	{
		/// <summary>
		/// Holds designer components such as timer1; Dispose releases them.
		/// </summary>
		private IContainer components;
		private CloseMin btnCloseX;
		private CloseMin btnMin;
		private KryptonWrapLabel lbScanYourComputer;
		private KryptonWrapLabel lbQuick;
		private KryptonRadioButton rbQ;
		private KryptonRadioButton rbD;
		private KryptonWrapLabel lbDeep;
		private KryptonWrapLabel lbCustom;
		private KryptonWrapLabel lbQuickSubtitle;
		private KryptonWrapLabel lbDeepSubtitle;
		private KryptonWrapLabel lbCustomSubtitle;
		private RedRegister btnScanNow;
		private KryptonWrapLabel lbScanOptions;
		private FolderBrowserDialog folderBrowser;
		/// <summary>
		/// Each folder item carries its path in both Text and Tag; duplicate checks read Text,
		/// saving reads Tag.
		/// </summary>
		private BetterListView listFiles;
		private TabSettings btnBrowseFolders;
		private OpenFileDialog fileBrowser;
		private BackgroundWorker scanFolderBg;
		public KryptonWrapLabel lbPhone;
		private TabSettings bnRemoveFolder;
		private System.Windows.Forms.Timer timer1;
		public KryptonWrapLabel lbHelp;
		public KryptonRadioButton rbC;
		private TabSettings btnBack;
		private PictureBox pbHeartBeat;
		private PictureBox pbHelp;

		public Scan()
		{
			InitializeComponent();
			lbScanYourComputer.Text = Translation.Strings.Custom_scan.ToUpper();
			lbQuick.Text = Translation.Strings.Quick_scan;
			lbDeep.Text = Translation.Strings.Deep_scan;
			lbCustom.Text = Translation.Strings.Scheduler_btnCustomize;
			lbQuickSubtitle.Text = Translation.Strings.Scan_lbQuickSubtitle;
			lbDeepSubtitle.Text = Translation.Strings.Scan_lbDeepSubtitle;
			// Drops the first and last character of the translated subtitle, e.g. "(abc)" becomes
			// "abc"; the string needs at least two characters or Substring throws.
			lbCustomSubtitle.Text = Translation.Strings.Scan_lbCustomSubtitle.Substring(1, Translation.Strings.Scan_lbCustomSubtitle.Length - 2);
			lbScanOptions.Text = Translation.Strings.Scan_options;
			btnBrowseFolders.Text = Translation.Strings.btnBrowseFolders;
			btnScanNow.Text = Translation.Strings.btnScanNow;
			bnRemoveFolder.Text = Translation.Strings.Scan_Remove_folder;
			lbHelp.Text = Translation.Strings.btnHelp;
			btnBack.Text = Translation.Strings.Back;
			// Runs after InitializeComponent, so these skin colours replace the colours set in the
			// designer.
			SetSkin();
		}

		private void SetSkin()
		{
			lbScanYourComputer.StateCommon.TextColor = Skin.LinksTextColor;
			lbQuick.StateCommon.TextColor =
				lbDeep.StateCommon.TextColor =
				lbCustom.StateCommon.TextColor =
				lbQuickSubtitle.StateCommon.TextColor =
				lbDeepSubtitle.StateCommon.TextColor =
				lbCustomSubtitle.StateCommon.TextColor =
				lbScanOptions.StateCommon.TextColor =
				lbHelp.StateCommon.TextColor = Skin.GlobalTextColor;

		}

		/// <summary>
		/// Moves the shared header controls into this page, since a Windows Forms control has only
		/// one parent, and then hides the navigation labels and the help icon on this page.
		/// </summary>
		public Scan(KryptonWrapLabel lbOverview, KryptonWrapLabel lbScan, KryptonWrapLabel lbManage, KryptonWrapLabel lbTools, KryptonWrapLabel lbVer, KryptonWrapLabel lbDotCom, KryptonWrapLabel lbSettings, PictureBox pbSettings)
			: this()
		{

			Controls.Add(lbOverview);
			Controls.Add(lbScan);
			Controls.Add(lbManage);
			Controls.Add(lbTools);
			Controls.Add(lbVer);
			Controls.Add(lbDotCom);
			Controls.Add(lbSettings);
			Controls.Add(pbHelp);
			Controls.Add(pbSettings);

			lbOverview.Visible = lbManage.Visible = lbTools.Visible = lbScan.Visible = pbHelp.Visible = false;
		}



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Has no public getter; callers only assign it, and the handlers read it.
		/// </summary>
		public BaseForm BaseFrm { private get; set; }

		/// <summary>
		/// Close the X
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCloseX_BtnClick(object sender, EventArgs e)
		{
			BaseFrm.CloseXClick();
		}

		/// <summary>
		/// Minimize
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnMin_BtnClick(object sender, EventArgs e)
		{
			BaseFrm.MinimazeForm();
		}

		/// <summary>
		/// Show settings
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lbScanOptions_Click(object sender, EventArgs e)
		{
			// When the engine state is Error, the settings dialog is not opened.
			if (Global.Proxy.SavapiState == AvSrvEngine.SavapiHelper.SavapiState.Error)
			{
				return;
			}

			// ShowDialog blocks until the popup closes, so UnDimAll runs only after the user
			// dismisses it.
			BaseFrm.DimAll();
			popSettings pop = new popSettings(this, BaseFrm);
			pop.ShowDialog();
			BaseFrm.UnDimAll();
		}

		/// <summary>
		/// Launch scan
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void btnScanNow_BtnClick(object sender, EventArgs e)
		{
			//check if we are trial disabled
			if (!Global.IsRegistered && Global.TrialExpired)
			{
				BaseFrm.ShowTrialExpired();
				return;
			}

			//There must be at least one folder to scan
			if (rbC.Checked && listFiles.Items.Count == 0)
			{
				// The dim and undim pair wraps the modal notice, the same as in the settings
				// handler.
				BaseFrm.DimAll();
				popPlease pop = new popPlease(Translation.Strings.Scan_btnScanNow_BtnClick_Please_select_items_to_scan);
				pop.ShowDialog();
				BaseFrm.UnDimAll();
				return;
			}

			ScanType scanType = null;
			// The scan type comes from the overview page's drop-down text, not from this page's
			// radio buttons; e.g. "deep" maps to TypeOfScan.Full, and any other value leaves
			// scanType null.
			var scanTypeTag = BaseFrm.PgOverview.PickScanTypeText(BaseFrm.PgOverview.cScanTypeDrop.Text);
			if (scanTypeTag != null)
				switch (scanTypeTag)
				{
					case "quick":
						scanType = new ScanType(TypeOfScan.Quick);
						break;
					case "deep":
						scanType = new ScanType(TypeOfScan.Full);
						break;
					case "custom":
						scanType = new ScanType(TypeOfScan.Custom);
						break;
				}

			// With a null scanType, no scan is started, but the page below still switches to
			// ScanInProgress.
			if (scanType != null)
				BaseFrm.PgScanInProgress.StartScan(scanType, RunType.Manual);

			BaseFrm.ShowPage(Page.ScanInProgress);
		}

		/// <summary>
		/// Scan the file in the background worker
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void scanFolderBg_DoWork(object sender, DoWorkEventArgs e)
		{
			// Expects a FileScanner as the worker argument; the file and folder totals returned
			// through the out parameters are discarded.
			var fileScanner = e.Argument as FileScanner;
			var bgWorker = sender as BackgroundWorker;

			int mTotalFiles;
			int mTotalDirs;
			fileScanner.RecurseSelectedDirectory(0, out mTotalFiles, out mTotalDirs, bgWorker, 0);
		}

		/// <summary>
		/// Open a folder to scan
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnBrowseFolder_BtnClick(object sender, EventArgs e)
		{
			// Falls back to the My Computer special folder when no last path is stored or that
			// folder no longer exists.
			if (string.IsNullOrEmpty(Config.LastFolderPath) || !Directory.Exists(Config.LastFolderPath))
			{
				folderBrowser.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
			}
			else
				folderBrowser.SelectedPath = Config.LastFolderPath;

			if (folderBrowser.ShowDialog() != DialogResult.OK) return;

			// The chosen path is remembered even if it turns out to be a duplicate.
			Config.LastFolderPath = folderBrowser.SelectedPath;

			// Comparison ignores case, so "C:\Data" and "c:\data" count as one entry; a duplicate
			// is silently skipped.
			if (!FolderAlreadyAdded(folderBrowser.SelectedPath))
			{
				var item = listFiles.Items.Add(folderBrowser.SelectedPath);
				// SaveListItems writes only items whose Tag is a string, so the Tag must be set
				// for the folder to persist.
				item.Tag = folderBrowser.SelectedPath;
				// Save first, because UpdateGui clears the list and reloads it from the file.
				SaveListItems();
				UpdateGui();
			}
		}

		/// <summary>
		/// Check if folder already added in the list
		/// </summary>
		/// <param name="folder"></param>
		/// <returns></returns>
		private bool FolderAlreadyAdded(string folder)
		{
			return listFiles.Items.Any(item => string.Equals(folder, item.Text, StringComparison.CurrentCultureIgnoreCase));
		}

		
		private void SaveListItems()
		{
			// The false argument truncates the file, so it is rewritten in full each time; an
			// empty list leaves an empty file.
			using (TextWriter tw = new StreamWriter(Helper.Helper.ScanFolderListFile, false))
			{
				foreach (BetterListViewItem item in listFiles.Items)
				{
					string text = item.Tag as string;
					if (text != null)
						tw.WriteLine(text);
				}
			}
		}

		/// <summary>
		/// Open a file to scan
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnBrowseFiles_BtnClick(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(Config.LastFilePath) || !Directory.Exists(Config.LastFilePath))
			{
				fileBrowser.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
			}
			else
				fileBrowser.InitialDirectory = Config.LastFilePath;

			if (fileBrowser.ShowDialog() != DialogResult.OK) return;

			// Stores the directory of the picked file; the item is added without a Tag, so
			// SaveListItems does not write it.
			Config.LastFilePath = Path.GetDirectoryName(fileBrowser.FileName);
			listFiles.Items.Add(fileBrowser.FileName);
		}

		/// <summary>
		/// Si quick scan sélectionné, désactiver les autres options
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rbQ_CheckedChanged(object sender, EventArgs e)
		{
			EnableDisableExtraOptions(false);
		}

		
		/// <summary>
		/// The remove button is enabled only when enable is true and at least one item is checked.
		/// </summary>
		private void EnableDisableExtraOptions(bool enable)
		{
			btnBrowseFolders.Enabled = enable;
			listFiles.Enabled = enable;

			bnRemoveFolder.Enabled = listFiles.CheckedItems.Count > 0 ? enable : false;

			btnBrowseFolders.Enabled = enable;
		}

		/// <summary>
		/// Si deep scan sélectionné, désactiver les autres options
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rbD_CheckedChanged(object sender, EventArgs e)
		{
			EnableDisableExtraOptions(false);
		}

		/// <summary>
		/// Si custom scan sélectionné, activer les autres options
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rbC_CheckedChanged(object sender, EventArgs e)
		{
			EnableDisableExtraOptions(true);
		}

		/// <summary>
		/// Update the gui
		/// </summary>
		internal void UpdateGui()
		{
			// When the trial has expired, it shows the notice and returns without rebuilding the
			// list.
			if (!Global.IsRegistered && Global.TrialExpired)
			{
				BaseFrm.ShowTrialExpired();
				return;
			}

			// The custom radio button alone decides whether the browse and remove controls are
			// usable.
			EnableDisableExtraOptions(rbC.Checked);

			//reconstruis la liste de l'UI
			if (File.Exists(Helper.Helper.ScanFolderListFile))
			{
				// The list is cleared only when the file exists; otherwise the current items stay.
				// Each line, blank ones included, becomes an item with the same Text and Tag.
				listFiles.Items.Clear();
				using (TextReader tr = new StreamReader(Helper.Helper.ScanFolderListFile))
				{
					String line;
					while ((line = tr.ReadLine()) != null)
					{
						var item = listFiles.Items.Add(line);
						item.Tag = line;
					}
				}
			}
			// The picture shows the disabled image for an empty list and the enabled one
			// otherwise.
			pbHeartBeat.Image = listFiles.Items.Count == 0 ? Properties.Resources.h_disabled_custom : Properties.Resources.h_enabled_custom;
			// Calls the check handler directly to resync the remove button; the handler never
			// reads its arguments, so nulls are fine.
			listFiles_ItemChecked(null, null);
		}

		/// <summary>
		/// Allow moving the window when holding down the mouse on the panel
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Scan_MouseDown(object sender, MouseEventArgs e)
		{
			// Hands the mouse event to the base form, which moves the window.
			BaseFrm.MoveMouse(e);
		}


		private void lbHelp_Click(object sender, EventArgs e)
		{
			// Opens the support address held in Global.Support.
			Helper.Helper.GotoWeb(Global.Support);
		}

		private void bnRemoveFolder_BtnClick(object sender, EventArgs e)
		{
			if (listFiles.CheckedItems.Count == 0)
				return;

			// Removes every checked item from the view.
			foreach (BetterListViewItem item in listFiles.CheckedItems)
			{
				listFiles.Items.Remove(item);

			}

			// Persists the remaining items and then reloads the view from the file.
			SaveListItems();
			UpdateGui();

		}

		private void listFiles_ItemChecked(object sender, BetterListViewItemCheckedEventArgs eventArgs)
		{
			// Enables removal whenever at least one item is checked.
			bnRemoveFolder.Enabled = listFiles.CheckedItems.Count > 0;
		}

		/// <summary>
		/// Show help
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pbHelp_Click(object sender, EventArgs e)
		{
			// Opens the help overlay for this page.
			BaseFrm.OpenTransparentHelp(this);
		}

		/// <summary>
		/// Return to the overview page
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnBack_BtnClick(object sender, EventArgs e)
		{
			// Switches back to the overview page without saving anything else.
			BaseFrm.ShowPage(Page.Overview);
		}

		/// <summary>
		/// Builds the controls and wires the handlers. Texts and colours set here are replaced by
		/// the constructor and SetSkin. rbQ starts checked before its handler is attached, and
		/// btnBrowseFolders and bnRemoveFolder start disabled until UpdateGui runs.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Scan));
			lbScanYourComputer = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
			lbQuick = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
			rbQ = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			rbD = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			rbC = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			lbDeep = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
			lbCustom = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
			lbQuickSubtitle = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
			lbDeepSubtitle = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
			lbCustomSubtitle = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
			lbScanOptions = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
			folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			listFiles = new ComponentOwl.BetterListView.BetterListView();
			fileBrowser = new System.Windows.Forms.OpenFileDialog();
			scanFolderBg = new System.ComponentModel.BackgroundWorker();
			lbHelp = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
			lbPhone = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
			bnRemoveFolder = new AV.Buttons.TabSettings();
			btnBrowseFolders = new AV.Buttons.TabSettings();
			btnScanNow = new AV.Buttons.RedRegister();
			btnMin = new AV.Buttons.CloseMin();
			btnCloseX = new AV.Buttons.CloseMin();
			timer1 = new System.Windows.Forms.Timer(components);
			btnBack = new AV.Buttons.TabSettings();
			pbHeartBeat = new System.Windows.Forms.PictureBox();
			pbHelp = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(listFiles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pbHeartBeat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pbHelp)).BeginInit();
			SuspendLayout();
			// 
			// lbScanYourComputer
			// 
			lbScanYourComputer.AutoEllipsis = true;
			lbScanYourComputer.AutoSize = false;
			lbScanYourComputer.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbScanYourComputer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			lbScanYourComputer.Location = new System.Drawing.Point(124, 80);
			lbScanYourComputer.Name = "lbScanYourComputer";
			lbScanYourComputer.Size = new System.Drawing.Size(600, 24);
			lbScanYourComputer.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbScanYourComputer.StateCommon.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			lbScanYourComputer.Text = "SCAN YOUR COMPUTER";
			lbScanYourComputer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbQuick
			// 
			lbQuick.AutoEllipsis = true;
			lbQuick.AutoSize = false;
			lbQuick.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbQuick.ForeColor = System.Drawing.Color.White;
			lbQuick.Location = new System.Drawing.Point(57, 105);
			lbQuick.Name = "lbQuick";
			lbQuick.Size = new System.Drawing.Size(280, 23);
			lbQuick.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbQuick.StateCommon.TextColor = System.Drawing.Color.White;
			lbQuick.Text = "Quick scan";
			lbQuick.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			lbQuick.Visible = false;
			// 
			// rbQ
			// 
			rbQ.Checked = true;
			rbQ.Images.CheckedNormal = Properties.Resources.radio_checked;
			rbQ.Images.CheckedPressed = Properties.Resources.radio_checked;
			rbQ.Images.CheckedTracking = Properties.Resources.radio_checked;
			rbQ.Images.UncheckedNormal = Properties.Resources.radio_unchecked;
			rbQ.Images.UncheckedPressed = Properties.Resources.radio_unchecked;
			rbQ.Images.UncheckedTracking = Properties.Resources.radio_unchecked;
			rbQ.Location = new System.Drawing.Point(183, 78);
			rbQ.Name = "rbQ";
			rbQ.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			rbQ.Size = new System.Drawing.Size(21, 15);
			rbQ.TabIndex = 117;
			rbQ.Values.Text = "";
			rbQ.Visible = false;
			rbQ.CheckedChanged += new System.EventHandler(rbQ_CheckedChanged);
			// 
			// rbD
			// 
			rbD.Images.CheckedNormal = Properties.Resources.radio_checked;
			rbD.Images.CheckedPressed = Properties.Resources.radio_checked;
			rbD.Images.CheckedTracking = Properties.Resources.radio_checked;
			rbD.Images.UncheckedNormal = Properties.Resources.radio_unchecked;
			rbD.Images.UncheckedPressed = Properties.Resources.radio_unchecked;
			rbD.Images.UncheckedTracking = Properties.Resources.radio_unchecked;
			rbD.Location = new System.Drawing.Point(316, 78);
			rbD.Name = "rbD";
			rbD.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			rbD.Size = new System.Drawing.Size(21, 15);
			rbD.TabIndex = 118;
			rbD.Values.Text = "";
			rbD.Visible = false;
			rbD.CheckedChanged += new System.EventHandler(rbD_CheckedChanged);
			// 
			// rbC
			// 
			rbC.Images.CheckedNormal = Properties.Resources.radio_checked;
			rbC.Images.CheckedPressed = Properties.Resources.radio_checked;
			rbC.Images.CheckedTracking = Properties.Resources.radio_checked;
			rbC.Images.UncheckedNormal = Properties.Resources.radio_unchecked;
			rbC.Images.UncheckedPressed = Properties.Resources.radio_unchecked;
			rbC.Images.UncheckedTracking = Properties.Resources.radio_unchecked;
			rbC.Location = new System.Drawing.Point(700, 154);
			rbC.Name = "rbC";
			rbC.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			rbC.Size = new System.Drawing.Size(21, 15);
			rbC.TabIndex = 119;
			rbC.Values.Text = "";
			rbC.Visible = false;
			rbC.CheckedChanged += new System.EventHandler(rbC_CheckedChanged);
			// 
			// lbDeep
			// 
			lbDeep.AutoEllipsis = true;
			lbDeep.AutoSize = false;
			lbDeep.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbDeep.ForeColor = System.Drawing.Color.White;
			lbDeep.Location = new System.Drawing.Point(203, 105);
			lbDeep.Name = "lbDeep";
			lbDeep.Size = new System.Drawing.Size(280, 23);
			lbDeep.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbDeep.StateCommon.TextColor = System.Drawing.Color.White;
			lbDeep.Text = "Deep scan";
			lbDeep.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			lbDeep.Visible = false;
			// 
			// lbCustom
			// 
			lbCustom.AutoEllipsis = true;
			lbCustom.AutoSize = false;
			lbCustom.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbCustom.ForeColor = System.Drawing.Color.White;
			lbCustom.Location = new System.Drawing.Point(34, 201);
			lbCustom.Name = "lbCustom";
			lbCustom.Size = new System.Drawing.Size(780, 23);
			lbCustom.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbCustom.StateCommon.TextColor = System.Drawing.Color.White;
			lbCustom.Text = "Custom scan";
			lbCustom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			lbCustom.Visible = false;
			// 
			// lbQuickSubtitle
			// 
			lbQuickSubtitle.AutoEllipsis = true;
			lbQuickSubtitle.AutoSize = false;
			lbQuickSubtitle.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbQuickSubtitle.ForeColor = System.Drawing.Color.White;
			lbQuickSubtitle.Location = new System.Drawing.Point(96, 123);
			lbQuickSubtitle.Name = "lbQuickSubtitle";
			lbQuickSubtitle.Size = new System.Drawing.Size(192, 54);
			lbQuickSubtitle.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbQuickSubtitle.StateCommon.TextColor = System.Drawing.Color.White;
			lbQuickSubtitle.Text = "(Check for risks in common locations)";
			lbQuickSubtitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			lbQuickSubtitle.Visible = false;
			// 
			// lbDeepSubtitle
			// 
			lbDeepSubtitle.AutoEllipsis = true;
			lbDeepSubtitle.AutoSize = false;
			lbDeepSubtitle.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbDeepSubtitle.ForeColor = System.Drawing.Color.White;
			lbDeepSubtitle.Location = new System.Drawing.Point(250, 130);
			lbDeepSubtitle.Name = "lbDeepSubtitle";
			lbDeepSubtitle.Size = new System.Drawing.Size(192, 54);
			lbDeepSubtitle.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbDeepSubtitle.StateCommon.TextColor = System.Drawing.Color.White;
			lbDeepSubtitle.Text = "(In-depth analysis of all files)";
			lbDeepSubtitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			lbDeepSubtitle.Visible = false;
			// 
			// lbCustomSubtitle
			// 
			lbCustomSubtitle.AutoEllipsis = true;
			lbCustomSubtitle.AutoSize = false;
			lbCustomSubtitle.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbCustomSubtitle.ForeColor = System.Drawing.Color.White;
			lbCustomSubtitle.Location = new System.Drawing.Point(34, 252);
			lbCustomSubtitle.Name = "lbCustomSubtitle";
			lbCustomSubtitle.Size = new System.Drawing.Size(500, 18);
			lbCustomSubtitle.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbCustomSubtitle.StateCommon.TextColor = System.Drawing.Color.White;
			lbCustomSubtitle.Text = "(Scan specific files, folders or registry keys)";
			// 
			// lbScanOptions
			// 
			lbScanOptions.AutoEllipsis = true;
			lbScanOptions.AutoSize = false;
			lbScanOptions.Cursor = System.Windows.Forms.Cursors.Hand;
			lbScanOptions.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbScanOptions.ForeColor = System.Drawing.Color.White;
			lbScanOptions.Location = new System.Drawing.Point(536, 252);
			lbScanOptions.Name = "lbScanOptions";
			lbScanOptions.Size = new System.Drawing.Size(278, 18);
			lbScanOptions.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbScanOptions.StateCommon.TextColor = System.Drawing.Color.White;
			lbScanOptions.Text = "Scan options";
			lbScanOptions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			lbScanOptions.Click += new System.EventHandler(lbScanOptions_Click);
			// 
			// folderBrowser
			// 
			folderBrowser.ShowNewFolderButton = false;
			// 
			// listFiles
			// 
			listFiles.CheckBoxes = ComponentOwl.BetterListView.BetterListViewCheckBoxes.TwoState;
			listFiles.Location = new System.Drawing.Point(35, 274);
			listFiles.Name = "listFiles";
			listFiles.Size = new System.Drawing.Size(780, 155);
			listFiles.TabIndex = 227;
			listFiles.ItemChecked += new ComponentOwl.BetterListView.BetterListViewItemCheckedEventHandler(listFiles_ItemChecked);
			// 
			// scanFolderBg
			// 
			scanFolderBg.DoWork += new System.ComponentModel.DoWorkEventHandler(scanFolderBg_DoWork);
			// 
			// lbHelp
			// 
			lbHelp.AutoSize = false;
			lbHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			lbHelp.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbHelp.ForeColor = System.Drawing.Color.White;
			lbHelp.Location = new System.Drawing.Point(640, 515);
			lbHelp.Name = "lbHelp";
			lbHelp.Size = new System.Drawing.Size(60, 30);
			lbHelp.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbHelp.StateCommon.TextColor = System.Drawing.Color.White;
			lbHelp.Text = "Help";
			lbHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			lbHelp.Click += new System.EventHandler(lbHelp_Click);
			// 
			// lbPhone
			// 
			lbPhone.AutoSize = false;
			lbPhone.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbPhone.ForeColor = System.Drawing.Color.White;
			lbPhone.Location = new System.Drawing.Point(500, 10);
			lbPhone.Name = "lbPhone";
			lbPhone.Size = new System.Drawing.Size(270, 20);
			lbPhone.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			lbPhone.StateCommon.TextColor = System.Drawing.Color.White;
			lbPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// bnRemoveFolder
			// 
			bnRemoveFolder.ColorText = System.Drawing.Color.White;
			bnRemoveFolder.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
			bnRemoveFolder.Enabled = false;
			bnRemoveFolder.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			bnRemoveFolder.ImageDisabled = Properties.Resources.TabSettings_Disabled;
			bnRemoveFolder.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
			bnRemoveFolder.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
			bnRemoveFolder.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
			bnRemoveFolder.Location = new System.Drawing.Point(35, 470);
			bnRemoveFolder.Name = "bnRemoveFolder";
			bnRemoveFolder.Size = new System.Drawing.Size(100, 25);
			bnRemoveFolder.TabIndex = 255;
			bnRemoveFolder.BtnClick += new System.EventHandler(bnRemoveFolder_BtnClick);
			// 
			// btnBrowseFolders
			// 
			btnBrowseFolders.ColorText = System.Drawing.Color.White;
			btnBrowseFolders.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
			btnBrowseFolders.Enabled = false;
			btnBrowseFolders.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			btnBrowseFolders.ImageDisabled = Properties.Resources.TabSettings_Disabled;
			btnBrowseFolders.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
			btnBrowseFolders.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
			btnBrowseFolders.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
			btnBrowseFolders.Location = new System.Drawing.Point(175, 470);
			btnBrowseFolders.Name = "btnBrowseFolders";
			btnBrowseFolders.Size = new System.Drawing.Size(100, 25);
			btnBrowseFolders.TabIndex = 241;
			btnBrowseFolders.BtnClick += new System.EventHandler(btnBrowseFolder_BtnClick);
			// 
			// btnScanNow
			// 
			btnScanNow.BackColor = System.Drawing.Color.Transparent;
			btnScanNow.ImageDisabled = null;
			btnScanNow.ImageNormal = ((System.Drawing.Image)(resources.GetObject("btnScanNow.ImageNormal")));
			btnScanNow.ImagePressed = ((System.Drawing.Image)(resources.GetObject("btnScanNow.ImagePressed")));
			btnScanNow.ImageTracking = ((System.Drawing.Image)(resources.GetObject("btnScanNow.ImageTracking")));
			btnScanNow.IsScanning = false;
			btnScanNow.Location = new System.Drawing.Point(324, 450);
			btnScanNow.Name = "btnScanNow";
			btnScanNow.Size = new System.Drawing.Size(200, 45);
			btnScanNow.TabIndex = 154;
			btnScanNow.TextColor = System.Drawing.Color.White;
			btnScanNow.BtnClick += new System.EventHandler(btnScanNow_BtnClick);
			// 
			// btnMin
			// 
			btnMin.BackColor = System.Drawing.Color.Transparent;
			btnMin.Cursor = System.Windows.Forms.Cursors.Hand;
			btnMin.Location = new System.Drawing.Point(775, 0);
			btnMin.Name = "btnMin";
			btnMin.Size = new System.Drawing.Size(30, 20);
			btnMin.TabIndex = 9;
			btnMin.BtnClick += new System.EventHandler(btnMin_BtnClick);
			// 
			// btnCloseX
			// 
			btnCloseX.BackColor = System.Drawing.Color.Transparent;
			btnCloseX.Cursor = System.Windows.Forms.Cursors.Hand;
			btnCloseX.Location = new System.Drawing.Point(805, 0);
			btnCloseX.Name = "btnCloseX";
			btnCloseX.Size = new System.Drawing.Size(45, 20);
			btnCloseX.TabIndex = 8;
			btnCloseX.BtnClick += new System.EventHandler(btnCloseX_BtnClick);
			// 
			// btnBack
			// 
			btnBack.ColorText = System.Drawing.Color.White;
			btnBack.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
			btnBack.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			btnBack.ImageDisabled = Properties.Resources.TabSettings_Disabled;
			btnBack.ImageNormal = Properties.Resources.Btn_tabSettings__normal;
			btnBack.ImagePressed = Properties.Resources.Btn_tabSettings__pressed;
			btnBack.ImageTracking = Properties.Resources.Btn_tabSettings_hover;
			btnBack.Location = new System.Drawing.Point(715, 470);
			btnBack.Name = "btnBack";
			btnBack.Size = new System.Drawing.Size(100, 25);
			btnBack.TabIndex = 286;
			btnBack.BtnClick += new System.EventHandler(btnBack_BtnClick);
			// 
			// pbHeartBeat
			// 
			pbHeartBeat.BackColor = System.Drawing.Color.Transparent;
			pbHeartBeat.Image = Properties.Resources.h_disabled_custom;
			pbHeartBeat.Location = new System.Drawing.Point(320, 128);
			pbHeartBeat.Name = "pbHeartBeat";
			pbHeartBeat.Size = new System.Drawing.Size(210, 110);
			pbHeartBeat.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			pbHeartBeat.TabIndex = 369;
			pbHeartBeat.TabStop = false;
			// 
			// pbHelp
			// 
			pbHelp.BackColor = System.Drawing.Color.Transparent;
			pbHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			pbHelp.Image = Properties.Resources.main_help;
			pbHelp.Location = new System.Drawing.Point(560, 520);
			pbHelp.Name = "pbHelp";
			pbHelp.Size = new System.Drawing.Size(20, 20);
			pbHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			pbHelp.TabIndex = 270;
			pbHelp.TabStop = false;
			pbHelp.Click += new System.EventHandler(pbHelp_Click);
			// 
			// Scan
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			BackgroundImage = Properties.Resources.Overview;
			Controls.Add(pbHeartBeat);
			Controls.Add(btnBack);
			Controls.Add(pbHelp);
			Controls.Add(bnRemoveFolder);
			Controls.Add(lbPhone);
			Controls.Add(lbHelp);
			Controls.Add(btnBrowseFolders);
			Controls.Add(listFiles);
			Controls.Add(lbScanOptions);
			Controls.Add(btnScanNow);
			Controls.Add(lbCustomSubtitle);
			Controls.Add(lbDeepSubtitle);
			Controls.Add(lbQuickSubtitle);
			Controls.Add(lbCustom);
			Controls.Add(lbDeep);
			Controls.Add(rbC);
			Controls.Add(rbD);
			Controls.Add(rbQ);
			Controls.Add(lbQuick);
			Controls.Add(lbScanYourComputer);
			Controls.Add(btnMin);
			Controls.Add(btnCloseX);
			Name = "Scan";
			Size = new System.Drawing.Size(850, 550);
			MouseDown += new System.Windows.Forms.MouseEventHandler(Scan_MouseDown);
			((System.ComponentModel.ISupportInitialize)(listFiles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pbHeartBeat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pbHelp)).EndInit();
			ResumeLayout(false);
			PerformLayout();

		}
	}
}
