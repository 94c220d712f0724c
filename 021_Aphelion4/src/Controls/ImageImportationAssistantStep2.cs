/*
 * Hosts the second step of an image import assistant: a 2D panel where the user picks a file by
 * dialog or typed path, and a 3D panel holding an ImportationView. Dimension chooses which panel
 * shows. FileName changes go through PropertyChangeEventsHelper.Assign, which receives the name
 * SetFileName and both weak delegate lists. SetFileName writes the field before the text box, so
 * the box's TextChanged handler sees no difference and does not assign again. PropertyChanged
 * notifications from the ImportationView are passed on to this control's own PropertyChanged
 * subscribers.
 */
namespace Aphelion4.Controls
{
    using Jaltevio;
    using Jaltevio.System;
    using Jaltevio.UI;
    using Jaltevio.Windows;
    using Jaltevio.Windows.Forms;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class ImageImportationAssistantStep2 : UserControl, IPropertyChangeEvents
    {
        #region events

        public event PropertyChangingEventHandler PropertyChanging
        {
            // The weak list is created on the first subscription only; removing a handler before
            // any subscription does nothing.
            add
            {
                if (m_propertyChanging == null)
                    m_propertyChanging = new WeakMulticastDelegate();

                m_propertyChanging.Add(value);
            }
            remove
            {
                if (m_propertyChanging != null)
                    m_propertyChanging.Remove(value);
            }
        }
        private WeakMulticastDelegate m_propertyChanging;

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
                if (m_propertyChanged != null)
                    m_propertyChanged.Remove(value);
            }
        }
        private WeakMulticastDelegate m_propertyChanged;

        #endregion

        #region public properties

        public string FileName
        {
            get { return m_fileName; }
            set 
            { 
                PropertyChangeEventsHelper.Assign(
                    this, "FileName", "SetFileName", value,
                    m_propertyChanging, m_propertyChanged
                    );
            }
        }
        private string m_fileName;

        #endregion

        #region internal properties

        /// <summary>
        /// Write-only: 2 shows only the 2D file panel, 3 shows only the 3D view, and any other
        /// value hides both.
        /// </summary>
        internal int Dimension
        {
            set
            {
                m_panel2D.Visible = (value == 2);
                m_panel3D.Visible = (value == 3);
            }
        }

        internal Importation.ThreeD.ImportationView ImportationView
        {
            get { return m_importationView; }
        }

        #endregion

        #region constructors

        public ImageImportationAssistantStep2()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so this library image replaces the one assigned
            // there.
            m_buttonSelectFile.Image = Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_ReadFromFile") as Bitmap;
            m_importationView.PropertyChanged += new PropertyChangedEventHandler(OnImportationViewPropertyChanged);
            m_toolTip.SetToolTip(m_buttonSelectFile, Library.LocalizedString("ImageImportationAssistantStep2.Select the file to import"));
        }

        #endregion

        private void OnButtonSelectFileClick(object sender, EventArgs e)
        {
            m_openFileDialog.Multiselect = false;

            // The dialog is owned by the main form; cancelling it leaves FileName unchanged.
            if (m_openFileDialog.ShowDialog(Application.MainForm) == DialogResult.OK)
                FileName = m_openFileDialog.FileName;
        }

        // A path typed or autocompleted in the text box becomes the file name.
        private void OnTextBoxFileTextChanged(object sender, EventArgs e)
        {
            // The comparison stops a loop: SetFileName sets m_fileName before Text, so the
            // TextChanged event that this causes finds them equal.
            if (m_textBoxFile.Text != m_fileName)
                FileName = m_textBoxFile.Text;
        }

        private void OnImportationViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Forwards with the view as sender and with its own event arguments, so listeners of
            // this control receive the view's property changes unaltered.
            if ((bool)m_propertyChanged)
                m_propertyChanged.Invoke(new object[] { sender, e });
        }

        private void SetFileName(string value)
        {
            m_fileName = value;
            m_textBoxFile.Text = m_fileName;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageImportationAssistantStep2));
            m_panel2D = new Panel();
            m_textBoxFile = new TextBox();
            m_buttonSelectFile = new Button();
            m_labelFile = new Label();
            m_panel3D = new Panel();
            m_openFileDialog = new OpenFileDialog();
            m_toolTip = new ToolTip(components);
            m_importationView = new Importation.ThreeD.ImportationView();
            m_panel2D.SuspendLayout();
            m_panel3D.SuspendLayout();
            SuspendLayout();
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
            m_textBoxFile.AutoCompleteMode = AutoCompleteMode.Suggest;
            m_textBoxFile.AutoCompleteSource = AutoCompleteSource.FileSystem;
            m_textBoxFile.Name = "m_textBoxFile";
            m_textBoxFile.TextChanged += OnTextBoxFileTextChanged;
            // 
            // m_buttonSelectFile
            // 
            resources.ApplyResources(m_buttonSelectFile, "m_buttonSelectFile");
            m_buttonSelectFile.Image = Aphelion4.Properties.Resources.Run;
            m_buttonSelectFile.Name = "m_buttonSelectFile";
            m_buttonSelectFile.UseVisualStyleBackColor = true;
            m_buttonSelectFile.Click += new EventHandler(OnButtonSelectFileClick);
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
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_panel3D);
            Controls.Add(m_panel2D);
            Name = "ImageImportationAssistantStep2";
            m_panel2D.ResumeLayout(false);
            m_panel2D.PerformLayout();
            m_panel3D.ResumeLayout(false);
            ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private Panel m_panel2D;
        private Button m_buttonSelectFile;
        private Label m_labelFile;
        private Panel m_panel3D;
        private TextBox m_textBoxFile;
        private OpenFileDialog m_openFileDialog;
        private ToolTip m_toolTip;
        private Importation.ThreeD.ImportationView m_importationView;
    }
}
