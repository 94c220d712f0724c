/*
 * A WinForms user control shows one point cloud's name, file name, point count, bounding-box
 * corners and mesh flag, and only the name box can be edited. The constructor holds the cloud
 * weakly, fills the controls through UpdateControls, and only then subscribes to name edits. Each
 * edit runs CheckName, which marks a name already used by another cloud, and UpdateModified, which
 * sets Modified and with it whether the Apply button is enabled. ApplyChanges writes the edited
 * name back to the cloud and reloads the controls.
 */
namespace Jaltevio.PointClouds
{
    using Jaltevio.Geometry;
    using global::System;
    using global::System.Windows.Forms;
    using Jaltevio.System;
    using Jaltevio.IO;

    /// <summary>
    /// Zusammenfassung für PointCloudGeneralPropertiesView.
    /// </summary>
    public class PointCloudGeneralPropertiesView : UserControl, IPropertyChangeEvents
    {
        /// <summary>
        /// The cloud is held weakly, so this control does not keep it alive. Each member reads
        /// Target afresh rather than caching the cloud.
        /// </summary>
        WeakReference m_pointCloud = new WeakReference(null);
        /// <summary>
        /// Shows the duplicate-name message beside the name box. CheckName both sets and clears it.
        /// </summary>
        ErrorProvider m_errorProvider = new ErrorProvider();

        #region construction

        public PointCloudGeneralPropertiesView(IPointCloud pointCloud)
        {
            InitializeComponent();
            m_pointCloud.Target = pointCloud;
            UpdateControls();
            // Subscribing after UpdateControls keeps the initial fill of the name box from running
            // CheckName and UpdateModified.
            m_textBoxName.TextChanged += OnTextBoxNameTextChanged;
        }

        void OnTextBoxNameTextChanged(object sender, EventArgs e)
        {
            // A duplicate name only shows an error. It does not stop Modified from becoming true
            // or block Apply.
            CheckName();
            UpdateModified();
        }
        #endregion

        #region IPropertyChangeEvents members
        public event PropertyChangingEventHandler PropertyChanging
        {
            // The weak delegate list is created on the first subscription, and removing a handler
            // before any subscription does nothing.
            add { if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate(); m_propertyChanging.Add(value); }
            remove { m_propertyChanging?.Remove(value); }
        }
        WeakMulticastDelegate m_propertyChanging = null;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate(); m_propertyChanged.Add(value); }
            remove { m_propertyChanged?.Remove(value); }
        }
        WeakMulticastDelegate m_propertyChanged = null;
        #endregion

        #region properties

        public bool Modified
        {
            get { return m_modified; }
            // The button reads m_modified back after Assign, so it follows whatever the field
            // holds once the helper has run.
            set { PropertyChangeEventsHelper.Assign(this, "Modified", "m_modified", value, m_propertyChanging, m_propertyChanged); m_buttonApply.Enabled = m_modified; }
        }
        bool m_modified = false;

        public bool ButtonApplyVisible
        {
            get { return m_buttonApply.Visible; }
            set { m_buttonApply.Visible = value; }
        }
        #endregion

        #region operations

        public void ApplyChanges()
        {
            // Does nothing when the name is unchanged.
            if(Modified)
            {
                IPointCloud pointCloud = m_pointCloud.Target as IPointCloud;
                // The stored name is replaced with an LIString built from the box text.
                if (NameModified()) ExtendedPropertiesHelper.Name[pointCloud] = new LIString(m_textBoxName.Text, false);

                // Reloading and then comparing again clears Modified, because the stored name now
                // equals the box text.
                UpdateControls();
                UpdateModified();
            }
        }
        #endregion

        #region event handling

        void OnButtonApplyClick(object sender, EventArgs e)
        {
            ApplyChanges();
        }
        #endregion

        #region implementation

        /// <summary>
        /// Overwriting the box with the stored name fires TextChanged, and UpdateModified then ends
        /// with Modified false.
        /// </summary>
        private void Reset()
        {
            UpdateControls();
            UpdateModified();
        }

        private void UpdateControls()
        {
            IPointCloud pointCloud = m_pointCloud.Target as IPointCloud;

            m_textBoxName.Text = ExtendedPropertiesHelper.Name[pointCloud].LocalizedString;
            m_textBoxFile.Text = (pointCloud as ISaveable).FileName;
            // Puts the caret on the last character and scrolls, so the end of a long path stays
            // visible. A 40-character path gives SelectionStart 39, and Math.Max keeps an empty
            // path at 0.
            m_textBoxFile.SelectionStart = Math.Max(0, m_textBoxFile.Text.Length - 1);
            m_textBoxFile.ScrollToCaret();
           
            m_textBoxPointCount.Text = pointCloud.Count.ToString();

            IBoxD bounds = pointCloud.Bounds;
            m_textBoxMinX.Text = bounds.P1.X.ToString();
            m_textBoxMinY.Text = bounds.P1.Y.ToString();
            m_textBoxMinZ.Text = bounds.P1.Z.ToString();
            m_textBoxMaxX.Text = bounds.P2.X.ToString();
            m_textBoxMaxY.Text = bounds.P2.Y.ToString();
            m_textBoxMaxZ.Text = bounds.P2.Z.ToString();

            // Shows a localized Yes or No depending on whether the cloud has a mesh.
            m_labelHashMeshYesNo.Text = pointCloud.HasMesh ? Library.LocalizedString("Yes") : Library.LocalizedString("No");
        }

        private void CheckName()
        {
            // With no scriptable application there are no other clouds to compare against, so the
            // existing error text is left as it is.
            if (Library.ScriptableApplication == null) return;

            foreach (IPointCloud proj in Library.ScriptableApplication.PointClouds)
            {
                // Reference comparison skips the cloud being edited, so its own name never counts
                // as a duplicate.
                if (proj == m_pointCloud.Target) continue;
                if (ExtendedPropertiesHelper.Name[proj].LocalizedString == m_textBoxName.Text)
                {
                    m_errorProvider.SetError(m_textBoxName, Library.LocalizedString("PointCloudGeneralPropertiesView.Point Cloud Name already used"));
                    return;
                }
            }
            // An empty message removes the error icon.
            m_errorProvider.SetError(m_textBoxName, "");
        }

        private bool NameModified()
        {
            // Compares the box text with the stored localized name by plain string equality, so a
            // change in letter case alone counts as modified.
            return m_textBoxName.Text != ExtendedPropertiesHelper.Name[m_pointCloud.Target].LocalizedString;
        }

        private void UpdateModified()
        {
            Modified = NameModified();
        }
        #endregion

        #region visual aspects

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(PointCloudGeneralPropertiesView));
            m_labelName = new global::System.Windows.Forms.Label();
            m_textBoxName = new global::System.Windows.Forms.TextBox();
            m_textBoxFile = new global::System.Windows.Forms.TextBox();
            m_labelFile = new global::System.Windows.Forms.Label();
            m_labelBounds = new global::System.Windows.Forms.Label();
            m_buttonApply = new global::System.Windows.Forms.Button();
            m_textBoxPointCount = new global::System.Windows.Forms.TextBox();
            m_labelPointCount = new global::System.Windows.Forms.Label();
            m_labelX = new global::System.Windows.Forms.Label();
            m_labelY = new global::System.Windows.Forms.Label();
            m_labelZ = new global::System.Windows.Forms.Label();
            m_labelBoundsMin = new global::System.Windows.Forms.Label();
            m_textBoxMinX = new global::System.Windows.Forms.TextBox();
            m_textBoxMinY = new global::System.Windows.Forms.TextBox();
            m_textBoxMinZ = new global::System.Windows.Forms.TextBox();
            m_textBoxMaxZ = new global::System.Windows.Forms.TextBox();
            m_textBoxMaxY = new global::System.Windows.Forms.TextBox();
            m_textBoxMaxX = new global::System.Windows.Forms.TextBox();
            m_labelBoundsMax = new global::System.Windows.Forms.Label();
            m_labelHasMesh = new global::System.Windows.Forms.Label();
            m_labelHashMeshYesNo = new global::System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // m_labelName
            // 
            resources.ApplyResources(m_labelName, "m_labelName");
            m_labelName.Name = "m_labelName";
            // 
            // m_textBoxName
            // 
            resources.ApplyResources(m_textBoxName, "m_textBoxName");
            m_textBoxName.Name = "m_textBoxName";
            // 
            // m_textBoxFile
            // 
            resources.ApplyResources(m_textBoxFile, "m_textBoxFile");
            m_textBoxFile.Name = "m_textBoxFile";
            m_textBoxFile.ReadOnly = true;
            m_textBoxFile.TabStop = false;
            // 
            // m_labelFile
            // 
            resources.ApplyResources(m_labelFile, "m_labelFile");
            m_labelFile.Name = "m_labelFile";
            // 
            // m_labelBounds
            // 
            resources.ApplyResources(m_labelBounds, "m_labelBounds");
            m_labelBounds.Name = "m_labelBounds";
            // 
            // m_buttonApply
            // 
            resources.ApplyResources(m_buttonApply, "m_buttonApply");
            m_buttonApply.Name = "m_buttonApply";
            m_buttonApply.UseVisualStyleBackColor = true;
            m_buttonApply.Click += new global::System.EventHandler(OnButtonApplyClick);
            // 
            // m_textBoxPointCount
            // 
            resources.ApplyResources(m_textBoxPointCount, "m_textBoxPointCount");
            m_textBoxPointCount.Name = "m_textBoxPointCount";
            m_textBoxPointCount.ReadOnly = true;
            m_textBoxPointCount.TabStop = false;
            // 
            // m_labelPointCount
            // 
            resources.ApplyResources(m_labelPointCount, "m_labelPointCount");
            m_labelPointCount.Name = "m_labelPointCount";
            // 
            // m_labelX
            // 
            resources.ApplyResources(m_labelX, "m_labelX");
            m_labelX.Name = "m_labelX";
            // 
            // m_labelY
            // 
            resources.ApplyResources(m_labelY, "m_labelY");
            m_labelY.Name = "m_labelY";
            // 
            // m_labelZ
            // 
            resources.ApplyResources(m_labelZ, "m_labelZ");
            m_labelZ.Name = "m_labelZ";
            // 
            // m_labelBoundsMin
            // 
            resources.ApplyResources(m_labelBoundsMin, "m_labelBoundsMin");
            m_labelBoundsMin.Name = "m_labelBoundsMin";
            // 
            // m_textBoxMinX
            // 
            resources.ApplyResources(m_textBoxMinX, "m_textBoxMinX");
            m_textBoxMinX.Name = "m_textBoxMinX";
            m_textBoxMinX.ReadOnly = true;
            m_textBoxMinX.TabStop = false;
            // 
            // m_textBoxMinY
            // 
            resources.ApplyResources(m_textBoxMinY, "m_textBoxMinY");
            m_textBoxMinY.Name = "m_textBoxMinY";
            m_textBoxMinY.ReadOnly = true;
            m_textBoxMinY.TabStop = false;
            // 
            // m_textBoxMinZ
            // 
            resources.ApplyResources(m_textBoxMinZ, "m_textBoxMinZ");
            m_textBoxMinZ.Name = "m_textBoxMinZ";
            m_textBoxMinZ.ReadOnly = true;
            m_textBoxMinZ.TabStop = false;
            // 
            // m_textBoxMaxZ
            // 
            resources.ApplyResources(m_textBoxMaxZ, "m_textBoxMaxZ");
            m_textBoxMaxZ.Name = "m_textBoxMaxZ";
            m_textBoxMaxZ.ReadOnly = true;
            m_textBoxMaxZ.TabStop = false;
            // 
            // m_textBoxMaxY
            // 
            resources.ApplyResources(m_textBoxMaxY, "m_textBoxMaxY");
            m_textBoxMaxY.Name = "m_textBoxMaxY";
            m_textBoxMaxY.ReadOnly = true;
            m_textBoxMaxY.TabStop = false;
            // 
            // m_textBoxMaxX
            // 
            resources.ApplyResources(m_textBoxMaxX, "m_textBoxMaxX");
            m_textBoxMaxX.Name = "m_textBoxMaxX";
            m_textBoxMaxX.ReadOnly = true;
            m_textBoxMaxX.TabStop = false;
            // 
            // m_labelBoundsMax
            // 
            resources.ApplyResources(m_labelBoundsMax, "m_labelBoundsMax");
            m_labelBoundsMax.Name = "m_labelBoundsMax";
            // 
            // m_labelHasMesh
            // 
            resources.ApplyResources(m_labelHasMesh, "m_labelHasMesh");
            m_labelHasMesh.Name = "m_labelHasMesh";
            // 
            // m_labelHashMeshYesNo
            // 
            resources.ApplyResources(m_labelHashMeshYesNo, "m_labelHashMeshYesNo");
            m_labelHashMeshYesNo.Name = "m_labelHashMeshYesNo";
            // 
            // PointCloudGeneralPropertiesView
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_labelHashMeshYesNo);
            Controls.Add(m_labelHasMesh);
            Controls.Add(m_textBoxMaxZ);
            Controls.Add(m_textBoxMaxY);
            Controls.Add(m_textBoxMaxX);
            Controls.Add(m_labelBoundsMax);
            Controls.Add(m_textBoxMinZ);
            Controls.Add(m_textBoxMinY);
            Controls.Add(m_textBoxMinX);
            Controls.Add(m_labelBoundsMin);
            Controls.Add(m_labelZ);
            Controls.Add(m_labelY);
            Controls.Add(m_labelX);
            Controls.Add(m_textBoxPointCount);
            Controls.Add(m_labelPointCount);
            Controls.Add(m_buttonApply);
            Controls.Add(m_labelBounds);
            Controls.Add(m_textBoxFile);
            Controls.Add(m_labelFile);
            Controls.Add(m_textBoxName);
            Controls.Add(m_labelName);
            Name = "PointCloudGeneralPropertiesView";
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private global::System.Windows.Forms.Label m_labelName;
        private global::System.Windows.Forms.TextBox m_textBoxName;
        private global::System.Windows.Forms.TextBox m_textBoxFile;
        private global::System.Windows.Forms.Label m_labelFile;
        private global::System.Windows.Forms.Label m_labelBounds;
        private global::System.Windows.Forms.Button m_buttonApply;
        private global::System.Windows.Forms.TextBox m_textBoxPointCount;
        private global::System.Windows.Forms.Label m_labelPointCount;
        private global::System.Windows.Forms.Label m_labelX;
        private global::System.Windows.Forms.Label m_labelY;
        private global::System.Windows.Forms.Label m_labelZ;
        private global::System.Windows.Forms.Label m_labelBoundsMin;
        private global::System.Windows.Forms.TextBox m_textBoxMinX;
        private global::System.Windows.Forms.TextBox m_textBoxMinY;
        private global::System.Windows.Forms.TextBox m_textBoxMinZ;
        private global::System.Windows.Forms.TextBox m_textBoxMaxZ;
        private global::System.Windows.Forms.TextBox m_textBoxMaxY;
        private global::System.Windows.Forms.TextBox m_textBoxMaxX;
        private global::System.Windows.Forms.Label m_labelBoundsMax;
        private Label m_labelHasMesh;
        private Label m_labelHashMeshYesNo;
        private global::System.ComponentModel.IContainer components = null;
        #endregion
    }
}
