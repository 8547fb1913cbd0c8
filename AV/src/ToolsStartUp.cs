/*
 * Builds a startup manager page that gathers logon programs from the HKCU and HKLM Run keys, both
 * startup folders, a saved list of moved-aside shortcuts and root-folder Task Scheduler logon
 * triggers into one checkbox list. UpdateValues first migrates the MSConfig store, then clears and
 * refills _entries, which AddItemsToList turns into list rows with images in the same order. On
 * Apply, each row's check state is compared with its entry's Enabled flag. Registry entries are
 * toggled with a leading colon on the command, and shortcuts and programs are moved to and from AppData through
 * DisabledShortcuts. Task changes, and registry writes that failed, are written to text files that
 * the elevated TaskTool.exe is run against.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AV.Buttons;
using AV.Translation;
using ComponentFactory.Krypton.Toolkit;
using ComponentOwl.BetterListView;
using Helper;
using Microsoft.Win32;
using Setup;
using Timer = System.Timers.Timer;

namespace AV
{
    public class ToolsStartUp : UserControl
    {
        /// <summary>
        /// Both the reading and the toggling code open only this key under HKCU or HKLM.
        /// </summary>
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string RunKey32 = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Run";
        /// <summary>
        /// The location strings are kept in StartupEntree.Location and used as switch labels in
        /// EnableEntry, DisableEntry and TranslateLocation, so their text must stay identical in
        /// all three.
        /// </summary>
        private const string HKCU = "Registry: Current User";
        private const string HKLM = "Registry: All Users";
        private const string StartupCurrentUser = "Startup Folder: Current User";
        private const string StartupAllUsers = "Startup Folder: All Users";
        private const string TaskScheduler = "Task Scheduler: Logon";
        /// <summary>
        /// The MSConfig store under HKLM, with one subkey per item holding "key", "hkey", "item"
        /// and "command" values; only MoveFromMsConfig reads it.
        /// </summary>
        private const string StoredKey = @"SOFTWARE\Microsoft\Shared Tools\MSConfig\startupreg";

        /// <summary>
        /// Collects "True/name;" or "False/name;" records for scheduler tasks during Apply; it is
        /// emptied at the start of each Apply.
        /// </summary>
        private readonly StringBuilder _tasksToChange = new StringBuilder();
        /// <summary>
        /// Collects "path*command;" records for registry changes that threw during Apply, so they
        /// can be retried by the helper tool.
        /// </summary>
        private readonly StringBuilder _registryValuesToChange = new StringBuilder();
        /// <summary>
        /// Loaded once, when the control is built, from the XML file in AppData; it stays in memory
        /// and is saved again on every Add or Restore.
        /// </summary>
        private readonly DisabledShortcuts _disabledShortcuts = DisabledShortcuts.Load();
        /// <summary>
        /// Filled by the scan methods in UpdateValues, and rebuilt from scratch on every scan; an
        /// entry's position is also the index of its image.
        /// </summary>
        private readonly List<StartupEntree> _entries = new List<StartupEntree>();
        private IContainer components;
        private CloseMin btnCloseX;
        private CloseMin btnMin;
        private KryptonWrapLabel lbSystemToolsLongText;
        private KryptonWrapLabel lbSystemTools;
        private KryptonWrapLabel lbPCExplorer;
        private KryptonWrapLabel lbClearSearch;
        private KryptonContextMenu kryptonContextMenu1;
        private KryptonContextMenuItems kryptonContextMenuItems1;
        private KryptonContextMenuItems kryptonContextMenuItems3;
        private KryptonContextMenuItem kryptonContextMenuItem3;
        private KryptonContextMenuItem kryptonContextMenuItem4;
        private KryptonContextMenuItem kryptonContextMenuItem5;
        private KryptonContextMenuItem kryptonContextMenuItem6;
        private KryptonContextMenuItem kryptonContextMenuItem7;
        private KryptonContextMenuItem kryptonContextMenuItem8;
        private KryptonContextMenuItem kryptonContextMenuItem9;
        private KryptonContextMenuItem kryptonContextMenuItem10;
        private TabSettings btnBack;
        private TabSettings bnScan;
        private TabSettings bnEnable;
        public KryptonWrapLabel lbPhone;
        private PictureBox pictureBox1;
        private ImageList imageList;
        private BetterListView listHistory;
        public KryptonWrapLabel lbHelp;

        public ToolsStartUp()
        {
            InitializeComponent();
            lbSystemTools.Text = Translation.Strings.Tools_lbSystemTools;
            lbSystemToolsLongText.Text = Translation.Strings.Tools_lbSystemToolsLongText;
            lbHelp.Text = Translation.Strings.btnHelp;
            lbPCExplorer.Text = Translation.Strings.Tools_Start_Up_manager;
            bnEnable.Text = Translation.Strings.btnApply;
            bnScan.Text = Translation.Strings.Scan;
            btnBack.Text = Translation.Strings.Back;
            lbClearSearch.Text = Translation.Strings.ToolsPCExplorer_InitializeComponent_Identify_specific;
            listHistory.Columns.Add(Translation.Strings.ToolsPCExplorer_List_Item_name, (int)(200 * BaseForm.DpiRatio));
            listHistory.Columns.Add(Translation.Strings.ToolsPCExplorer_List_Location, (int)(140 * BaseForm.DpiRatio));
            listHistory.Columns.Add(Translation.Strings.ToolsPCExplorer_List_File_name, (int)(420 * BaseForm.DpiRatio));

            // Apply stays off until the user changes a checkbox, which raises CheckedItemsChanged.
            bnEnable.Enabled = false;
            SetSkin();
        }

        private void SetSkin()
        {
            lbSystemTools.StateCommon.TextColor = Skin.LinksTextColor;
            lbSystemToolsLongText.StateCommon.TextColor = lbHelp.StateCommon.TextColor = lbPCExplorer.StateCommon.TextColor = lbClearSearch.StateCommon.TextColor = Skin.GlobalTextColor;
        }

        /// <summary>
        /// Puts the shared navigation labels, borders and settings picture into this page's own
        /// Controls, so they move onto this page, and hides the scan label here.
        /// </summary>
        public ToolsStartUp(KryptonWrapLabel lbOverview, KryptonWrapLabel lbScan, KryptonWrapLabel lbManage, KryptonWrapLabel lbTools, KryptonWrapLabel lbVer, KryptonWrapLabel lbDotCom, KryptonWrapLabel lbSettings, PictureBox pbSettings, KryptonBorderEdge kbBorder1, KryptonBorderEdge kbBorder2)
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

        public BaseForm BaseFrm { private get; set; }

        private void btnCloseX_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.CloseXClick();
        }

        private void btnMin_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.MinimazeForm();
        }

        private void ToolsPCExplorer_MouseDown(object sender, MouseEventArgs e)
        {
            BaseFrm.MoveMouse(e);
        }

        private void btnBack_BtnClick(object sender, EventArgs e)
        {
            BaseFrm.ShowPage(Page.Tools);
        }

        /// <summary>
        /// Rebuilds the whole list. The MSConfig migration runs first, so items it writes into the
        /// Run keys are picked up by the registry scan that follows.
        /// </summary>
        public void UpdateValues()
        {
            // first part is a compatibility with MsConfig startup list
            MoveFromMsConfig();

            // All three collections are cleared together because AddItemsToList uses an entry's
            // index in _entries as its ImageIndex; a leftover image would shift every icon.
            _entries.Clear();
            listHistory.Items.Clear();
            imageList.Images.Clear();
            RegistryStartupEntries(HKCU);
            RegistryStartupEntries(HKLM);
            DisplayStartupShortcuts(StartupCurrentUser);
            DisplayStartupShortcuts(StartupAllUsers);
            DisplayDisabledShortcuts();
            DisplaySchedulerStartup();
            AddItemsToList();
            bnEnable.Enabled = false;
        }

        /// <summary>
        /// Adds an unchecked folder entry for each shortcut that was moved aside. The icon is read
        /// from StoredPath because the file is no longer at OriginalPath.
        /// </summary>
        private void DisplayDisabledShortcuts()
        {
            foreach (DisabledShortcuts.Entry entry in _disabledShortcuts.Items)
            {
                var entree = new StartupEntree(EntreeLocation.Folder)
                {
                    Enabled = false,
                    FilePath = entry.OriginalPath,
                    Description = Path.GetFileNameWithoutExtension(entry.OriginalPath),
                    Location = entry.Location,
                    FileName = Path.GetFileName(entry.OriginalPath)
                };
                entree.FileIcon = entree.GetIconForShortcut(entry.StoredPath);
                _entries.Add(entree);
            }
        }

        /// <summary>
        /// Copies MSConfig's stored items into the Run key they came from, with ":" in front of the
        /// command, which is the disabled marker used by EnableEntry and DisableEntry. A value is
        /// written only when the key has no value with that item name yet, so an existing value is
        /// kept. Any exception, such as an unknown "hkey" text, is logged and ends the
        /// rest of the migration.
        /// </summary>
        public static void MoveFromMsConfig()
        {
            try
            {
                string key, item, data;
                RegistryHive hive;
                using (RegistryKey itemsKey = Registry.LocalMachine.OpenSubKey(StoredKey))
                {
                    if (itemsKey == null)
                        return;
                    foreach (var subKeyName in itemsKey.GetSubKeyNames())
                    {
                        using (RegistryKey itemData = itemsKey.OpenSubKey(subKeyName))
                        {
                            // Convert.ToString turns a missing value (null) into an empty string
                            // rather than throwing.
                            key = Convert.ToString(itemData.GetValue("key"));
                            hive = ShortStringToHive(Convert.ToString(itemData.GetValue("hkey")));
                            item = Convert.ToString(itemData.GetValue("item"));
                            data = ":" + Convert.ToString(itemData.GetValue("command"));
                        }

                        using (RegistryKey registryKey = CreateRegKey(hive, key))
                        {
                            if (registryKey.GetValue(item) == null)
                                registryKey.SetValue(item, data);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.AppendLine("239", ex.ToString(), true);
            }
        }

        /// <summary>
        /// Maps MSConfig's short hive names to RegistryHive, for example "HKCU" to CurrentUser; any
        /// other text throws ArgumentException.
        /// </summary>
        public static RegistryHive ShortStringToHive(string hive)
        {
            switch (hive)
            {
                case "HKCU": return RegistryHive.CurrentUser;
                case "HKLM": return RegistryHive.LocalMachine;
                case "HKCR": return RegistryHive.ClassesRoot;
                case "HKUS": return RegistryHive.Users;
                case "HKCC": return RegistryHive.CurrentConfig;
            }
            throw new ArgumentException("Invalid argument", "hive");
        }

        /// <summary>
        /// Only HKLM and HKCU are supported; CreateSubKey opens the key if it exists and creates it
        /// otherwise. The caller owns the returned key and must dispose it.
        /// </summary>
        public static RegistryKey CreateRegKey(RegistryHive hive, string key)
        {
            switch (hive)
            {
                case RegistryHive.LocalMachine: return Registry.LocalMachine.CreateSubKey(key);
                case RegistryHive.CurrentUser: return Registry.CurrentUser.CreateSubKey(key);
            }
            throw new ArgumentException("Argument is out of range", "hive");
        }

        /// <summary>
        /// True when the subkey can be opened under HKLM or HKCU; other hives throw
        /// ArgumentException.
        /// </summary>
        public static bool KeyExists(RegistryHive hive, string key)
        {
            RegistryKey regkey = null;
            try
            {
                switch (hive)
                {
                    case RegistryHive.LocalMachine: return ((regkey = Registry.LocalMachine.OpenSubKey(key)) != null);
                    case RegistryHive.CurrentUser: return ((regkey = Registry.CurrentUser.OpenSubKey(key)) != null);
                    default: throw new ArgumentException("Argument is out of range", "hive");
                }


            }
            finally
            {
                if (regkey != null)
                    regkey.Close();
            }
        }

        /// <summary>
        /// Lists tasks in the scheduler's root folder only. One entry is added for each logon
        /// trigger, so a task with two logon triggers appears twice. Only a first action that is an
        /// ExecAction is used. The entry is kept only when the target file exists and it is not
        /// this product. An exception for one task skips that task; any other exception ends the
        /// task scan, and entries added before it are kept.
        /// </summary>
        private void DisplaySchedulerStartup()
        {
            try
            {
                using (var service = new Microsoft.Win32.TaskScheduler.TaskService())
                {
                    foreach (var task in service.RootFolder.Tasks)
                    {
                        try
                        {
                            foreach (var trigger in task.Definition.Triggers)
                            {
                                if (trigger is Microsoft.Win32.TaskScheduler.LogonTrigger)
                                {
                                    var entree = new StartupEntree(EntreeLocation.TaskScheduler);
                                    var execAction = task.Definition.Actions[0] as Microsoft.Win32.TaskScheduler.ExecAction;
                                    if (execAction != null)
                                    {
                                        entree.CompleteCommand(execAction.Path);
                                        // The checkbox follows the logon trigger's own Enabled flag
                                        // rather than the task's.
                                        entree.Enabled = trigger.Enabled;
                                        entree.Description = task.Name;
                                        entree.Location = TaskScheduler;
                                        if (File.Exists(entree.FilePath) && !IsOurApplication(entree))
                                            _entries.Add(entree);
                                    }
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            Logger.AppendLine(exception.Message, "DisplaySchedulerStartup1", true);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.AppendLine(exception.Message, "DisplaySchedulerStartup2", true);
            }
        }

        /// <summary>
        /// Reads every value of the Run key in the chosen hive. FilePath becomes the key's full
        /// name plus the value name, for example
        /// "HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Run\Foo". That path is what
        /// a failed change writes to regitems.txt. Values whose command gives no icon are left out.
        /// </summary>
        private void RegistryStartupEntries(string hive)
        {
            RegistryKey key = (hive == HKCU) ? Registry.CurrentUser.OpenSubKey(RunKey) : Registry.LocalMachine.OpenSubKey(RunKey);
            if (key == null)
                return;

            foreach (string entryStr in key.GetValueNames())
            {
                var entree = new StartupEntree(EntreeLocation.Registry);
                string command = key.GetValue(entryStr).ToString();
                entree.CompleteCommand(command);
                entree.FileName = entryStr;
                entree.FilePath = Path.Combine(key.ToString(), entryStr);
                entree.Description = entryStr;
                entree.Location = (hive == HKCU ? HKCU : HKLM);
                if (entree.FileIcon != null && !IsOurApplication(entree))
                    _entries.Add(entree);
            }

            key.Close();
        }

        /// <summary>
        /// Excludes this product's own startup items by matching LabelSetup.LabelNameNoSpace in the
        /// description or path, or at the start of the file name.
        /// </summary>
        private bool IsOurApplication(StartupEntree entry)
        {
            return entry.Description.Contains(LabelSetup.LabelNameNoSpace) || entry.FilePath.Contains(LabelSetup.LabelNameNoSpace)
                   || entry.FileName.StartsWith(LabelSetup.LabelNameNoSpace);
        }

        /// <summary>
        /// Lists .lnk, .exe and .disabled files from the per-user or common startup folder. Each
        /// file has its own try so one bad file does not stop the rest. The outer catch covers a
        /// folder that is missing or unreadable. These entries do not go through IsOurApplication.
        /// </summary>
        private void DisplayStartupShortcuts(string type)
        {
            try
            {
                string startup = (type == StartupCurrentUser) ? Environment.GetFolderPath(Environment.SpecialFolder.Startup) : Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup);
                if (startup == "") // Mono has no start-up folders; the desktop's autostart folders stand for them
                    startup = (type == StartupCurrentUser) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "autostart") : "/etc/xdg/autostart";
                foreach (string file in Directory.GetFiles(startup, "*.*"))
                {
                    try
                    {
                        // The comparison is case-sensitive, so a file ending in ".LNK" is skipped.
                        if (Path.GetExtension(file) != ".lnk" && Path.GetExtension(file) != ".exe"
                            && Path.GetExtension(file) != ".disabled")
                            continue;
                        var entree = new StartupEntree(EntreeLocation.Folder);
                        entree.CompleteCommand(file);
                        entree.Location = (type == StartupCurrentUser) ? StartupCurrentUser : StartupAllUsers;
                        _entries.Add(entree);
                    }
                    catch (Exception exception)
                    {
                        Logger.AppendLine(exception.Message, "DisplayStartupShortcuts1", true);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.AppendLine(exception.Message, "DisplayStartupShortcuts2", true);
            }
        }

        private void bnScan_BtnClick(object sender, EventArgs e)
        {
            // Unregistered copies whose trial has run out get the expiry page instead of a rescan.
            if (!Global.IsRegistered && Global.TrialExpired)
            {
                BaseFrm.ShowTrialExpired();
                return;
            }
            try
            {
                Cursor = Cursors.WaitCursor;
                UpdateValues();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Turns _entries into list rows. An image is added for every entry, whether or not it has
        /// a file icon, which keeps ImageIndex i pointing at entry i. Entries without an icon get
        /// the win resource when the description contains "Windows" or "windows", and the Blank
        /// resource otherwise.
        /// </summary>
        private void AddItemsToList()
        {
            for (int i = 0; i < _entries.Count; i++)
            {
                StartupEntree entry = _entries[i];
                
                if (entry.FileIcon == null)
                {
                    if (entry.Description.Contains("Windows") || entry.Description.Contains("windows"))
                        imageList.Images.Add(Properties.Resources.win);
                    else
                        imageList.Images.Add(Properties.Resources.Blank);
                }
                else
                    imageList.Images.Add(entry.FileIcon);
                var item = new BetterListViewItem
                {
                    ImageIndex = i,
                    Tag = entry, 
                    Text = entry.Description
                };

                item.SubItems.Add(TranslateLocation(entry.Location));
                item.SubItems.Add(entry.FilePath);
                // Check state comes from Enabled; Apply later compares the two to decide what to
                // change.
                item.Checked = entry.Enabled;
                listHistory.Items.Add(item);
            }
        }

        /// <summary>
        /// Returns a new Bitmap of the given size with img stretched onto it; the caller owns and
        /// disposes the result.
        /// </summary>
        public Image ResizeImage(Image img, int width, int height)
        {
            var bitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.DrawImage(img, 0, 0, width, height);
            }
            return bitmap;
        }


        /// <summary>
        /// Applies the checkboxes. EnableEntry and DisableEntry each return at once when the entry
        /// already has the requested state. Queued task records and failed registry records are
        /// written only in the finally block, so whatever was queued before an exception is still
        /// sent to the helper tool.
        /// </summary>
        private void bnEnable_BtnClick(object sender, EventArgs e)
        {
            try
            {
                ToggleEnableUI(false);
                Cursor = Cursors.WaitCursor;
                 // Setting Length to 0 empties the builders left from a previous Apply.
                 _tasksToChange.Length = 0;
                 _registryValuesToChange.Length = 0;
                foreach (BetterListViewItem item in listHistory.Items)
                {
                    var entry = item.Tag as StartupEntree;
                    if (entry != null)
                    {
                        if (item.Checked)
                            EnableEntry(entry);
                        else
                            DisableEntry(entry);
                    }
                }
            }
            finally
            {
                if (_tasksToChange.Length > 0)
                {
                    // Drops the trailing ';' so the records are only separated, for example
                    // "False/A;True/B;" becomes "False/A;True/B".
                    _tasksToChange.Length -= 1;
                    var fileItemsToChange = Path.Combine(Helper.Helper.AppData, "tasks.txt");
                    File.WriteAllText(fileItemsToChange, _tasksToChange.ToString());
                    // A negative result, including -2 when the tool could not be started, triggers
                    // a rescan so the list shows the real state again.
                    if (RunStartupTool(fileItemsToChange) < 0)
                        bnScan_BtnClick(null, null);
                }

                if (_registryValuesToChange.Length > 0)
                {
                    _registryValuesToChange.Length -= 1;
                    var fileItemsToChange = Path.Combine(Helper.Helper.AppData, "regitems.txt");
                    File.WriteAllText(fileItemsToChange, _registryValuesToChange.ToString());
                    if (RunStartupTool(fileItemsToChange) < 0)
                        bnScan_BtnClick(null, null);
                }
                ToggleEnableUI(true);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Does nothing for an entry that is already enabled. For a registry entry, only a command
        /// with the ":" marker is rewritten, without it, under the same value name. A shortcut is
        /// moved back from AppData, and a task is queued for the helper tool. Enabled is set to
        /// true only when no exception was thrown. On failure, for example when write access to
        /// HKLM is refused, the path and uncolonized command are queued for the helper tool.
        /// </summary>
        private void EnableEntry(StartupEntree entry)
        {
            if (entry.Enabled)
                return;

            RegistryKey key = null;
            try
            {
                switch (entry.Location)
                {
                    case HKCU:
                    case HKLM:
                        key = (entry.Location == HKCU ?
                                        Registry.CurrentUser.OpenSubKey(RunKey, true) :
                                        Registry.LocalMachine.OpenSubKey(RunKey, true));
                        if (entry.Command.StartsWith(":"))
                            key.SetValue(entry.Description, StartupEntree.RemoveLeadingColon(entry.Command));
                        break;
                    case StartupCurrentUser:
                    case StartupAllUsers:
                        _disabledShortcuts.Restore(entry.FilePath);
                        break;
                    case TaskScheduler:
                        _tasksToChange.AppendFormat("{0}/{1};", true, entry.Description);
                        break;
                }
                entry.Enabled = true;
            }
            catch (Exception exception)
            {
                if (entry.Location == HKCU || entry.Location == HKLM)
                    _registryValuesToChange.AppendFormat("{0}*{1};", entry.FilePath, StartupEntree.RemoveLeadingColon(entry.Command));
                Logger.AppendLine(exception.Message, "EnableItem", true);
            }
            finally
            {
                if (key != null)
                    key.Close();
            }
        }

        /// <summary>
        /// Reverse of EnableEntry. A registry command gets ":" added unless it already has one. A
        /// folder file has its attributes reset, and a .lnk or .exe is moved aside into AppData. A task is
        /// queued with False. A file that no longer exists is only marked disabled. On failure, a
        /// registry entry's colon-prefixed command is queued for the helper tool, and Enabled stays true.
        /// </summary>
        private void DisableEntry(StartupEntree entry)
        {
            if (!entry.Enabled)
                return;
            RegistryKey key = null;
            try
            {
                switch (entry.Location)
                {
                    case HKCU:
                    case HKLM:
                        key = (entry.Location == HKCU ?
                                        Registry.CurrentUser.OpenSubKey(RunKey, true) :
                                        Registry.LocalMachine.OpenSubKey(RunKey, true));
                        if (!entry.Command.StartsWith(":"))
                            key.SetValue(entry.Description, string.Format(":{0}", entry.Command));
                        break;
                    case StartupCurrentUser:
                    case StartupAllUsers:
                        string filePath = entry.FilePath;
                        if (!File.Exists(filePath)) break;
                        File.SetAttributes(filePath, FileAttributes.Normal);
                        if (Path.GetExtension(filePath) == ".lnk" || Path.GetExtension(filePath) == ".exe")
                            _disabledShortcuts.Add(filePath, entry.Location);
                        break;
                    case TaskScheduler:
                        _tasksToChange.AppendFormat("{0}/{1};", false, entry.Description);
                        break;
                }
                entry.Enabled = false;
            }
            catch (Exception exception)
            {
                if (entry.Location == HKCU || entry.Location == HKLM)
                    _registryValuesToChange.AppendFormat("{0}*{1};", entry.FilePath, string.Format(":{0}", entry.Command));
                Logger.AppendLine(exception.Message, "DisableEntry", true);
            }
            finally
            {
                if (key != null)
                    key.Close();
            }
        }

        /// <summary>
        /// Locks Scan, Apply and the list while Apply runs, so check states cannot change while
        /// they are being read.
        /// </summary>
        private void ToggleEnableUI(bool enable)
        {
            bnScan.Enabled = enable;
            bnEnable.Enabled = enable;
            listHistory.Enabled = enable;
        }

        /// <summary>
        /// Starts TaskTool.exe from the application's own folder and waits for it to exit, blocking
        /// the UI thread meanwhile. On Vista and later the "runas" verb asks for elevation, which
        /// needs UseShellExecute. The exit code is returned. Any exception while starting, such as
        /// the user declining the elevation prompt, gives -2.
        /// </summary>
        private int RunStartupTool(string nameOfTheFileWhichContainsItemsToChange)
        {
            string exeFileName = System.Windows.Forms.Application.ExecutablePath;
            string dir = Path.GetDirectoryName(exeFileName);

            string fileName = Path.Combine(dir, "TaskTool.exe");
            var start = new ProcessStartInfo(fileName)
                              {
                                  UseShellExecute = true,
                                  Arguments = "\"" + nameOfTheFileWhichContainsItemsToChange + "\""
                              };
            if (Helper.Helper.VistaAndAbove)
                start.Verb = "runas";
            var p = new Process
                        {
                            EnableRaisingEvents = true,
                            StartInfo = start
                        };

            try
            {
                p.Start();
                p.WaitForExit();
                return p.ExitCode;
            }
            catch (Exception)
            {
                return -2;
            }
            finally
            {
                p.Dispose();
            }
        }

        private void lbHelp_Click(object sender, EventArgs e) { Helper.Helper.GotoWeb(Global.Support); }

        /// <summary>
        /// Any change to a checkbox makes Apply available.
        /// </summary>
        private void listHistory_CheckedItemsChanged(object sender, BetterListViewCheckedItemsChangedEventArgs eventArgs)
        {
            bnEnable.Enabled = true;
        }

        /// <summary>
        /// Maps the stored location constants to translated display text; any other string is shown
        /// unchanged.
        /// </summary>
        private string TranslateLocation(string location)
        {
            switch (location)
            {
                case HKCU: return Translation.Strings.TxtHKCU;
                case HKLM: return Translation.Strings.TxtHKLM;
                case StartupCurrentUser: return Translation.Strings.TxtStartupCurrentUser;
                case StartupAllUsers: return Translation.Strings.TxtStartupAllUsers;
                case TaskScheduler: return Translation.Strings.TxtTaskScheduler;
            }
            return location;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the labels, the checkbox list with its 16x16 32-bit image list, the
        /// unused-looking context menu items, the buttons and their click handlers, and sets the
        /// 850x550 page layout with DPI scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbSystemToolsLongText = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbSystemTools = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbPCExplorer = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.lbClearSearch = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.listHistory = new ComponentOwl.BetterListView.BetterListView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.kryptonContextMenu1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu();
            this.kryptonContextMenuItems3 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonContextMenuItem3 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem4 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem5 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem6 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem7 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem8 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem9 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItem10 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuItems1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.lbPhone = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.bnEnable = new AV.Buttons.TabSettings();
            this.bnScan = new AV.Buttons.TabSettings();
            this.btnBack = new AV.Buttons.TabSettings();
            this.btnMin = new AV.Buttons.CloseMin();
            this.btnCloseX = new AV.Buttons.CloseMin();
            this.lbHelp = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            ((System.ComponentModel.ISupportInitialize)(this.listHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lbSystemToolsLongText
            // 
            this.lbSystemToolsLongText.AutoEllipsis = true;
            this.lbSystemToolsLongText.AutoSize = false;
            this.lbSystemToolsLongText.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSystemToolsLongText.ForeColor = System.Drawing.Color.White;
            this.lbSystemToolsLongText.Location = new System.Drawing.Point(0, 114);
            this.lbSystemToolsLongText.Name = "lbSystemToolsLongText";
            this.lbSystemToolsLongText.Size = new System.Drawing.Size(850, 36);
            this.lbSystemToolsLongText.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSystemToolsLongText.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbSystemToolsLongText.Text = "System Tools provide you abillity to view and rearrange computer settings ";
            this.lbSystemToolsLongText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbSystemTools
            // 
            this.lbSystemTools.AutoEllipsis = true;
            this.lbSystemTools.AutoSize = false;
            this.lbSystemTools.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSystemTools.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.lbSystemTools.Location = new System.Drawing.Point(125, 80);
            this.lbSystemTools.Name = "lbSystemTools";
            this.lbSystemTools.Size = new System.Drawing.Size(600, 24);
            this.lbSystemTools.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbSystemTools.StateCommon.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.lbSystemTools.Text = "SYSTEM TOOLS";
            this.lbSystemTools.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbPCExplorer
            // 
            this.lbPCExplorer.AutoEllipsis = true;
            this.lbPCExplorer.AutoSize = false;
            this.lbPCExplorer.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbPCExplorer.ForeColor = System.Drawing.Color.White;
            this.lbPCExplorer.Location = new System.Drawing.Point(225, 206);
            this.lbPCExplorer.Name = "lbPCExplorer";
            this.lbPCExplorer.Size = new System.Drawing.Size(400, 23);
            this.lbPCExplorer.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbPCExplorer.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbPCExplorer.Text = "PC Explorer";
            this.lbPCExplorer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbClearSearch
            // 
            this.lbClearSearch.AutoEllipsis = true;
            this.lbClearSearch.AutoSize = false;
            this.lbClearSearch.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbClearSearch.ForeColor = System.Drawing.Color.White;
            this.lbClearSearch.Location = new System.Drawing.Point(0, 229);
            this.lbClearSearch.Name = "lbClearSearch";
            this.lbClearSearch.Size = new System.Drawing.Size(850, 60);
            this.lbClearSearch.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbClearSearch.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbClearSearch.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // listHistory
            // 
            this.listHistory.BackColor = System.Drawing.Color.White;
            this.listHistory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listHistory.CheckBoxes = ComponentOwl.BetterListView.BetterListViewCheckBoxes.CheckBox;
            this.listHistory.FontColumns = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.listHistory.FontGroups = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.listHistory.ImageList = this.imageList;
            this.listHistory.Location = new System.Drawing.Point(35, 289);
            this.listHistory.Name = "listHistory";
            this.listHistory.Size = new System.Drawing.Size(780, 172);
            this.listHistory.TabIndex = 277;
            this.listHistory.CheckedItemsChanged += new ComponentOwl.BetterListView.BetterListViewCheckedItemsChangedEventHandler(this.listHistory_CheckedItemsChanged);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // kryptonContextMenu1
            // 
            this.kryptonContextMenu1.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItems3});
            this.kryptonContextMenu1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalSystem;
            // 
            // kryptonContextMenuItems3
            // 
            this.kryptonContextMenuItems3.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItem3,
            this.kryptonContextMenuItem4,
            this.kryptonContextMenuItem5,
            this.kryptonContextMenuItem6,
            this.kryptonContextMenuItem7,
            this.kryptonContextMenuItem8,
            this.kryptonContextMenuItem9,
            this.kryptonContextMenuItem10});
            // 
            // kryptonContextMenuItem3
            // 
            this.kryptonContextMenuItem3.Text = AV.Translation.Strings.ToolsPCExplorer_InitializeComponent_Downloaded_ActiveX;
            // 
            // kryptonContextMenuItem4
            // 
            this.kryptonContextMenuItem4.Text = AV.Translation.Strings.ToolsPCExplorer_InitializeComponent_Internet_Applications;
            // 
            // kryptonContextMenuItem5
            // 
            this.kryptonContextMenuItem5.Text = AV.Translation.Strings.ToolsPCExplorer_InitializeComponent_Running_Processes;
            // 
            // kryptonContextMenuItem6
            // 
            this.kryptonContextMenuItem6.Text = AV.Translation.Strings.ToolsPCExplorer_InitializeComponent_Startup_Applications_;
            // 
            // kryptonContextMenuItem7
            // 
            this.kryptonContextMenuItem7.Text = AV.Translation.Strings.ToolsPCExplorer_InitializeComponent_Internet_Explorer_BHOs;
            // 
            // kryptonContextMenuItem8
            // 
            this.kryptonContextMenuItem8.Text = AV.Translation.Strings.ToolsPCExplorer_InitializeComponent_Windows_Host_File;
            // 
            // kryptonContextMenuItem9
            // 
            this.kryptonContextMenuItem9.Text = AV.Translation.Strings.ToolsPCExplorer_InitializeComponent_Windows_LSPs;
            // 
            // kryptonContextMenuItem10
            // 
            this.kryptonContextMenuItem10.Text = AV.Translation.Strings.ToolsPCExplorer_InitializeComponent_Shell_Execute_Hooks;
            // 
            // lbPhone
            // 
            this.lbPhone.AutoSize = false;
            this.lbPhone.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbPhone.ForeColor = System.Drawing.Color.White;
            this.lbPhone.Location = new System.Drawing.Point(500, 10);
            this.lbPhone.Name = "lbPhone";
            this.lbPhone.Size = new System.Drawing.Size(270, 20);
            this.lbPhone.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbPhone.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::AV.Properties.Resources.Tools_PC_Explorer_active;
            this.pictureBox1.Location = new System.Drawing.Point(405, 160);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 315;
            this.pictureBox1.TabStop = false;
            // 
            // bnEnable
            // 
            this.bnEnable.ColorText = System.Drawing.Color.White;
            this.bnEnable.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.bnEnable.Enabled = false;
            this.bnEnable.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.bnEnable.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.bnEnable.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.bnEnable.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.bnEnable.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.bnEnable.Location = new System.Drawing.Point(175, 470);
            this.bnEnable.Name = "bnEnable";
            this.bnEnable.Size = new System.Drawing.Size(123, 25);
            this.bnEnable.TabIndex = 300;
            this.bnEnable.BtnClick += new System.EventHandler(this.bnEnable_BtnClick);
            // 
            // bnScan
            // 
            this.bnScan.ColorText = System.Drawing.Color.White;
            this.bnScan.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.bnScan.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.bnScan.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.bnScan.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.bnScan.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.bnScan.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.bnScan.Location = new System.Drawing.Point(35, 470);
            this.bnScan.Name = "bnScan";
            this.bnScan.Size = new System.Drawing.Size(100, 25);
            this.bnScan.TabIndex = 299;
            this.bnScan.BtnClick += new System.EventHandler(this.bnScan_BtnClick);
            // 
            // btnBack
            // 
            this.btnBack.ColorText = System.Drawing.Color.White;
            this.btnBack.ColorTextDisabledColor = System.Drawing.Color.Gainsboro;
            this.btnBack.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnBack.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnBack.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnBack.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnBack.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnBack.Location = new System.Drawing.Point(715, 470);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(100, 25);
            this.btnBack.TabIndex = 298;
            this.btnBack.BtnClick += new System.EventHandler(this.btnBack_BtnClick);
            // 
            // btnMin
            // 
            this.btnMin.BackColor = System.Drawing.Color.Transparent;
            this.btnMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMin.Location = new System.Drawing.Point(775, 0);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(30, 20);
            this.btnMin.TabIndex = 9;
            this.btnMin.BtnClick += new System.EventHandler(this.btnMin_BtnClick);
            // 
            // btnCloseX
            // 
            this.btnCloseX.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCloseX.Location = new System.Drawing.Point(805, 0);
            this.btnCloseX.Name = "btnCloseX";
            this.btnCloseX.Size = new System.Drawing.Size(45, 20);
            this.btnCloseX.TabIndex = 8;
            this.btnCloseX.BtnClick += new System.EventHandler(this.btnCloseX_BtnClick);
            // 
            // lbHelp
            // 
            this.lbHelp.AutoSize = false;
            this.lbHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbHelp.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHelp.ForeColor = System.Drawing.Color.White;
            this.lbHelp.Location = new System.Drawing.Point(640, 515);
            this.lbHelp.Name = "lbHelp";
            this.lbHelp.Size = new System.Drawing.Size(60, 30);
            this.lbHelp.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbHelp.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbHelp.Text = "Help";
            this.lbHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbHelp.Click += new System.EventHandler(this.lbHelp_Click);
            // 
            // ToolsStartUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = global::AV.Properties.Resources.Overview;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.lbHelp);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbPhone);
            this.Controls.Add(this.bnEnable);
            this.Controls.Add(this.bnScan);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.listHistory);
            this.Controls.Add(this.lbClearSearch);
            this.Controls.Add(this.lbPCExplorer);
            this.Controls.Add(this.lbSystemToolsLongText);
            this.Controls.Add(this.lbSystemTools);
            this.Controls.Add(this.btnMin);
            this.Controls.Add(this.btnCloseX);
            this.DoubleBuffered = true;
            this.Name = "ToolsStartUp";
            this.Size = new System.Drawing.Size(850, 550);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolsPCExplorer_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.listHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Keeps a record of startup shortcuts moved out of their folder so they no longer run.
        /// Each record holds the original path, the copy in AppData and the location label. The
        /// whole list is written to DisabledShortcuts.xml after every change. The private
        /// constructor means instances come only from Load.
        /// </summary>
        [Serializable]
        public class DisabledShortcuts
        {
            private static string SerializeFileName = Helper.Helper.AppData + @"\DisabledShortcuts.xml";
            public List<Entry> Items;

            private DisabledShortcuts() { }

            [Serializable]
            public struct Entry
            {
                public string OriginalPath;
                public string StoredPath;
                public string Location;
            }

            public void Add(string shortcutPath, string location)
            {
                // The stored name is prefixed with Environment.TickCount, for example
                // AppData\123456__App.lnk. This keeps two shortcuts with the same file name, one
                // from each startup folder, from colliding.
                string storedPath = string.Format(@"{0}\{2}__{1}", Helper.Helper.AppData, Path.GetFileName(shortcutPath), Environment.TickCount);

                // A path already recorded, compared without regard to case, is neither moved nor
                // recorded again.
                if (Exist(shortcutPath))
                    return;

                // The record is added after the move, so if File.Move throws, nothing is recorded.
                File.Move(shortcutPath, storedPath);
                Items.Add(new Entry { OriginalPath = shortcutPath, StoredPath = storedPath, Location = location });
                Save();
            }

            public bool Exist(string shortcutPath)
            {
                foreach(Entry entry in Items)
                {
                    if (String.Equals(shortcutPath, entry.OriginalPath, StringComparison.CurrentCultureIgnoreCase))
                        return true;
                }
                return false;
            }

            /// <summary>
            /// Moves the first matching stored copy back to shortcutPath and drops its record. The
            /// loop breaks right after Remove so enumeration never continues over the changed list.
            /// Save runs even when nothing matched.
            /// </summary>
            public void Restore(string shortcutPath)
            {
                foreach (Entry entry in Items)
                {
                    if (String.Equals(entry.OriginalPath, shortcutPath, StringComparison.CurrentCultureIgnoreCase))
                    {
                        File.Move(entry.StoredPath, shortcutPath);
                        Items.Remove(entry);
                        break;
                    }
                }
                Save();
            }

            /// <summary>
            /// Overwrites the XML file with the complete current list.
            /// </summary>
            public void Save()
            {
                var serializerObj = new System.Xml.Serialization.XmlSerializer(Items.GetType());
                using (var fileStream = File.Create(SerializeFileName))
                {
                    serializerObj.Serialize(fileStream, Items);
                }
            }

            /// <summary>
            /// A missing file gives an empty list; a file that does not deserialize throws to the
            /// caller, here the field initializer of ToolsStartUp.
            /// </summary>
            public static DisabledShortcuts Load()
            {
                var shortcuts = new List<Entry>();
                var xs = new System.Xml.Serialization.XmlSerializer(typeof(List<Entry>));
                if(File.Exists(SerializeFileName))
                {
                    using (FileStream fileStream = File.OpenRead(SerializeFileName))
                    {
                        shortcuts.AddRange((List<Entry>)xs.Deserialize(fileStream));
                    }
                }
                return new DisabledShortcuts { Items = shortcuts };
            }
        }
    }
}
