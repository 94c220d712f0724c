/*
 * Edits the application's file settings: the root project folder, the preferred save formats for
 * images and object sets, which kinds of data to save, and whether to reload images and object
 * sets. Every control writes to Application.Settings.Files as soon as it changes, so Apply has
 * nothing left to do. Settings events push changes made elsewhere back into the controls. The
 * constructor must fill both format combos before UpdateControls runs, so the stored formats can
 * be selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.IO;
using Jaltevio.ObjectSets;
using Jaltevio.ObjectSets.IO;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Aphelion4;
using Aphelion4.Properties;

namespace Aphelion4.Settings
{
    /// <summary>
    /// Code that links to this class must hold the UI permission for all windows.
    /// </summary>
    [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
    public class FilesOptionsPage : UserControl, IOptionsPage
    {
        /// <summary>
        /// Localization key for the page title, returned by PageName.
        /// </summary>
        readonly LIString m_pageName = new LIString("OptionsPage.Files");

        public FilesOptionsPage()
        {
            InitializeComponent();

            // These three check boxes are enabled in code after InitializeComponent, which
            // overrides any Enabled value the designer resources applied.
            m_checkBoxSaveScripts.Enabled = true;
            m_checkBoxSaveKernels.Enabled = true;
            m_checkBoxSaveSElements.Enabled = true;

            m_folderBrowserDialog.Description = Library.LocalizedString("ProjectPropertiesView.ds.Select a folder...");
            m_folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;

            // Image extensions are added only once each. The combo is Sorted, so the user sees
            // them in alphabetical order rather than preference order.
            foreach (string extension in Application.PreferredSaveExtensions[typeof(IImage).FullName])
            {
                if (m_comboBoxImageFormats.Items.Contains(extension))
                    continue;
                m_comboBoxImageFormats.Items.Add(extension);
            }

            // Collects the extensions of every registered object-set writer, skipping any
            // extension that another writer already added.
            foreach (IWriter writer in Jaltevio.ObjectSets.IO.Globals.ObjectSetWriters)
            {
                foreach (string extension in writer.Extensions)
                {
                    if (m_comboBoxObjectSetsFormats.Items.Contains(extension))
                        continue;
                    m_comboBoxObjectSetsFormats.Items.Add(extension);
                }
            }

            // Setting Checked or SelectedItem here also fires the change handlers, which write the
            // same values back to the settings.
            UpdateControls();

            // Subscribing only after UpdateControls means the settings writes caused by filling
            // the controls do not call back into this page.
            Application.Settings.Files.PropertyChanged += OnSettingsFilesPropertyChanged;
            ((object)Application.Settings.Files.TypesToSave as ICollectionEvents).ItemAdded += OnSettingsTypesToSaveChanged;
            ((object)Application.Settings.Files.TypesToSave as ICollectionEvents).ItemRemoved += OnSettingsTypesToSaveChanged;

            Aphelion4.Helper.SetHelp(this, "Documentation.Settings.Options.Files");
        }

        #region IOptionsPage

        public LIString PageName 
        {
            get { return m_pageName; }
        }

        public System.Drawing.Image Image
        {
            get { return Resources.settings_project48; }
        }

        public bool IsAdministratorOnly
        {
            get { return false; }
        }

        public bool AdministratorMode 
        {
            set { m_administratorMode = value; }
        }

        public void UpdateContent()
        {
            // The whole page is greyed out unless AdministratorMode was set to true before this
            // call, even though IsAdministratorOnly reports false.
            this.Enabled = m_administratorMode;
        }

        /// <summary>
        /// Nothing to apply: every control handler has already stored its value in the settings.
        /// </summary>
        public void Apply()
        {
        }

        public void Cancel()
        {
            // Only re-reads the current settings into the controls. Values the handlers already
            // wrote stay as they are.
            UpdateControls();
        }

        #endregion

        private void UpdateControls()
        {
            m_textBoxFolder.Text = Application.Settings.Files.RootProjectFolder;
            // The stored format starts with the dot that the selection handlers prepend, so ".png"
            // becomes "png" to match the combo items.
            string imageFormat = Application.Settings.Files.PreferredFileFormat[typeof(IImage)].Substring(1);
            string objectSetFormat = Application.Settings.Files.PreferredFileFormat[typeof(IObjectSet)].Substring(1);
            // If the stored format is not in the list, the current selection is left unchanged.
            if (m_comboBoxImageFormats.Items.Contains(imageFormat))
            {
                m_comboBoxImageFormats.SelectedItem = imageFormat;
            }
            if (m_comboBoxObjectSetsFormats.Items.Contains(objectSetFormat))
            {
                m_comboBoxObjectSetsFormats.SelectedItem = objectSetFormat;
            }

            m_checkBoxSaveScripts.Checked = Application.Settings.Files.SaveScripts;
            m_checkBoxSaveImages.Checked = Application.Settings.Files.SaveImages;
            m_checkBoxSaveObjectSets.Checked = Application.Settings.Files.SaveObjectSets;
            // Palettes, kernels and structuring elements are tracked as members of TypesToSave.
            // Scripts, images and object sets come from boolean properties.
            m_checkBoxSavePalettes.Checked = Application.Settings.Files.TypesToSave.Contains(typeof(IPalette));
            m_checkBoxSaveKernels.Checked = Application.Settings.Files.TypesToSave.Contains(typeof(IKernel));
            m_checkBoxSaveSElements.Checked = Application.Settings.Files.TypesToSave.Contains(typeof(IStructuringElement));

            m_checkBoxReloadImages.Checked = Application.Settings.Files.ReloadImagesAndObjectSets;
        }

        /// <summary>
        /// Only the folder and the reload flag are refreshed here. Changes to other file settings
        /// made elsewhere are not shown until UpdateControls runs.
        /// </summary>
        private void OnSettingsFilesPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "RootProjectFolder":
                    m_textBoxFolder.Text = Application.Settings.Files.RootProjectFolder;
                    break;
                case "ReloadImagesAndObjectSets":
                    m_checkBoxReloadImages.Checked = Application.Settings.Files.ReloadImagesAndObjectSets;
                    break;
            }
        }

        /// <summary>
        /// Any add or remove in TypesToSave refreshes all six save check boxes, not only the one
        /// for the changed type.
        /// </summary>
        private void OnSettingsTypesToSaveChanged(object sender, ICollectionEventArgs e)
        {
            m_checkBoxSaveScripts.Checked = Application.Settings.Files.SaveScripts;
            m_checkBoxSaveImages.Checked = Application.Settings.Files.SaveImages;
            m_checkBoxSaveObjectSets.Checked = Application.Settings.Files.SaveObjectSets;
            m_checkBoxSavePalettes.Checked = Application.Settings.Files.TypesToSave.Contains(typeof(IPalette));
            m_checkBoxSaveKernels.Checked = Application.Settings.Files.TypesToSave.Contains(typeof(IKernel));
            m_checkBoxSaveSElements.Checked = Application.Settings.Files.TypesToSave.Contains(typeof(IStructuringElement));
        }

        /// <summary>
        /// Validated fires when focus leaves the box. The text is stored as typed, with no check
        /// that the folder exists.
        /// </summary>
        private void OnTextBoxFolderValidated(object sender, EventArgs e)
        {
            Application.Settings.Files.RootProjectFolder = m_textBoxFolder.Text;
        }

        private void OnButtonSelectFolderClick(object sender, EventArgs e)
        {
            // If the dialog is cancelled, the setting is unchanged. On OK the text box is updated
            // through the PropertyChanged handler, not here.
            if (m_folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                Application.Settings.Files.RootProjectFolder = m_folderBrowserDialog.SelectedPath;
            }
        }

        private void OnCheckBoxSaveScriptsCheckedChanged(object sender, EventArgs e)
        {
            Application.Settings.Files.SaveScripts = m_checkBoxSaveScripts.Checked;
        }

        private void OnCheckBoxSaveImagesCheckedChanged(object sender, EventArgs e)
        {
            Application.Settings.Files.SaveImages = m_checkBoxSaveImages.Checked;
        }

        private void OnCheckBoxSaveObjectSetsCheckedChanged(object sender, EventArgs e)
        {
            Application.Settings.Files.SaveObjectSets = m_checkBoxSaveObjectSets.Checked;
        }

        /// <summary>
        /// The Contains guard keeps TypesToSave free of duplicates. It also makes this a no-op when
        /// UpdateControls or the collection event sets Checked to a value that is already stored.
        /// </summary>
        private void OnCheckBoxSavePalettesCheckedChanged(object sender, EventArgs e)
        {
            if (m_checkBoxSavePalettes.Checked)
            {
                if (!Application.Settings.Files.TypesToSave.Contains(typeof(IPalette)))
                {
                    Application.Settings.Files.TypesToSave.Add(typeof(IPalette));
                }
            }
            else
            {
                Application.Settings.Files.TypesToSave.Remove(typeof(IPalette));
            }
        }

        private void OnCheckBoxSaveKernelsCheckedChanged(object sender, EventArgs e)
        {
            if (m_checkBoxSaveKernels.Checked)
            {
                if (!Application.Settings.Files.TypesToSave.Contains(typeof(IKernel)))
                {
                    Application.Settings.Files.TypesToSave.Add(typeof(IKernel));
                }
            }
            else
            {
                Application.Settings.Files.TypesToSave.Remove(typeof(IKernel));
            }
        }

        private void OnCheckBoxSaveSElementsCheckedChanged(object sender, EventArgs e)
        {
            if (m_checkBoxSaveSElements.Checked)
            {
                if (!Application.Settings.Files.TypesToSave.Contains(typeof(IStructuringElement)))
                {
                    Application.Settings.Files.TypesToSave.Add(typeof(IStructuringElement));
                }
            }
            else
            {
                Application.Settings.Files.TypesToSave.Remove(typeof(IStructuringElement));
            }
        }

        private void OnComboBoxImageFormatsSelectedIndexChanged(object sender, EventArgs e)
        {
            // Adds the dot back, so choosing "tif" stores ".tif", the form UpdateControls expects.
            Application.Settings.Files.PreferredFileFormat[typeof(IImage)] = "." + m_comboBoxImageFormats.Text;
        }

        private void OnComboBoxObjectSetsFormatsSelectedIndexChanged(object sender, EventArgs e)
        {
            Application.Settings.Files.PreferredFileFormat[typeof(IObjectSet)] = "." + m_comboBoxObjectSetsFormats.Text;
        }

        private void OnCheckBoxReloadImagesCheckedChanged(object sender, EventArgs e)
        {
            Application.Settings.Files.ReloadImagesAndObjectSets = m_checkBoxReloadImages.Checked;
        }

        /// <summary>
        /// Set through AdministratorMode and read only by UpdateContent.
        /// </summary>
        private bool m_administratorMode = false;
        /// <summary>
        /// Reused for each folder pick. Its description and root folder are set once in the
        /// constructor.
        /// </summary>
        private FolderBrowserDialog m_folderBrowserDialog = new FolderBrowserDialog();

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes only the designer container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer checks most save boxes before attaching their CheckedChanged handlers, so
        /// these defaults trigger no settings writes. UpdateControls replaces them with the real
        /// values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilesOptionsPage));
            this.m_labelFolder = new System.Windows.Forms.Label();
            this.m_labelPreferredFormat = new System.Windows.Forms.Label();
            this.m_labelImageFormat = new System.Windows.Forms.Label();
            this.m_labelObjectSetFormat = new System.Windows.Forms.Label();
            this.m_labelRequestSave = new System.Windows.Forms.Label();
            this.m_checkBoxSaveImages = new System.Windows.Forms.CheckBox();
            this.m_checkBoxSaveObjectSets = new System.Windows.Forms.CheckBox();
            this.m_textBoxFolder = new System.Windows.Forms.TextBox();
            this.m_buttonSelectFolder = new System.Windows.Forms.Button();
            this.m_comboBoxImageFormats = new System.Windows.Forms.ComboBox();
            this.m_comboBoxObjectSetsFormats = new System.Windows.Forms.ComboBox();
            this.m_checkBoxSaveScripts = new System.Windows.Forms.CheckBox();
            this.m_checkBoxSavePalettes = new System.Windows.Forms.CheckBox();
            this.m_checkBoxSaveKernels = new System.Windows.Forms.CheckBox();
            this.m_checkBoxSaveSElements = new System.Windows.Forms.CheckBox();
            this.m_checkBoxReloadImages = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // m_labelFolder
            // 
            resources.ApplyResources(this.m_labelFolder, "m_labelFolder");
            this.m_labelFolder.Name = "m_labelFolder";
            // 
            // m_labelPreferredFormat
            // 
            resources.ApplyResources(this.m_labelPreferredFormat, "m_labelPreferredFormat");
            this.m_labelPreferredFormat.Name = "m_labelPreferredFormat";
            // 
            // m_labelImageFormat
            // 
            resources.ApplyResources(this.m_labelImageFormat, "m_labelImageFormat");
            this.m_labelImageFormat.Name = "m_labelImageFormat";
            // 
            // m_labelObjectSetFormat
            // 
            resources.ApplyResources(this.m_labelObjectSetFormat, "m_labelObjectSetFormat");
            this.m_labelObjectSetFormat.Name = "m_labelObjectSetFormat";
            // 
            // m_labelRequestSave
            // 
            resources.ApplyResources(this.m_labelRequestSave, "m_labelRequestSave");
            this.m_labelRequestSave.Name = "m_labelRequestSave";
            // 
            // m_checkBoxSaveImages
            // 
            resources.ApplyResources(this.m_checkBoxSaveImages, "m_checkBoxSaveImages");
            this.m_checkBoxSaveImages.Checked = true;
            this.m_checkBoxSaveImages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_checkBoxSaveImages.Name = "m_checkBoxSaveImages";
            this.m_checkBoxSaveImages.UseVisualStyleBackColor = true;
            this.m_checkBoxSaveImages.CheckedChanged += new System.EventHandler(this.OnCheckBoxSaveImagesCheckedChanged);
            // 
            // m_checkBoxSaveObjectSets
            // 
            resources.ApplyResources(this.m_checkBoxSaveObjectSets, "m_checkBoxSaveObjectSets");
            this.m_checkBoxSaveObjectSets.Checked = true;
            this.m_checkBoxSaveObjectSets.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_checkBoxSaveObjectSets.Name = "m_checkBoxSaveObjectSets";
            this.m_checkBoxSaveObjectSets.UseVisualStyleBackColor = true;
            this.m_checkBoxSaveObjectSets.CheckedChanged += new System.EventHandler(this.OnCheckBoxSaveObjectSetsCheckedChanged);
            // 
            // m_textBoxFolder
            // 
            this.m_textBoxFolder.AllowDrop = true;
            resources.ApplyResources(this.m_textBoxFolder, "m_textBoxFolder");
            this.m_textBoxFolder.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.m_textBoxFolder.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.m_textBoxFolder.Name = "m_textBoxFolder";
            this.m_textBoxFolder.Validated += new System.EventHandler(this.OnTextBoxFolderValidated);
            // 
            // m_buttonSelectFolder
            // 
            resources.ApplyResources(this.m_buttonSelectFolder, "m_buttonSelectFolder");
            this.m_buttonSelectFolder.Name = "m_buttonSelectFolder";
            this.m_buttonSelectFolder.UseVisualStyleBackColor = true;
            this.m_buttonSelectFolder.Click += new System.EventHandler(this.OnButtonSelectFolderClick);
            // 
            // m_comboBoxImageFormats
            // 
            this.m_comboBoxImageFormats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxImageFormats.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxImageFormats, "m_comboBoxImageFormats");
            this.m_comboBoxImageFormats.Name = "m_comboBoxImageFormats";
            this.m_comboBoxImageFormats.Sorted = true;
            this.m_comboBoxImageFormats.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxImageFormatsSelectedIndexChanged);
            // 
            // m_comboBoxObjectSetsFormats
            // 
            this.m_comboBoxObjectSetsFormats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxObjectSetsFormats.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxObjectSetsFormats, "m_comboBoxObjectSetsFormats");
            this.m_comboBoxObjectSetsFormats.Name = "m_comboBoxObjectSetsFormats";
            this.m_comboBoxObjectSetsFormats.Sorted = true;
            this.m_comboBoxObjectSetsFormats.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxObjectSetsFormatsSelectedIndexChanged);
            // 
            // m_checkBoxSaveScripts
            // 
            resources.ApplyResources(this.m_checkBoxSaveScripts, "m_checkBoxSaveScripts");
            this.m_checkBoxSaveScripts.Checked = true;
            this.m_checkBoxSaveScripts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_checkBoxSaveScripts.Name = "m_checkBoxSaveScripts";
            this.m_checkBoxSaveScripts.UseVisualStyleBackColor = true;
            this.m_checkBoxSaveScripts.CheckedChanged += new System.EventHandler(this.OnCheckBoxSaveScriptsCheckedChanged);
            // 
            // m_checkBoxSavePalettes
            // 
            resources.ApplyResources(this.m_checkBoxSavePalettes, "m_checkBoxSavePalettes");
            this.m_checkBoxSavePalettes.Checked = true;
            this.m_checkBoxSavePalettes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_checkBoxSavePalettes.Name = "m_checkBoxSavePalettes";
            this.m_checkBoxSavePalettes.UseVisualStyleBackColor = true;
            this.m_checkBoxSavePalettes.CheckedChanged += new System.EventHandler(this.OnCheckBoxSavePalettesCheckedChanged);
            // 
            // m_checkBoxSaveKernels
            // 
            resources.ApplyResources(this.m_checkBoxSaveKernels, "m_checkBoxSaveKernels");
            this.m_checkBoxSaveKernels.Checked = true;
            this.m_checkBoxSaveKernels.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_checkBoxSaveKernels.Name = "m_checkBoxSaveKernels";
            this.m_checkBoxSaveKernels.UseVisualStyleBackColor = true;
            this.m_checkBoxSaveKernels.CheckedChanged += new System.EventHandler(this.OnCheckBoxSaveKernelsCheckedChanged);
            // 
            // m_checkBoxSaveSElements
            // 
            resources.ApplyResources(this.m_checkBoxSaveSElements, "m_checkBoxSaveSElements");
            this.m_checkBoxSaveSElements.Checked = true;
            this.m_checkBoxSaveSElements.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_checkBoxSaveSElements.Name = "m_checkBoxSaveSElements";
            this.m_checkBoxSaveSElements.UseVisualStyleBackColor = true;
            this.m_checkBoxSaveSElements.CheckedChanged += new System.EventHandler(this.OnCheckBoxSaveSElementsCheckedChanged);
            // 
            // m_checkBoxReloadImages
            // 
            resources.ApplyResources(this.m_checkBoxReloadImages, "m_checkBoxReloadImages");
            this.m_checkBoxReloadImages.Name = "m_checkBoxReloadImages";
            this.m_checkBoxReloadImages.UseVisualStyleBackColor = true;
            this.m_checkBoxReloadImages.CheckedChanged += new System.EventHandler(this.OnCheckBoxReloadImagesCheckedChanged);
            // 
            // FilesOptionsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_checkBoxReloadImages);
            this.Controls.Add(this.m_checkBoxSaveSElements);
            this.Controls.Add(this.m_checkBoxSaveKernels);
            this.Controls.Add(this.m_checkBoxSavePalettes);
            this.Controls.Add(this.m_checkBoxSaveScripts);
            this.Controls.Add(this.m_comboBoxObjectSetsFormats);
            this.Controls.Add(this.m_comboBoxImageFormats);
            this.Controls.Add(this.m_buttonSelectFolder);
            this.Controls.Add(this.m_textBoxFolder);
            this.Controls.Add(this.m_checkBoxSaveObjectSets);
            this.Controls.Add(this.m_checkBoxSaveImages);
            this.Controls.Add(this.m_labelRequestSave);
            this.Controls.Add(this.m_labelObjectSetFormat);
            this.Controls.Add(this.m_labelImageFormat);
            this.Controls.Add(this.m_labelPreferredFormat);
            this.Controls.Add(this.m_labelFolder);
            this.Name = "FilesOptionsPage";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label m_labelFolder;
        private System.Windows.Forms.Label m_labelPreferredFormat;
        private System.Windows.Forms.Label m_labelImageFormat;
        private System.Windows.Forms.Label m_labelObjectSetFormat;
        private System.Windows.Forms.Label m_labelRequestSave;
        private System.Windows.Forms.CheckBox m_checkBoxSaveImages;
        private System.Windows.Forms.CheckBox m_checkBoxSaveObjectSets;
        private System.Windows.Forms.TextBox m_textBoxFolder;
        private System.Windows.Forms.Button m_buttonSelectFolder;
        private System.Windows.Forms.ComboBox m_comboBoxImageFormats;
        private System.Windows.Forms.ComboBox m_comboBoxObjectSetsFormats;
        private System.Windows.Forms.CheckBox m_checkBoxSaveScripts;
        private System.Windows.Forms.CheckBox m_checkBoxSavePalettes;
        private System.Windows.Forms.CheckBox m_checkBoxSaveKernels;
        private System.Windows.Forms.CheckBox m_checkBoxSaveSElements;
        private System.Windows.Forms.CheckBox m_checkBoxReloadImages;

        #endregion
    }
}
