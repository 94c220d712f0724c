/*
 * Edits the general settings of a multi-field capture job: where captured tiles are written, how
 * they are named, whether a virtual image file is produced, the focus method and the capture
 * magnification. Assigning MultiFieldJob loads the saved defaults from the application settings
 * into the widgets and pushes them into the job. After that, each widget's change event writes
 * straight into the job. UpdateControls decides which of the two panels is visible and which
 * folder and name mask the job receives. SetMicroscope fills the magnification list, which starts
 * empty, and UpdateTextBoxs and UpdateBrowsers keep the browse dialogs and text boxes in step in
 * both directions.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using Jaltevio.System;
using Jaltevio.Windows;
using Jaltevio.Microscopy;

namespace Aphelion4.Controls
{
	/// <summary>
	/// View for general multi field capture settings.
	/// </summary>
	public class MultiFieldGeneralView : UserControl
	{
        private Activities.MultiFieldCapture.Job m_multiFieldJob = null;
        /// <summary>
        /// Set by SetMicroscope; OnComboBoxSelectedValueChanged ignores changes while it is null.
        /// </summary>
        private Jaltevio.Microscopy.IMicroscope m_microscope = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private Label m_labelFileFormat;
        private Label label1;
        private TextBox m_txtBoxFilesFolder;
        private Button m_btnBrowseFolder;
        private FolderBrowserDialog m_folderBrowserDialog;
        private AutoSizeComboBox m_CBoxFileMask;
        private CheckBox m_CheckBoxVirtualImg;
        private Panel m_panelNoVirtualImg;
        private Panel m_panelVirtualImage;
        private Button m_btnBrowseFile;
        private TextBox m_txtBoxVirtualImageFile;
        private Label label2;
        private SaveFileDialog m_fileBrowserDialog;
        private Label Focus;
        private EnumComboBox m_CBoxFocusMethod;
        private Label label3;
        private EnumerableComboBox m_CBoxMagnification;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiFieldGeneralView"/> class.
        /// </summary>
        public MultiFieldGeneralView()
		{
			InitializeComponent();

            // The virtual-image option can be turned on only when the native call returns a
            // nonzero value.
            m_CheckBoxVirtualImg.Enabled = (_Dummy(29) != 0);

            m_btnBrowseFolder.Image = Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_ReadFromFile") as System.Drawing.Bitmap;
            m_btnBrowseFile.Image = Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_ReadFromFile") as System.Drawing.Bitmap;

            // The default output folder is a MultiFieldCapture subfolder of the project folder;
            // setting it raises TextChanged, which syncs the folder dialog before any job is
            // assigned.
            m_txtBoxFilesFolder.Text = System.IO.Path.Combine(Application.Project.ProjectFolder, "MultiFieldCapture");

            m_fileBrowserDialog.Filter = "Virtual Image files (*.vai) | *.vai";

            // The focus combo box lists the values of FocusMethodEnum.
            m_CBoxFocusMethod.Type = typeof(FocusMethodEnum);
        }

        internal Activities.MultiFieldCapture.Job MultiFieldJob
        {
            get
            {
                return m_multiFieldJob;
            }

            set
            {
                if (ReferenceEquals(m_multiFieldJob, value))
                    return;

                // Assigned first because the widget updates below raise change events whose
                // handlers write into MultiFieldJob.
                m_multiFieldJob = value;

                // Setting the text raises TextChanged, whose handler already copies the mask into
                // the job.
                m_CBoxFileMask.Text = Application.Settings.Get<Settings.MultiFieldCapture>().FileFormat;

                m_CBoxFocusMethod.SelectedIndex = 0;
                m_CBoxFocusMethod.SelectedIndex = 2;
                // Restores the saved focus method; the selection-change handler passes it to the
                // job.
                m_CBoxFocusMethod.SelectedValue = Application.Settings.Get<Settings.MultiFieldCapture>().FocusMethod;
                
                // Changing Checked raises CheckedChanged, which runs UpdateControls.
                m_CheckBoxVirtualImg.Checked = Application.Settings.Get<Settings.MultiFieldCapture>().GenerateVirtualImage;

                m_multiFieldJob.FileNameMask = m_CBoxFileMask.Text;
                m_multiFieldJob.FileFolder = @"{Row:D}\{Col:D}.tif";
                m_multiFieldJob.Magnification = Convert.ToDouble(m_CBoxMagnification.SelectedValue, System.Globalization.NumberFormatInfo.InvariantInfo);

                // UpdateControls sets FileFolder and FileNameMask in either mode, so the job ends
                // up matching the checkbox and text boxes.
                UpdateControls();
                 
                // Removing before adding keeps a single Enter subscription when several jobs are
                // assigned in turn.
                Enter -= MultiFieldGeneralView_Enter;
                Enter += MultiFieldGeneralView_Enter;
            }
        }

        private void MultiFieldGeneralView_Enter(object sender, EventArgs e)
        {
            MultiFieldJob.DrawFieldPos = true;
        }

        private void BtnBrowseFolderClick(object sender, EventArgs e)
        {
            if (m_folderBrowserDialog.ShowDialog(Application.MainForm) == DialogResult.OK)
            {
                // UpdateTextBoxs rewrites both boxes, and their TextChanged handlers update the
                // job. The virtual-image box receives the file dialog name that UpdateBrowsers had
                // copied from it, so it is unchanged.
                UpdateTextBoxs();
                UpdateControls();
            }
        }

        private void m_txtBoxFilesFolder_TextChanged(object sender, EventArgs e)
        {
            UpdateBrowsers();
            UpdateControls();
        }

        private void UpdateControls()
        {
            // Both panels are hidden first, then exactly one is shown, depending on the checkbox.
            m_panelNoVirtualImg.Visible = false;
            m_panelVirtualImage.Visible = false;

            if (m_CheckBoxVirtualImg.Checked)
            {
                m_panelVirtualImage.Visible = true;
                if (MultiFieldJob != null)
                {
                    MultiFieldJob.IsVirtualImage = true;
                    if (m_txtBoxVirtualImageFile.Text != "")
                    {
                        string filePath = m_txtBoxVirtualImageFile.Text;

                        MultiFieldJob.FileName = filePath;
                        // For C:\data\scan.vai, the tiles go to C:\data\.scan\x1 and are named
                        // after the {Row:D}_{Col:D}.tif mask.
                        MultiFieldJob.FileFolder = @Path.GetDirectoryName(filePath) + @"\." + @Path.GetFileNameWithoutExtension(filePath) + @"\x1";
                        MultiFieldJob.FileNameMask = @"{Row:D}_{Col:D}.tif";
                    }
                    else
                    {
                        // With no virtual image file chosen, the job gets an empty folder and an
                        // empty mask.
                        MultiFieldJob.FileFolder = "";
                        MultiFieldJob.FileNameMask = "";
                    }   
                }
            }
            else
            {
                m_panelNoVirtualImg.Visible = true;
                if (MultiFieldJob != null)
                {
                    MultiFieldJob.IsVirtualImage = false;
                    // In plain mode, the folder and mask come straight from the text box and the
                    // combo box.
                    MultiFieldJob.FileFolder = m_txtBoxFilesFolder.Text;
                    MultiFieldJob.FileNameMask = m_CBoxFileMask.Text;
                }
            }
        }

        private void UpdateTextBoxs()
        {
            // Copies both dialogs' results, whichever dialog was just closed.
            m_txtBoxFilesFolder.Text = m_folderBrowserDialog.SelectedPath;
            m_txtBoxVirtualImageFile.Text = m_fileBrowserDialog.FileName;
        }

        private void UpdateBrowsers()
        {
            // The reverse direction, so each dialog opens at what the user typed.
            m_folderBrowserDialog.SelectedPath = m_txtBoxFilesFolder.Text;
            m_fileBrowserDialog.FileName = m_txtBoxVirtualImageFile.Text;
        }

        /// <summary>
        /// Wired to TextChanged, so the mask reaches the job on every edit, whether typed or picked
        /// from the list.
        /// </summary>
        private void CBoxFileMaskSelectedIndexChanged(object sender, EventArgs e)
        {
            if (MultiFieldJob != null)
                MultiFieldJob.FileNameMask = m_CBoxFileMask.Text;
        }

        private void BbtnBrowseFileClick(object sender, EventArgs e)
        {
            if(m_fileBrowserDialog.ShowDialog(Application.MainForm) == DialogResult.OK)
            {
                UpdateTextBoxs();
                UpdateControls();
            }
        }

        private void TxtBoxVirtualImageFileTextChanged(object sender, EventArgs e)
        {
            UpdateBrowsers();
            UpdateControls();
        }

        private void CheckBoxVirtualImgCheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void CBoxFocusMethod_SelectedValueChanged(object sender, EventArgs e)
        {
            if (m_multiFieldJob != null)
                MultiFieldJob.FocusMethod = (FocusMethodEnum)m_CBoxFocusMethod.SelectedValue;
        }

        /// <summary>
        /// Sets the microscope.
        /// </summary>
        /// <param name="microscope">The microscope.</param>
        public void SetMicroscope(Jaltevio.Microscopy.IMicroscope microscope)
        {
            m_microscope = microscope;

            // The list is loaded only when the capture activity's microscope exposes the
            // magnification control; the values then come from the given microscope's
            // magnifications control.
            if (Activities.MultiFieldCapture.Microscope.Controls.ContainsKey(Activities.MultiFieldCapture.m_magnificationControlName))
            {
                Magnifications = (System.Collections.IEnumerable)m_microscope.Controls[Activities.MultiFieldCapture.m_magnificationsControlName].Value;
            }

            // Selection falls back in three steps: the saved capture magnification, then the
            // microscope's current one, then the first item. With a list of 5, 10 and 20, a saved
            // 40 and a microscope at 10, the second step selects 10.
            m_CBoxMagnification.SelectedValue = GetMagnification(m_microscope, Application.Settings.Get<Settings.MultiFieldCapture>().CaptureMagnification);

            if (m_CBoxMagnification.SelectedValue == null)
            {
                m_CBoxMagnification.SelectedValue = GetMagnification(m_microscope, m_microscope.Magnification);
            }

            if (m_CBoxMagnification.SelectedValue == null && m_CBoxMagnification.Items.Count > 0)
            {
                m_CBoxMagnification.SelectedIndex = 0;
            }

            // Subscribed only after the initial choice, so the selection above does not pass
            // through this handler into the job.
            m_CBoxMagnification.SelectedValueChanged += OnComboBoxSelectedValueChanged;
        }

        #region Magnification Methods

        private System.Collections.IEnumerable Magnifications
        {
            set
            {
                m_CBoxMagnification.Enumerable = value;
            }
        }

        private void OnMagnificationControlPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Follows the microscope's current magnification; a value not in the list sets
            // SelectedValue to null.
            m_CBoxMagnification.SelectedValue = GetMagnification(m_microscope, m_microscope.Magnification);
        }

        internal static object GetMagnification(IMicroscope microscope, double magnification)
        {
            // Items are compared as doubles with exact equality, and the first match is returned
            // as the original item object so the combo box can select it; null means no match.
            foreach (object item in (System.Collections.IEnumerable)microscope.Controls[Activities.MultiFieldCapture.m_magnificationsControlName].Value)
            {
                if (Convert.ToDouble(item, System.Globalization.NumberFormatInfo.InvariantInfo) == magnification)
                    return item;
            }
            return null;
        }

        private void OnComboBoxSelectedValueChanged(object sender, EventArgs e)
        {
            if (m_microscope != null && m_CBoxMagnification.SelectedValue != null)
            {
                // Invariant culture lets string items parse the same way regardless of the user's
                // locale.
                double magnification = Convert.ToDouble(m_CBoxMagnification.SelectedValue, System.Globalization.NumberFormatInfo.InvariantInfo);
                MultiFieldJob.Magnification = magnification;
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiFieldGeneralView));
            this.m_labelFileFormat = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_txtBoxFilesFolder = new System.Windows.Forms.TextBox();
            this.m_btnBrowseFolder = new System.Windows.Forms.Button();
            this.m_folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.m_CBoxFileMask = new Jaltevio.Windows.AutoSizeComboBox();
            this.m_CheckBoxVirtualImg = new System.Windows.Forms.CheckBox();
            this.m_panelNoVirtualImg = new System.Windows.Forms.Panel();
            this.m_panelVirtualImage = new System.Windows.Forms.Panel();
            this.m_btnBrowseFile = new System.Windows.Forms.Button();
            this.m_txtBoxVirtualImageFile = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_fileBrowserDialog = new System.Windows.Forms.SaveFileDialog();
            this.Focus = new System.Windows.Forms.Label();
            this.m_CBoxFocusMethod = new Jaltevio.System.EnumComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_CBoxMagnification = new Jaltevio.System.EnumerableComboBox();
            this.m_panelNoVirtualImg.SuspendLayout();
            this.m_panelVirtualImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_labelFileFormat
            // 
            resources.ApplyResources(this.m_labelFileFormat, "m_labelFileFormat");
            this.m_labelFileFormat.Name = "m_labelFileFormat";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_txtBoxFilesFolder
            // 
            resources.ApplyResources(this.m_txtBoxFilesFolder, "m_txtBoxFilesFolder");
            this.m_txtBoxFilesFolder.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.m_txtBoxFilesFolder.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.m_txtBoxFilesFolder.Name = "m_txtBoxFilesFolder";
            this.m_txtBoxFilesFolder.TextChanged += new System.EventHandler(this.m_txtBoxFilesFolder_TextChanged);
            // 
            // m_btnBrowseFolder
            // 
            resources.ApplyResources(this.m_btnBrowseFolder, "m_btnBrowseFolder");
            this.m_btnBrowseFolder.Name = "m_btnBrowseFolder";
            this.m_btnBrowseFolder.UseVisualStyleBackColor = true;
            this.m_btnBrowseFolder.Click += new System.EventHandler(this.BtnBrowseFolderClick);
            // 
            // m_folderBrowserDialog
            // 
            resources.ApplyResources(this.m_folderBrowserDialog, "m_folderBrowserDialog");
            // 
            // m_CBoxFileMask
            // 
            resources.ApplyResources(this.m_CBoxFileMask, "m_CBoxFileMask");
            this.m_CBoxFileMask.FormattingEnabled = true;
            this.m_CBoxFileMask.Items.AddRange(new object[] {
            resources.GetString("m_CBoxFileMask.Items"),
            resources.GetString("m_CBoxFileMask.Items1"),
            resources.GetString("m_CBoxFileMask.Items2"),
            resources.GetString("m_CBoxFileMask.Items3"),
            resources.GetString("m_CBoxFileMask.Items4"),
            resources.GetString("m_CBoxFileMask.Items5"),
            resources.GetString("m_CBoxFileMask.Items6")});
            this.m_CBoxFileMask.Name = "m_CBoxFileMask";
            this.m_CBoxFileMask.TextChanged += new System.EventHandler(this.CBoxFileMaskSelectedIndexChanged);
            // 
            // m_CheckBoxVirtualImg
            // 
            resources.ApplyResources(this.m_CheckBoxVirtualImg, "m_CheckBoxVirtualImg");
            this.m_CheckBoxVirtualImg.Name = "m_CheckBoxVirtualImg";
            this.m_CheckBoxVirtualImg.UseVisualStyleBackColor = true;
            this.m_CheckBoxVirtualImg.CheckedChanged += new System.EventHandler(this.CheckBoxVirtualImgCheckedChanged);
            // 
            // m_panelNoVirtualImg
            // 
            resources.ApplyResources(this.m_panelNoVirtualImg, "m_panelNoVirtualImg");
            this.m_panelNoVirtualImg.Controls.Add(this.label1);
            this.m_panelNoVirtualImg.Controls.Add(this.m_labelFileFormat);
            this.m_panelNoVirtualImg.Controls.Add(this.m_btnBrowseFolder);
            this.m_panelNoVirtualImg.Controls.Add(this.m_CBoxFileMask);
            this.m_panelNoVirtualImg.Controls.Add(this.m_txtBoxFilesFolder);
            this.m_panelNoVirtualImg.Name = "m_panelNoVirtualImg";
            // 
            // m_panelVirtualImage
            // 
            resources.ApplyResources(this.m_panelVirtualImage, "m_panelVirtualImage");
            this.m_panelVirtualImage.Controls.Add(this.m_btnBrowseFile);
            this.m_panelVirtualImage.Controls.Add(this.m_txtBoxVirtualImageFile);
            this.m_panelVirtualImage.Controls.Add(this.label2);
            this.m_panelVirtualImage.Name = "m_panelVirtualImage";
            // 
            // m_btnBrowseFile
            // 
            resources.ApplyResources(this.m_btnBrowseFile, "m_btnBrowseFile");
            this.m_btnBrowseFile.Name = "m_btnBrowseFile";
            this.m_btnBrowseFile.UseVisualStyleBackColor = true;
            this.m_btnBrowseFile.Click += new System.EventHandler(this.BbtnBrowseFileClick);
            // 
            // m_txtBoxVirtualImageFile
            // 
            resources.ApplyResources(this.m_txtBoxVirtualImageFile, "m_txtBoxVirtualImageFile");
            this.m_txtBoxVirtualImageFile.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.m_txtBoxVirtualImageFile.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.m_txtBoxVirtualImageFile.Name = "m_txtBoxVirtualImageFile";
            this.m_txtBoxVirtualImageFile.TextChanged += new System.EventHandler(this.TxtBoxVirtualImageFileTextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_fileBrowserDialog
            // 
            resources.ApplyResources(this.m_fileBrowserDialog, "m_fileBrowserDialog");
            // 
            // Focus
            // 
            resources.ApplyResources(this.Focus, "Focus");
            this.Focus.Name = "Focus";
            // 
            // m_CBoxFocusMethod
            // 
            resources.ApplyResources(this.m_CBoxFocusMethod, "m_CBoxFocusMethod");
            this.m_CBoxFocusMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_CBoxFocusMethod.FormattingEnabled = true;
            this.m_CBoxFocusMethod.Name = "m_CBoxFocusMethod";
            this.m_CBoxFocusMethod.Type = null;
            this.m_CBoxFocusMethod.SelectedValueChanged += new System.EventHandler(this.CBoxFocusMethod_SelectedValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // m_CBoxMagnification
            // 
            resources.ApplyResources(this.m_CBoxMagnification, "m_CBoxMagnification");
            this.m_CBoxMagnification.AutoPopulate = false;
            this.m_CBoxMagnification.AutoSelectFirstItem = true;
            this.m_CBoxMagnification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_CBoxMagnification.Enumerable = null;
            this.m_CBoxMagnification.FormattingEnabled = true;
            this.m_CBoxMagnification.Name = "m_CBoxMagnification";
            // 
            // MultiFieldGeneralView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_CBoxMagnification);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_CBoxFocusMethod);
            this.Controls.Add(this.Focus);
            this.Controls.Add(this.m_CheckBoxVirtualImg);
            this.Controls.Add(this.m_panelVirtualImage);
            this.Controls.Add(this.m_panelNoVirtualImg);
            this.Name = "MultiFieldGeneralView";
            this.m_panelNoVirtualImg.ResumeLayout(false);
            this.m_panelNoVirtualImg.PerformLayout();
            this.m_panelVirtualImage.ResumeLayout(false);
            this.m_panelVirtualImage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		
		/// <summary>
		/// Native function from Jaltevio_.dll, called with the cdecl convention; its result only
		/// decides whether the virtual-image checkbox is enabled.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("Jaltevio_.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int _Dummy(int i);

        #endregion
	}
}
