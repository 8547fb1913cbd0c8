/*
 * Edits a list of file extensions in a modal pop-up. The constructor loads a supplied Extensions
 * collection into a checkbox list, and each row keeps its Extension object in Tag. Add, Delete and
 * Defaults change only the list. The text box is validated on every change to enable Add, and
 * Enter anywhere in the form triggers Add. OK copies the rows, in display order and with their
 * checkbox states, into the collection exposed by the Extensions property and sets
 * DialogResult.OK; Cancel and the close button just close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AV.Buttons;
using AvSrvEngine;
using ComponentFactory.Krypton.Toolkit;
using ComponentOwl.BetterListView;
using Helper;

namespace AV
{
    /// <summary>
    ///     Show custom pop-up for user to add/edit extensions
    /// </summary>
    public class popExtensions : Form
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private TabSettings btnCancel;
        private TabSettings btnOK;
        private CloseMin btnCloseX;
        private BetterListView listExtensions;
        /// <summary>
        /// Result collection read by the caller through Extensions. Only OK fills it and only
        /// Defaults replaces it, so until then it is a fresh instance, not the collection passed to
        /// the constructor.
        /// </summary>
        private Extensions _extensions = new Extensions();
        public Extensions Extensions { get { return _extensions; } }
        private KryptonWrapLabel lbAPFile;
        private TabSettings btnAdd;
        private KryptonTextBox tbExt;
        private KryptonWrapLabel lbNew;
        private TabSettings btnDelete;
        private KryptonWrapLabel lbConfigure;
        private PictureBox pbAttention;
        private TabSettings btnDefault;

        public popExtensions(Extensions extensions)
        {
            // The translated strings below overwrite designer text, so InitializeComponent must
            // run first.
            InitializeComponent();

            btnCancel.Text = Translation.Strings.Cancel;
            btnOK.Text = Translation.Strings.OK;
            btnAdd.Text = Translation.Strings.Add;
            btnDelete.Text = Translation.Strings.Delete;
            btnDefault.Text = Translation.Strings.btnDefaults;
            lbAPFile.Text = Translation.Strings.popExtensions_InitializeComponent_AP_File_Extensions__Advanced_;
            lbNew.Text = Translation.Strings.popExtensions_InitializeComponent_New_Extension_;
            lbConfigure.Text = string.Format(Translation.Strings.popExtensions_InitializeComponent_Files_with_these_extensions, string.Empty);

            SetSkin();

            // Single header-less column sized to the list's 160-pixel design width and scaled for
            // DPI; at a ratio of 1.5 it becomes 240 pixels.
            listExtensions.Columns.Add("", (int)(160 * BaseForm.DpiRatio));
            LoadExtensions(extensions);
        }

        private void SetSkin()
        {
            //set color based on skin
            lbAPFile.StateCommon.TextColor = lbNew.StateCommon.TextColor = lbConfigure.StateCommon.TextColor = Skin.GlobalTextColor;
        }

        /// <summary>
        ///     loads extensions into list
        /// </summary>
        /// <param name="extensions"></param>
        private void LoadExtensions(Extensions extensions)
        {
            // Clearing first makes this a full reload, so start-up and Defaults can share it.
            // BeginUpdate and EndUpdate batch the redraw.
            listExtensions.BeginUpdate();
            listExtensions.Items.Clear();
            foreach (Extension ext in extensions.Items)
            {
                BetterListViewItem item = listExtensions.Items.Add(ext.Name);
                item.Checked = ext.Checked;
                // Keeping the Extension object in Tag lets OK rebuild the collection straight from
                // the rows.
                item.Tag = ext;
            }
            listExtensions.EndUpdate();
            listExtensions.Invalidate();
        }

        private void btnCloseX_BtnClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        ///     Return a copy of the extensions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_BtnClick(object sender, EventArgs e)
        {
            // Rows are read in display order, so added extensions, which sit at the top, come
            // first; deleted rows are simply absent.
            _extensions.Items.Clear();
            foreach (BetterListViewItem item in listExtensions.Items)
            {
                var ext = (Extension)item.Tag;
                ext.Checked = item.Checked;
                _extensions.Items.Add(ext);
            }
            // Setting DialogResult on a form shown with ShowDialog closes it and reports OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_BtnClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        ///     Add extension to list, default formatted as extension (*.doc)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_BtnClick(object sender, EventArgs e)
        {
            // Input is upper-cased and prefixed with a dot, so typing doc gives .DOC. The row's
            // check state is whatever a new Extension starts with.
            var newExt = new Extension("." + tbExt.Text.ToUpper());
            var list = new List<BetterListViewItem>(listExtensions.Items.Count + 1);
            var _item = new BetterListViewItem(newExt.Name);
            _item.Tag = newExt;
            _item.Checked = newExt.Checked;
            list.Add(_item);
            // The new item goes first: the list is rebuilt as the new item followed by the
            // existing ones, then swapped in under one update.
            list.AddRange(listExtensions.Items);
            listExtensions.BeginUpdate();
            listExtensions.Items.Clear();
            listExtensions.Items.AddRange(list);
            listExtensions.EndUpdate();
            // Clearing the box raises TextChanged, which runs validation again for btnAdd.
            tbExt.Text = string.Empty;
        }

        private void tbExt_TextChanged(object sender, EventArgs e)
        {
            // tbExt is multiline, so Enter can leave a bare line break; it is discarded before
            // validation.
            if (tbExt.Text == Environment.NewLine) { tbExt.Text = string.Empty; }
            btnAdd.Enabled = Helper.Helper.IsFileExtensionValid(tbExt.Text);
        }
        
        private void btnDelete_BtnClick(object sender, EventArgs e)
        {
            // Nothing selected means nothing to remove.
            if (listExtensions.SelectedItems.Count == 0){ return; }
            listExtensions.Items.RemoveRange(listExtensions.SelectedItems);
        }

        private void btnDefault_BtnClick(object sender, EventArgs e)
        {
            // The replacement is also what the Extensions property returns from now on.
            _extensions = new Extensions();
            LoadExtensions(_extensions); 
        }

        private void listExtensions_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnDelete.Enabled = listExtensions.SelectedItems.Count > 0;
        }

        private void popExtensions_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Return before the focused control. Other keys
            // pass through untouched.
            if (e.KeyData != Keys.Return) { return; }
            if (btnAdd.Enabled)
            {
                btnAdd_BtnClick(this, EventArgs.Empty);
            }
            else
            {
                tbExt.Text = string.Empty;
            }
            // Add stays disabled until the text box changes and validation runs again.
            btnAdd.Enabled = false;
            e.Handled = true;
        }
        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new AV.Buttons.TabSettings();
            this.btnOK = new AV.Buttons.TabSettings();
            this.btnCloseX = new AV.Buttons.CloseMin();
            this.listExtensions = new ComponentOwl.BetterListView.BetterListView();
            this.lbAPFile = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.btnAdd = new AV.Buttons.TabSettings();
            this.tbExt = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lbNew = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.btnDelete = new AV.Buttons.TabSettings();
            this.lbConfigure = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.pbAttention = new System.Windows.Forms.PictureBox();
            this.btnDefault = new AV.Buttons.TabSettings();
            ((System.ComponentModel.ISupportInitialize)(this.listExtensions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttention)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.ColorText = System.Drawing.Color.Black;
            this.btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnCancel.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnCancel.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnCancel.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnCancel.Location = new System.Drawing.Point(363, 447);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 25);
            this.btnCancel.TabIndex = 243;
            this.btnCancel.BtnClick += new System.EventHandler(this.btnCancel_BtnClick);
            // 
            // btnOK
            // 
            this.btnOK.ColorText = System.Drawing.Color.Black;
            this.btnOK.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOK.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnOK.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnOK.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnOK.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnOK.Location = new System.Drawing.Point(248, 447);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 25);
            this.btnOK.TabIndex = 242;
            this.btnOK.BtnClick += new System.EventHandler(this.btnOK_BtnClick);
            // 
            // btnCloseX
            // 
            this.btnCloseX.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCloseX.Location = new System.Drawing.Point(455, 0);
            this.btnCloseX.Name = "btnCloseX";
            this.btnCloseX.Size = new System.Drawing.Size(45, 20);
            this.btnCloseX.TabIndex = 246;
            this.btnCloseX.BtnClick += new System.EventHandler(this.btnCloseX_BtnClick);
            // 
            // listExtensions
            // 
            this.listExtensions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listExtensions.CheckBoxes = ComponentOwl.BetterListView.BetterListViewCheckBoxes.TwoState;
            this.listExtensions.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.listExtensions.HeaderStyle = ComponentOwl.BetterListView.BetterListViewHeaderStyle.None;
            this.listExtensions.HScrollBarDisplayMode = ComponentOwl.BetterListView.BetterListViewScrollBarDisplayMode.Hide;
            this.listExtensions.Location = new System.Drawing.Point(43, 190);
            this.listExtensions.Name = "listExtensions";
            this.listExtensions.Size = new System.Drawing.Size(160, 282);
            this.listExtensions.TabIndex = 250;
            this.listExtensions.SelectedIndexChanged += new System.EventHandler(this.listExtensions_SelectedIndexChanged);
            // 
            // lbAPFile
            // 
            this.lbAPFile.AutoEllipsis = true;
            this.lbAPFile.AutoSize = false;
            this.lbAPFile.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbAPFile.ForeColor = System.Drawing.Color.White;
            this.lbAPFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbAPFile.Location = new System.Drawing.Point(63, 57);
            this.lbAPFile.Name = "lbAPFile";
            this.lbAPFile.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.lbAPFile.Size = new System.Drawing.Size(400, 22);
            this.lbAPFile.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbAPFile.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbAPFile.Text = "AP File Extensions (Advanced)";
            this.lbAPFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAdd
            // 
            this.btnAdd.ColorText = System.Drawing.Color.Black;
            this.btnAdd.Enabled = false;
            this.btnAdd.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnAdd.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnAdd.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnAdd.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnAdd.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnAdd.Location = new System.Drawing.Point(248, 249);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(100, 25);
            this.btnAdd.TabIndex = 261;
            this.btnAdd.BtnClick += new System.EventHandler(this.btnAdd_BtnClick);
            // 
            // tbExt
            // 
            this.tbExt.Location = new System.Drawing.Point(248, 211);
            this.tbExt.Multiline = true;
            this.tbExt.Name = "tbExt";
            this.tbExt.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.tbExt.Size = new System.Drawing.Size(100, 25);
            this.tbExt.StateCommon.Back.Color1 = System.Drawing.Color.White;
            this.tbExt.StateCommon.Content.Color1 = System.Drawing.Color.Black;
            this.tbExt.StateCommon.Content.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbExt.StateDisabled.Back.Color1 = System.Drawing.Color.SlateGray;
            this.tbExt.TabIndex = 262;
            this.tbExt.TextChanged += new System.EventHandler(this.tbExt_TextChanged);
            // 
            // lbNew
            // 
            this.lbNew.AutoEllipsis = true;
            this.lbNew.AutoSize = false;
            this.lbNew.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbNew.ForeColor = System.Drawing.Color.White;
            this.lbNew.Location = new System.Drawing.Point(248, 190);
            this.lbNew.Name = "lbNew";
            this.lbNew.Size = new System.Drawing.Size(182, 18);
            this.lbNew.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbNew.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbNew.Text = "New Extension:";
            this.lbNew.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDelete
            // 
            this.btnDelete.ColorText = System.Drawing.Color.Black;
            this.btnDelete.Enabled = false;
            this.btnDelete.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDelete.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnDelete.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnDelete.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnDelete.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnDelete.Location = new System.Drawing.Point(248, 287);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(100, 25);
            this.btnDelete.TabIndex = 265;
            this.btnDelete.BtnClick += new System.EventHandler(this.btnDelete_BtnClick);
            // 
            // lbConfigure
            // 
            this.lbConfigure.AutoEllipsis = true;
            this.lbConfigure.AutoSize = false;
            this.lbConfigure.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbConfigure.ForeColor = System.Drawing.Color.White;
            this.lbConfigure.Location = new System.Drawing.Point(43, 90);
            this.lbConfigure.Name = "lbConfigure";
            this.lbConfigure.Size = new System.Drawing.Size(413, 90);
            this.lbConfigure.StateCommon.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbConfigure.StateCommon.TextColor = System.Drawing.Color.White;
            this.lbConfigure.Text = "Files with these extensions are monitored by AP. Uncheck any Antivirus extensions " +
    "you wish to be ignored. Use \"Add\" for additional extensions you want monitored. " +
    "";
            // 
            // pbAttention
            // 
            this.pbAttention.BackColor = System.Drawing.Color.Transparent;
            this.pbAttention.Image = global::AV.Properties.Resources.attention_small;
            this.pbAttention.Location = new System.Drawing.Point(43, 58);
            this.pbAttention.Name = "pbAttention";
            this.pbAttention.Size = new System.Drawing.Size(20, 20);
            this.pbAttention.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbAttention.TabIndex = 270;
            this.pbAttention.TabStop = false;
            // 
            // btnDefault
            // 
            this.btnDefault.ColorText = System.Drawing.Color.Black;
            this.btnDefault.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDefault.ImageDisabled = global::AV.Properties.Resources.TabSettings_Disabled;
            this.btnDefault.ImageNormal = global::AV.Properties.Resources.Btn_tabSettings__normal;
            this.btnDefault.ImagePressed = global::AV.Properties.Resources.Btn_tabSettings__pressed;
            this.btnDefault.ImageTracking = global::AV.Properties.Resources.Btn_tabSettings_hover;
            this.btnDefault.Location = new System.Drawing.Point(248, 325);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(100, 25);
            this.btnDefault.TabIndex = 265;
            this.btnDefault.BtnClick += new System.EventHandler(this.btnDefault_BtnClick);
            // 
            // popExtensions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = global::AV.Properties.Resources.popExtensions;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(500, 500);
            this.Controls.Add(this.pbAttention);
            this.Controls.Add(this.lbConfigure);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lbNew);
            this.Controls.Add(this.tbExt);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lbAPFile);
            this.Controls.Add(this.listExtensions);
            this.Controls.Add(this.btnCloseX);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "popExtensions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "popExtensions";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.popExtensions_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.listExtensions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAttention)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
