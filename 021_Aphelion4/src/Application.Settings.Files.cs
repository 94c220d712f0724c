/*
 * Binds the file-related application settings to a WinForms options page in both directions. The
 * constructor fills the two format lists from the registered save extensions and object-set
 * writers. It then copies the current settings into the controls and subscribes to the settings'
 * property and type-collection events, so changes made elsewhere show up on the page. Each control
 * handler writes its value straight back to Application.Settings.Files, so nothing waits for
 * Apply, and Cancel only re-reads the settings. Preferred formats are stored with a leading dot
 * but listed without it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

namespace Aphelion4
{
	namespace Settings
	{
		public class FilesOptionsPage : UserControl, IOptionsPage
		{
			private LIString         m_pageName = new LIString("OptionsPage.Files");
			private FolderBrowserDialog m_folderBrowserDialog = new FolderBrowserDialog();
			/// <summary>
			/// Set through the write-only AdministratorMode property and read only by
			/// UpdateContent; it stays false until set, so an earlier UpdateContent disables the
			/// page.
			/// </summary>
			private bool             m_administratorMode;

			private IContainer components;
			private Label    m_labelFolder;
			private Label    m_labelPreferredFormat;
			private Label    m_labelImageFormat;
			private Label    m_labelObjectSetFormat;
			private Label    m_labelRequestSave;
			private CheckBox m_checkBoxSaveImages;
			private CheckBox m_checkBoxSaveObjectSets;
			private TextBox  m_textBoxFolder;
			private Button   m_buttonSelectFolder;
			private ComboBox m_comboBoxImageFormats;
			private ComboBox m_comboBoxObjectSetsFormats;
			private CheckBox m_checkBoxSaveScripts;
			private CheckBox m_checkBoxSavePalettes;
			private CheckBox m_checkBoxSaveKernels;
			private CheckBox m_checkBoxSaveSElements;
			private CheckBox m_checkBoxReloadImages;

			#region ctor

			public FilesOptionsPage()
			{
				// Must run first: it creates the controls and attaches the change handlers that
				// the steps below rely on.
				InitializeComponent();

				m_folderBrowserDialog.Description = Jaltevio.Library.LocalizedString("ProjectPropertiesView.ds.Select a folder...");
				m_folderBrowserDialog.RootFolder  = Environment.SpecialFolder.Desktop;

				// Fill the combo boxes using the available writers
				foreach (string ext in Application.PreferredSaveExtensions[typeof(IImage).FullName])
				{
					// Contains keeps each extension listed once; the combo is Sorted, so the order
					// of insertion does not matter.
					if (!m_comboBoxImageFormats.Items.Contains(ext))
						m_comboBoxImageFormats.Items.Add(ext);
				}

				// Object-set formats are the union of every writer's extensions, again without
				// duplicates.
				foreach (Jaltevio.IO.IWriter writer in Jaltevio.ObjectSets.IO.Globals.ObjectSetWriters)
				{
					foreach (string format in writer.Extensions)
					{
						if (!m_comboBoxObjectSetsFormats.Items.Contains(format))
							m_comboBoxObjectSetsFormats.Items.Add(format);
					}
				}

				// Runs after InitializeComponent has attached the handlers, so any control whose
				// value changes here raises its handler and writes the same value back to the
				// settings.
				UpdateControls();
				// These subscriptions refresh the controls when the folder, the reload flag or the
				// TypesToSave collection change outside this page.
				Application.Settings.Files.PropertyChanged += OnSettingsFilesPropertyChanged;
				(Application.Settings.Files.TypesToSave as ICollectionEvents).ItemAdded += OnSettingsTypesToSaveChanged;
				(Application.Settings.Files.TypesToSave as ICollectionEvents).ItemRemoved += OnSettingsTypesToSaveChanged;

				Helper.SetHelp(new Control[] { this }, "Documentation.Settings.Options.Files");
			}

			#endregion

			#region IOptionsPage

			public LIString PageName
			{
				get
				{
					return m_pageName;
				}
			}

			public System.Drawing.Image Image
			{
				get
				{
					return global::Aphelion4.Properties.Resources.settings_project48;
				}
			}

			public bool IsAdministratorOnly
			{
				get
				{
					return false;
				}
			}

			public bool AdministratorMode
			{
				set
				{
					m_administratorMode = value;
				}
			}

			public void UpdateContent()
			{
				// Enabled follows only the last AdministratorMode value; IsAdministratorOnly plays
				// no part in it.
				this.Enabled = m_administratorMode;
			}

			/// <summary>
			/// Empty because every handler below has already written its value to the settings.
			/// </summary>
			public void Apply()
			{
			}

			public void Cancel()
			{
				// Only refreshes the controls from the current settings.
				UpdateControls();
			}

			#endregion

			#region event handlers

			private void UpdateControls()
			{
				m_textBoxFolder.Text = Application.Settings.Files.RootProjectFolder;

				// Stored formats carry a leading dot, e.g. ".tif" becomes "tif" to match the combo
				// entries; the combo handlers add the dot back.
				string imageFormat = Application.Settings.Files.PreferredFileFormat[typeof(IImage)].Substring(1);
				string objectsetFormat = Application.Settings.Files.PreferredFileFormat[typeof(IObjectSet)].Substring(1);

				// A stored format that no writer offers leaves the selection as it was; otherwise
				// assigning SelectedItem raises SelectedIndexChanged, which writes the dotted
				// value back.
				if (m_comboBoxImageFormats.Items.Contains(imageFormat))
					m_comboBoxImageFormats.SelectedItem = imageFormat;

				if (m_comboBoxObjectSetsFormats.Items.Contains(objectsetFormat))
					m_comboBoxObjectSetsFormats.SelectedItem = objectsetFormat;

				m_checkBoxSaveScripts.Checked = Application.Settings.Files.SaveScripts;
				m_checkBoxSaveImages.Checked = Application.Settings.Files.SaveImages;
				m_checkBoxSaveObjectSets.Checked = Application.Settings.Files.SaveObjectSets;
				// Palettes, kernels and structuring elements have no flag of their own; their
				// boxes show whether the type is in TypesToSave.
				m_checkBoxSavePalettes.Checked = Application.Settings.Files.TypesToSave.Contains(typeof(IPalette));
				m_checkBoxSaveKernels.Checked = Application.Settings.Files.TypesToSave.Contains(typeof(IKernel));
				m_checkBoxSaveSElements.Checked = Application.Settings.Files.TypesToSave.Contains(typeof(IStructuringElement));

				m_checkBoxReloadImages.Checked = Application.Settings.Files.ReloadImagesAndObjectSets;
			}

			private void OnSettingsFilesPropertyChanged(object sender, IPropertyChangedEventArgs e)
			{
				// Only these two property names are handled; any other change leaves the controls
				// untouched.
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
			/// Runs on every add or remove in TypesToSave and refreshes all six save boxes,
			/// whichever type changed.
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
			/// Validated fires only after focus leaves the box and validation passes, so typing
			/// alone does not change the setting.
			/// </summary>
			private void OnTextBoxFolderValidated(object sender, EventArgs e)
			{
				Application.Settings.Files.RootProjectFolder = m_textBoxFolder.Text;
			}

			private void OnButtonSelectFolderClick(object sender, EventArgs e)
			{
				// Cancelling the dialog leaves the folder unchanged; on OK the text box is updated
				// by OnSettingsFilesPropertyChanged if the settings raise PropertyChanged for it.
				if (m_folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
					Application.Settings.Files.RootProjectFolder = m_folderBrowserDialog.SelectedPath;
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

			private void OnCheckBoxSavePalettesCheckedChanged(object sender, EventArgs e)
			{
				if (m_checkBoxSavePalettes.Checked)
				{
					// The Contains check prevents a duplicate entry when this handler runs because
					// the box was re-checked from a collection event.
					if (!Application.Settings.Files.TypesToSave.Contains(typeof(IPalette)))
						Application.Settings.Files.TypesToSave.Add(typeof(IPalette));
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
						Application.Settings.Files.TypesToSave.Add(typeof(IKernel));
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
						Application.Settings.Files.TypesToSave.Add(typeof(IStructuringElement));
				}
				else
				{
					Application.Settings.Files.TypesToSave.Remove(typeof(IStructuringElement));
				}
			}

			private void OnComboBoxImageFormatsSelectedIndexChanged(object sender, EventArgs e)
			{
				// Stores the shown text with a leading dot, e.g. "png" becomes ".png".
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

			#endregion

			#region Component Designer generated code

			/// <summary>
			/// Disposes the designer container, when present, before the base control releases its
			/// own resources.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (disposing && components != null)
					components.Dispose();
				base.Dispose(disposing);
			}

			/// <summary>
			/// Builds the controls, applies the localized layout from resources and attaches every
			/// change handler; the checked defaults set here are replaced by UpdateControls in the
			/// constructor.
			/// </summary>
			private void InitializeComponent()
			{
				ComponentResourceManager resources = new ComponentResourceManager(typeof(FilesOptionsPage));
				m_labelFolder = new Label();
				m_labelPreferredFormat = new Label();
				m_labelImageFormat = new Label();
				m_labelObjectSetFormat = new Label();
				m_labelRequestSave = new Label();
				m_checkBoxSaveImages = new CheckBox();
				m_checkBoxSaveObjectSets = new CheckBox();
				m_textBoxFolder = new TextBox();
				m_buttonSelectFolder = new Button();
				m_comboBoxImageFormats = new ComboBox();
				m_comboBoxObjectSetsFormats = new ComboBox();
				m_checkBoxSaveScripts = new CheckBox();
				m_checkBoxSavePalettes = new CheckBox();
				m_checkBoxSaveKernels = new CheckBox();
				m_checkBoxSaveSElements = new CheckBox();
				m_checkBoxReloadImages = new CheckBox();
				this.SuspendLayout();
				//
				// m_labelFolder
				//
				resources.ApplyResources(m_labelFolder, "m_labelFolder");
				m_labelFolder.Name = "m_labelFolder";
				//
				// m_labelPreferredFormat
				//
				resources.ApplyResources(m_labelPreferredFormat, "m_labelPreferredFormat");
				m_labelPreferredFormat.Name = "m_labelPreferredFormat";
				//
				// m_labelImageFormat
				//
				resources.ApplyResources(m_labelImageFormat, "m_labelImageFormat");
				m_labelImageFormat.Name = "m_labelImageFormat";
				//
				// m_labelObjectSetFormat
				//
				resources.ApplyResources(m_labelObjectSetFormat, "m_labelObjectSetFormat");
				m_labelObjectSetFormat.Name = "m_labelObjectSetFormat";
				//
				// m_labelRequestSave
				//
				resources.ApplyResources(m_labelRequestSave, "m_labelRequestSave");
				m_labelRequestSave.Name = "m_labelRequestSave";
				//
				// m_checkBoxSaveImages
				//
				resources.ApplyResources(m_checkBoxSaveImages, "m_checkBoxSaveImages");
				m_checkBoxSaveImages.Checked = true;
				m_checkBoxSaveImages.CheckState = CheckState.Checked;
				m_checkBoxSaveImages.Name = "m_checkBoxSaveImages";
				m_checkBoxSaveImages.UseVisualStyleBackColor = true;
				m_checkBoxSaveImages.CheckedChanged += new EventHandler(OnCheckBoxSaveImagesCheckedChanged);
				//
				// m_checkBoxSaveObjectSets
				//
				resources.ApplyResources(m_checkBoxSaveObjectSets, "m_checkBoxSaveObjectSets");
				m_checkBoxSaveObjectSets.Checked = true;
				m_checkBoxSaveObjectSets.CheckState = CheckState.Checked;
				m_checkBoxSaveObjectSets.Name = "m_checkBoxSaveObjectSets";
				m_checkBoxSaveObjectSets.UseVisualStyleBackColor = true;
				m_checkBoxSaveObjectSets.CheckedChanged += new EventHandler(OnCheckBoxSaveObjectSetsCheckedChanged);
				//
				// m_textBoxFolder
				//
				m_textBoxFolder.AllowDrop = true;
				resources.ApplyResources(m_textBoxFolder, "m_textBoxFolder");
				m_textBoxFolder.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
				m_textBoxFolder.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
				m_textBoxFolder.Name = "m_textBoxFolder";
				m_textBoxFolder.Validated += new EventHandler(OnTextBoxFolderValidated);
				//
				// m_buttonSelectFolder
				//
				resources.ApplyResources(m_buttonSelectFolder, "m_buttonSelectFolder");
				m_buttonSelectFolder.Name = "m_buttonSelectFolder";
				m_buttonSelectFolder.UseVisualStyleBackColor = true;
				m_buttonSelectFolder.Click += new EventHandler(OnButtonSelectFolderClick);
				//
				// m_comboBoxImageFormats
				//
				m_comboBoxImageFormats.DropDownStyle = ComboBoxStyle.DropDownList;
				m_comboBoxImageFormats.FormattingEnabled = true;
				resources.ApplyResources(m_comboBoxImageFormats, "m_comboBoxImageFormats");
				m_comboBoxImageFormats.Name = "m_comboBoxImageFormats";
				m_comboBoxImageFormats.Sorted = true;
				m_comboBoxImageFormats.SelectedIndexChanged += new EventHandler(OnComboBoxImageFormatsSelectedIndexChanged);
				//
				// m_comboBoxObjectSetsFormats
				//
				m_comboBoxObjectSetsFormats.DropDownStyle = ComboBoxStyle.DropDownList;
				m_comboBoxObjectSetsFormats.FormattingEnabled = true;
				resources.ApplyResources(m_comboBoxObjectSetsFormats, "m_comboBoxObjectSetsFormats");
				m_comboBoxObjectSetsFormats.Name = "m_comboBoxObjectSetsFormats";
				m_comboBoxObjectSetsFormats.Sorted = true;
				m_comboBoxObjectSetsFormats.SelectedIndexChanged += new EventHandler(OnComboBoxObjectSetsFormatsSelectedIndexChanged);
				//
				// m_checkBoxSaveScripts
				//
				resources.ApplyResources(m_checkBoxSaveScripts, "m_checkBoxSaveScripts");
				m_checkBoxSaveScripts.Checked = true;
				m_checkBoxSaveScripts.CheckState = CheckState.Checked;
				m_checkBoxSaveScripts.Name = "m_checkBoxSaveScripts";
				m_checkBoxSaveScripts.UseVisualStyleBackColor = true;
				m_checkBoxSaveScripts.CheckedChanged += new EventHandler(OnCheckBoxSaveScriptsCheckedChanged);
				//
				// m_checkBoxSavePalettes
				//
				resources.ApplyResources(m_checkBoxSavePalettes, "m_checkBoxSavePalettes");
				m_checkBoxSavePalettes.Checked = true;
				m_checkBoxSavePalettes.CheckState = CheckState.Checked;
				m_checkBoxSavePalettes.Name = "m_checkBoxSavePalettes";
				m_checkBoxSavePalettes.UseVisualStyleBackColor = true;
				m_checkBoxSavePalettes.CheckedChanged += new EventHandler(OnCheckBoxSavePalettesCheckedChanged);
				//
				// m_checkBoxSaveKernels
				//
				resources.ApplyResources(m_checkBoxSaveKernels, "m_checkBoxSaveKernels");
				m_checkBoxSaveKernels.Checked = true;
				m_checkBoxSaveKernels.CheckState = CheckState.Checked;
				m_checkBoxSaveKernels.Name = "m_checkBoxSaveKernels";
				m_checkBoxSaveKernels.UseVisualStyleBackColor = true;
				m_checkBoxSaveKernels.CheckedChanged += new EventHandler(OnCheckBoxSaveKernelsCheckedChanged);
				//
				// m_checkBoxSaveSElements
				//
				resources.ApplyResources(m_checkBoxSaveSElements, "m_checkBoxSaveSElements");
				m_checkBoxSaveSElements.Checked = true;
				m_checkBoxSaveSElements.CheckState = CheckState.Checked;
				m_checkBoxSaveSElements.Name = "m_checkBoxSaveSElements";
				m_checkBoxSaveSElements.UseVisualStyleBackColor = true;
				m_checkBoxSaveSElements.CheckedChanged += new EventHandler(OnCheckBoxSaveSElementsCheckedChanged);
				//
				// m_checkBoxReloadImages
				//
				resources.ApplyResources(m_checkBoxReloadImages, "m_checkBoxReloadImages");
				m_checkBoxReloadImages.Name = "m_checkBoxReloadImages";
				m_checkBoxReloadImages.UseVisualStyleBackColor = true;
				m_checkBoxReloadImages.CheckedChanged += new EventHandler(OnCheckBoxReloadImagesCheckedChanged);
				//
				// FilesOptionsPage
				//
				resources.ApplyResources(this, "$this");
				this.AutoScaleMode = AutoScaleMode.Font;
				this.Controls.Add(m_checkBoxReloadImages);
				this.Controls.Add(m_checkBoxSaveSElements);
				this.Controls.Add(m_checkBoxSaveKernels);
				this.Controls.Add(m_checkBoxSavePalettes);
				this.Controls.Add(m_checkBoxSaveScripts);
				this.Controls.Add(m_comboBoxObjectSetsFormats);
				this.Controls.Add(m_comboBoxImageFormats);
				this.Controls.Add(m_buttonSelectFolder);
				this.Controls.Add(m_textBoxFolder);
				this.Controls.Add(m_checkBoxSaveObjectSets);
				this.Controls.Add(m_checkBoxSaveImages);
				this.Controls.Add(m_labelRequestSave);
				this.Controls.Add(m_labelObjectSetFormat);
				this.Controls.Add(m_labelImageFormat);
				this.Controls.Add(m_labelPreferredFormat);
				this.Controls.Add(m_labelFolder);
				this.Name = "FilesOptionsPage";
				this.ResumeLayout(false);
				this.PerformLayout();
			}

			#endregion
		}
	}
}
