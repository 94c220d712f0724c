/*
 * Second page of the image import assistant: a 2D page where a single file is chosen by browsing
 * or typing, and a 3D page hosting an ImportationView, of which Dimension shows one. FileName
 * changes go through PropertyChangeEventsHelper.Assign and end in SetFileName, which also mirrors
 * the name into the text box. Both FileName changes and PropertyChanged events of the importation
 * view reach PropertyChanged subscribers, so the owning dialog can re-evaluate its Import button
 * after either.
 */
#region Namespaces - .Net Framework
using System;
using System.Windows.Forms;
#endregion

#region Namespaces - Aphelion - Open
using Jaltevio.System;
using Aphelion4.Controls.Importation.ThreeD;
#endregion

namespace Aphelion4.Controls
{
    /// <summary>
    /// This is the second step of the image importation assistant.
    /// </summary>
    public class ImageImportationAssistantStep2 : UserControl, IPropertyChangeEvents
    {
        #region Interface - IPropertyChangeEvents
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // The weak delegate list is created on the first subscription, so it stays null
                // while nobody listens.
                if (m_propertyChanging == null)
                    m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }

            remove
            {
                // Removing a handler before any was added is ignored rather than failing.
                if (m_propertyChanging != null) m_propertyChanging.Remove(value);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null)
                    m_propertyChanged = new WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }

            remove
            {
                if (m_propertyChanged != null) m_propertyChanged.Remove(value);
            }
        }
        #endregion

        #region Public Properties
        public string FileName
        {
            get
            {
                return m_fileName;
            }
            set
            {
                // SetFileName is referenced only by this string, so renaming that method means
                // changing this string too.
                PropertyChangeEventsHelper.Assign(this, "FileName", "SetFileName", value, m_propertyChanging, m_propertyChanged);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Write-only: 2 shows the file panel, 3 shows the importation view, and any other value
        /// hides both.
        /// </summary>
        internal int Dimension
        {
            set
            {
                m_panel2D.Visible = (value == 2);
                m_panel3D.Visible = (value == 3);
            }
        }

        internal ImportationView ImportationView
        {
            get { return m_importationView; }
        }
        #endregion

        #region Members
        /// <summary>
        /// The file name - with the file extension !
        /// </summary>
        private string m_fileName;
        #endregion

        #region Events
        private WeakMulticastDelegate m_propertyChanging;
        private WeakMulticastDelegate m_propertyChanged;
        #endregion

        #region NativeMembers

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel m_panel2D;
        private Button m_buttonSelectFile;
        private Label m_labelFile;
        private TextBox m_textBoxFile;
        private OpenFileDialog m_openFileDialog;
        private Panel m_panel3D;
        private ToolTip m_toolTip;
        private ImportationView m_importationView;
        
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="T:ImageImportationAssistantStep2"/> class.
        /// </summary>
        public ImageImportationAssistantStep2()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so this library bitmap replaces the designer image;
            // the as-cast leaves no image if the resource is not a Bitmap.
            m_buttonSelectFile.Image = Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_ReadFromFile") as System.Drawing.Bitmap;

            // Without this subscription, changes in the 3D view would never reach the dialog's
            // Import button state.
            m_importationView.PropertyChanged += OnImportationViewPropertyChanged;

            m_toolTip.SetToolTip(m_buttonSelectFile, Jaltevio.Library.LocalizedString("ImageImportationAssistantStep2.Select the file to import"));
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Called when the user click the Select File button - a file selecting dialog is
        /// shown.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnButtonSelectFileClick(object sender, EventArgs e)
        {
            m_openFileDialog.Multiselect = false;
            // Cancelling the file dialog leaves FileName unchanged.
            if (m_openFileDialog.ShowDialog(Application.MainForm) == DialogResult.OK)
            {
                FileName = m_openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Called when the text of the file text box changes - the typed path becomes the file
        /// name.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnTextBoxFileTextChanged(object sender, EventArgs e)
        {
            // Setting FileName writes the same string back into the text box, which raises
            // TextChanged again; this comparison stops that second pass from reassigning the
            // property.
            if (m_textBoxFile.Text != m_fileName)
                FileName = m_textBoxFile.Text;
        }
        #endregion

        #region Events Handlers and Forwarders
        /// <summary>
        /// Forwards the importation view's own sender and arguments unchanged, so listeners see the
        /// view as the source, not this control.
        /// </summary>
        private void OnImportationViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Forward the event
            if ((bool)m_propertyChanged)
                m_propertyChanged.Invoke(new object[] { sender, e });
        }
        #endregion

        #region Private Functions
        private void SetFileName(string value)
        {
            // The field is stored before the text box is updated so that the TextChanged this
            // triggers finds them equal.
            m_fileName = value;
            // The text box mirrors the name; typed text comes back through
            // OnTextBoxFileTextChanged.
            m_textBoxFile.Text = m_fileName;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip, so it is disposed here along with the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageImportationAssistantStep2));
            m_panel2D = new System.Windows.Forms.Panel();
            m_textBoxFile = new System.Windows.Forms.TextBox();
            m_buttonSelectFile = new System.Windows.Forms.Button();
            m_labelFile = new System.Windows.Forms.Label();
            m_panel3D = new System.Windows.Forms.Panel();
            m_openFileDialog = new System.Windows.Forms.OpenFileDialog();
            m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            m_importationView = new ImportationView();
            m_panel2D.SuspendLayout();
            m_panel3D.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panel2D
            // 
            m_panel2D.Controls.Add(m_textBoxFile);
            m_panel2D.Controls.Add(m_buttonSelectFile);
            m_panel2D.Controls.Add(m_labelFile);
            resources.ApplyResources(m_panel2D, "m_panel2D");
            m_panel2D.Name = "m_panel2D";
            // 
            // m_textBoxFile
            // 
            resources.ApplyResources(m_textBoxFile, "m_textBoxFile");
            m_textBoxFile.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            m_textBoxFile.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            m_textBoxFile.Name = "m_textBoxFile";
            m_textBoxFile.TextChanged += OnTextBoxFileTextChanged;
            // 
            // m_buttonSelectFile
            // 
            resources.ApplyResources(m_buttonSelectFile, "m_buttonSelectFile");
            m_buttonSelectFile.Image = global::Aphelion4.Properties.Resources.Run;
            m_buttonSelectFile.Name = "m_buttonSelectFile";
            m_buttonSelectFile.UseVisualStyleBackColor = true;
            m_buttonSelectFile.Click += OnButtonSelectFileClick;
            // 
            // m_labelFile
            // 
            resources.ApplyResources(m_labelFile, "m_labelFile");
            m_labelFile.Name = "m_labelFile";
            // 
            // m_panel3D
            // 
            m_panel3D.Controls.Add(m_importationView);
            resources.ApplyResources(m_panel3D, "m_panel3D");
            m_panel3D.Name = "m_panel3D";
            // 
            // m_importationView
            // 
            resources.ApplyResources(m_importationView, "m_importationView");
            m_importationView.Name = "m_importationView";
            // 
            // ImageImportationAssistantStep2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(m_panel3D);
            this.Controls.Add(m_panel2D);
            this.Name = "ImageImportationAssistantStep2";
            m_panel2D.ResumeLayout(false);
            m_panel2D.PerformLayout();
            m_panel3D.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
