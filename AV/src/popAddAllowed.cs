/*
 * Adds an always-allowed entry: a file or a folder picked with the browse buttons, or a path typed
 * in, which may hold the wildcards '*' and '?'. Add makes Item from the text (an existing folder is
 * a Folder entry, a full path or text with a wildcard a Path entry, a bare file name a File entry,
 * which matches that name in any folder) and closes; Cancel and the close button leave Item null.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AV.Buttons;
using AV.Translation;
using AvSrvEngine;
using ComponentFactory.Krypton.Toolkit;

namespace AV
{
    public class popAddAllowed : Form
    {
        private readonly KryptonTextBox _tbPath;
        private readonly TabSettings _btnAdd;

        public ExcludedItem Item { get; private set; }

        public popAddAllowed()
        {
            PopLayout.Form(this, Properties.Resources.popAlwaysAllowed, 500, 200);
            PopLayout.Label(this, Strings.Manage_lbAllowed, 30, 20, 440, 24, 12F, true);
            _tbPath = new KryptonTextBox { Location = new Point(30, 65), Size = new Size(440, 25) };
            _tbPath.TextChanged += (s, e) => _btnAdd.Enabled = _tbPath.Text.Trim().Length > 0;
            Controls.Add(_tbPath);
            PopLayout.Button(this, Strings.btnBrowseFiles, 30, 105, BrowseFile, 140);
            PopLayout.Button(this, Strings.btnBrowseFolders, 180, 105, BrowseFolder, 140);
            _btnAdd = PopLayout.Button(this, Strings.Add, 260, 155, (s, e) => Add());
            _btnAdd.Enabled = false;
            PopLayout.Button(this, Strings.Cancel, 370, 155, (s, e) => Close());
            PopLayout.CloseX(this, (s, e) => Close());
        }

        private void BrowseFile(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                if (Directory.Exists(Config.LastFilePath)) dialog.InitialDirectory = Config.LastFilePath;
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                Config.LastFilePath = Path.GetDirectoryName(dialog.FileName);
                _tbPath.Text = dialog.FileName;
            }
        }

        private void BrowseFolder(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                if (Directory.Exists(Config.LastFolderPath)) dialog.SelectedPath = Config.LastFolderPath;
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                Config.LastFolderPath = dialog.SelectedPath;
                _tbPath.Text = dialog.SelectedPath;
            }
        }

        private void Add()
        {
            string path = _tbPath.Text.Trim();
            var type = Directory.Exists(path) ? AlwaysAllowedType.Folder
                     : Path.IsPathRooted(path) || path.IndexOfAny(new[] { '*', '?' }) >= 0 ? AlwaysAllowedType.Path : AlwaysAllowedType.File;
            Item = new ExcludedItem(path, type);
            DialogResult = DialogResult.OK;
        }
    }
}
