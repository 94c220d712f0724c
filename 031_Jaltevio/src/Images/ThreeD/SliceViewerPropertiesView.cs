/*
 * Provides a WinForms panel that shows and edits a slice viewer's plane position, normal vector,
 * plane count, plane spacing and interactor flags. The viewer constructor subscribes to change
 * events from the viewer and from its scale and subsampling factor objects. It then sets control
 * ranges from the scaled data size and seeds each control from the viewer. Edits in the controls
 * are written straight into viewer properties. Viewer notifications push values back into the
 * controls, reselect the orientation combo, or recompute position bounds. The viewer is held only
 * through a weak reference, and Dispose removes the subscriptions.
 */
using Jaltevio.System;
using Jaltevio.Windows;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.Geometry;
using NumericUpDownEx = Jaltevio.Windows.NumericUpDownEx;

namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// Properties view for <see cref="ISliceViewer"/> user control.
    /// </summary>
    public class SliceViewerPropertiesView : UserControl
    {
        private Label m_labelPosition;
        private Label m_labelOrientation;
        private EnumComboBox m_comboBoxPlaneOrientation;
        private Label m_labelX;
        private Label m_labelY;
        private Label m_labelZ;
        private NumericUpDownEx m_numericUpDownPositionX;
        private NumericUpDownEx m_numericUpDownPositionY;
        private NumericUpDownEx m_numericUpDownPositionZ;
        private NumericUpDownEx m_numericUpDownNormalVectorZ;
        private NumericUpDownEx m_numericUpDownNormalVectorY;
        private NumericUpDownEx m_numericUpDownNormalVectorX;
        private Label m_labelNormalVector;
        private Label m_labelPlaneCount;
        private NumericUpDownEx m_numericUpDownPlaneCount;
        private NumericUpDownEx m_numericUpDownPlaneSpacing;
        private Label m_labelPlaneSpacing;
        private Panel m_panel;
        private CheckBox m_checkBoxInteractorEnabled;
        private CheckBox m_checkBoxInteractorNormalVectorEnabled;
        /// <summary>
        /// Viewer reads this reference on every access, so it yields null once the target has been
        /// collected or when the parameterless constructor was used.
        /// </summary>
        private WeakReference m_viewer = new WeakReference(null);
        /// <summary>
        /// The scale and subsampling objects subscribed to; the viewer may replace them later, so
        /// Dispose unsubscribes from these.
        /// </summary>
        private ICoordinatesD m_scaleFactors;
        private ICoordinates m_subSamplingFactors;
        /// <summary>
        /// Held true through PropertyRestore while the orientation combo handler rewrites the
        /// normal vector, so UpdatePlaneOrientation ignores the viewer notifications raised by
        /// those writes and does not reselect the combo mid-change.
        /// </summary>
        private bool m_skipEvent = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The <see cref="ISliceViewer"/> user control.
        /// </summary>
        private ISliceViewer Viewer => m_viewer.Target as ISliceViewer;

        /// <summary>
        /// Creates a new properties view.
        /// </summary>
        public SliceViewerPropertiesView()
        {
            // Also wires the combo, plane count, plane spacing and checkbox handlers. Viewer stays
            // null when only this constructor runs.
            InitializeComponent();
        }

        /// <summary>
        /// Creates a new properties view.
        /// </summary>
        /// <param name="viewer"></param>
        public SliceViewerPropertiesView(ISliceViewer viewer) : this()
        {
            // The casts below require the viewer and both factor objects to implement
            // IPropertyChangeEvents.
            m_viewer.Target = viewer;
            
            (viewer as IPropertyChangeEvents).PropertyChanged += OnSliceViewerPropertyChanged;
            (viewer.ScaleFactors as IPropertyChangeEvents).PropertyChanged += OnScaleFactorsPropertyChanged;
            (viewer.SubSamplingFactors as IPropertyChangeEvents).PropertyChanged += OnSubSamplingFactorsPropertyChanged;
            m_scaleFactors = viewer.ScaleFactors;
            m_subSamplingFactors = viewer.SubSamplingFactors;
            
            // Stays disabled unless the orientation chosen below is poOther; the combo's
            // SelectedIndexChanged handler sets it.
            m_panel.Enabled = false;
            // CheckedChanged handlers are already wired by InitializeComponent, so a change of
            // check state here writes the same flag back to the viewer.
            m_checkBoxInteractorEnabled.Checked = viewer.InteractorEnabled;
            m_checkBoxInteractorNormalVectorEnabled.Checked = viewer.InteractorNormalVectorEnabled;

            // Each axis is the image size times that axis's scale factor. For example, 256 voxels
            // at scale 0.5 gives 128.
            var dataSize = GetDataSize();

            // No first item is auto-selected: its handler would rewrite the viewer's normal before
            // the combo is set from it.
            m_comboBoxPlaneOrientation.AutoSelectFirstItem = false;
            m_comboBoxPlaneOrientation.Type = typeof(PlaneOrientationEnum);
            // Runs with m_skipEvent false, so the combo is selected from the viewer's normal.
            // Through SelectedIndexChanged, this also decides which position controls and whether
            // the panel are enabled.
            UpdatePlaneOrientation();

            // Maximum is the truncated scaled size minus one truncated scale step, and the step is
            // scale times subsampling. For example, scaled X 200 with scale 2 gives maximum 198;
            // with subsampling 2 the increment is 4.
            m_numericUpDownPositionX.Maximum = (int)dataSize.X - (int)viewer.ScaleFactors.X;
            m_numericUpDownPositionY.Maximum = (int)dataSize.Y - (int)viewer.ScaleFactors.Y;
            m_numericUpDownPositionZ.Maximum = (int)dataSize.Z - (int)viewer.ScaleFactors.Z;
            m_numericUpDownPositionX.Increment = (decimal)(viewer.ScaleFactors.X * viewer.SubSamplingFactors.X);
            m_numericUpDownPositionY.Increment = (decimal)(viewer.ScaleFactors.Y * viewer.SubSamplingFactors.Y);
            m_numericUpDownPositionZ.Increment = (decimal)(viewer.ScaleFactors.Z * viewer.SubSamplingFactors.Z);
            // Each normal component is bounded to plus or minus the scaled size plus 10. For
            // example, a scaled X of 200 gives the range -210 to 210.
            m_numericUpDownNormalVectorX.Maximum = (int)dataSize.X + 10;
            m_numericUpDownNormalVectorY.Maximum = (int)dataSize.Y + 10;
            m_numericUpDownNormalVectorZ.Maximum = (int)dataSize.Z + 10;
            m_numericUpDownNormalVectorX.Minimum = -m_numericUpDownNormalVectorX.Maximum;
            m_numericUpDownNormalVectorY.Minimum = -m_numericUpDownNormalVectorY.Maximum;
            m_numericUpDownNormalVectorZ.Minimum = -m_numericUpDownNormalVectorZ.Maximum;
            // Plane count is capped at the truncated scaled Z size.
            m_numericUpDownPlaneCount.Maximum = (int)dataSize.Z;
            // Spacing is capped at the diagonal of the scaled volume. For example, sizes 300, 400
            // and 0 give sqrt(90000 + 160000) = 500.
            m_numericUpDownPlaneSpacing.Maximum = (decimal)global::System.Math.Sqrt((int)dataSize.X * (int)dataSize.X + (int)dataSize.Y * (int)dataSize.Y + (int)dataSize.Z * (int)dataSize.Z);
            // Ranges are set above before these values, so the viewer's values are placed within
            // data-derived bounds rather than the designer's 0 to 10000.
            m_numericUpDownPositionX.Value = (decimal)viewer.PlanePosition.X;
            m_numericUpDownPositionY.Value = (decimal)viewer.PlanePosition.Y;
            m_numericUpDownPositionZ.Value = (decimal)viewer.PlanePosition.Z;
            m_numericUpDownNormalVectorX.Value = (decimal)viewer.NormalVector.X;
            m_numericUpDownNormalVectorY.Value = (decimal)viewer.NormalVector.Y;
            m_numericUpDownNormalVectorZ.Value = (decimal)viewer.NormalVector.Z;
            // Plane count and spacing already have ValueChanged handlers from InitializeComponent,
            // so seeding them writes the viewer's own values back.
            m_numericUpDownPlaneCount.Value = viewer.PlaneCount;
            m_numericUpDownPlaneSpacing.Value = (decimal)viewer.PlaneSpacing;

            // Position and normal handlers are attached only after seeding, so the initial values
            // are not pushed back component by component.
            m_numericUpDownPositionX.ValueChanged += OnNumericUpDownPositionValueChanged;
            m_numericUpDownPositionY.ValueChanged += OnNumericUpDownPositionValueChanged;
            m_numericUpDownPositionZ.ValueChanged += OnNumericUpDownPositionValueChanged;
            m_numericUpDownNormalVectorX.ValueChanged += OnNumericUpDownNormalVectorValueChanged;
            m_numericUpDownNormalVectorY.ValueChanged += OnNumericUpDownNormalVectorValueChanged;
            m_numericUpDownNormalVectorZ.ValueChanged += OnNumericUpDownNormalVectorValueChanged;
        }

        /// <summary>
        /// SelectedIndexChanged event handler for <see cref="m_comboBoxPlaneOrientation"/>.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Empty args.</param>
        private void OnComboBoxPlaneOrientationSelectedIndexChanged(object sender, EventArgs e)
        {
            var plane = (PlaneOrientationEnum)m_comboBoxPlaneOrientation.SelectedValue;
            
            // Only the position along the normal's axis stays editable; for example, poXY leaves
            // only Z enabled. poOther enables all three controls and the interactor panel.
            m_numericUpDownPositionX.Enabled = plane == PlaneOrientationEnum.poYZ || plane == PlaneOrientationEnum.poOther;
            m_numericUpDownPositionY.Enabled = plane == PlaneOrientationEnum.poXZ || plane == PlaneOrientationEnum.poOther;
            m_numericUpDownPositionZ.Enabled = plane == PlaneOrientationEnum.poXY || plane == PlaneOrientationEnum.poOther;
            m_panel.Enabled = plane == PlaneOrientationEnum.poOther;

            using (new PropertyRestore(this, nameof(m_skipEvent), true))
            {
                switch (plane)
                {
                    // Each fixed orientation keeps a nonzero component on its axis, or uses 1 if
                    // it is zero, and clears the others. For example, (0.5, 0.5, 0) becomes (0, 0,
                    // 1) and (0.2, 0, 3) becomes (0, 0, 3). The axis component is made nonzero
                    // before the others are cleared, so the vector never passes through all zeros
                    // between writes. poOther leaves the normal unchanged.
                    case PlaneOrientationEnum.poXY:
                        if (Viewer.NormalVector.Z == 0) Viewer.NormalVector.Z = 1;
                        Viewer.NormalVector.X = 0;
                        Viewer.NormalVector.Y = 0;
                        break;
                    case PlaneOrientationEnum.poXZ:
                        if (Viewer.NormalVector.Y == 0) Viewer.NormalVector.Y = 1;
                        Viewer.NormalVector.X = 0;
                        Viewer.NormalVector.Z = 0;
                        break;
                    case PlaneOrientationEnum.poYZ:
                        if (Viewer.NormalVector.X == 0) Viewer.NormalVector.X = 1;
                        Viewer.NormalVector.Y = 0;
                        Viewer.NormalVector.Z = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Checked change event handler for <see cref="m_checkBoxInteractorEnabled"/>.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Empty args.</param>
        private void OnCheckBoxInteractorEnabled_CheckedChanged(object sender, EventArgs e)
            => Viewer.InteractorEnabled = m_checkBoxInteractorEnabled.Checked;

        /// <summary>
        /// Checked change event handler for <see cref="m_checkBoxInteractorNormalVectorEnabled"/>.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Empty args.</param>
        private void OnCheckBoxNormalVectorEnabled_CheckedChanged(object sender, EventArgs e)
            => Viewer.InteractorNormalVectorEnabled = m_checkBoxInteractorNormalVectorEnabled.Checked;
        
        /// <summary>
        /// ValueChanged event handler for position <see cref="NumericUpDownEx"/>s.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Empty args.</param>
        private void OnNumericUpDownPositionValueChanged(object sender, EventArgs e)
        {
            var numericUpDown = sender as NumericUpDownEx;
            // Tag holds the axis index set in InitializeComponent ("0", "1" or "2"). It selects
            // the PlanePosition component to write.
            var dimension = int.Parse(numericUpDown.Tag as string);

            Viewer.PlanePosition[dimension] = (double) numericUpDown.Value;
        }

        /// <summary>
        /// ValueChanged event handler for normal vector <see cref="NumericUpDownEx"/>s.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Empty args.</param>
        private void OnNumericUpDownNormalVectorValueChanged(object sender, EventArgs e)
        {
            var numericUpDown = sender as NumericUpDownEx;
            // Same Tag scheme as the position controls. The Z normal control carries "2" although
            // it is declared before X and Y.
            var dimension = int.Parse(numericUpDown.Tag as string);
            
            // If the viewer then reports NormalVector changed, UpdatePlaneOrientation may reselect
            // the combo. For example, setting X to 0 while Y is 0 selects poXY.
            Viewer.NormalVector[dimension] = (double) numericUpDown.Value;
        }

        /// <summary>
        /// ValueChanged event handler for <see cref="m_numericUpDownPlaneCount"/>.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Empty args.</param>
        private void OnNumericUpDownPlaneCountValueChanged(object sender, EventArgs e)
        {
            // The decimal is truncated toward zero by the int cast.
            Viewer.PlaneCount = (int)m_numericUpDownPlaneCount.Value;
        }

        /// <summary>
        /// ValueChanged event handler for <see cref="m_numericUpDownPlaneSpacing"/>.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Empty args.</param>
        private void OnNumericUpDownPlaneSpacingValueChanged(object sender, EventArgs e)
        {
            Viewer.PlaneSpacing = (double)m_numericUpDownPlaneSpacing.Value;
        }

        /// <summary>
        /// PropertyChanged event handler for <see cref="ISliceViewer"/>.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void OnSliceViewerPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Assigning these values raises the position ValueChanged handlers wired in the
            // constructor, which write the components back into PlanePosition.
            if (e.PropertyName == nameof(ISliceViewer.PlanePosition)) {
                m_numericUpDownPositionX.Value = (decimal) Viewer.PlanePosition.X;
                m_numericUpDownPositionY.Value = (decimal) Viewer.PlanePosition.Y;
                m_numericUpDownPositionZ.Value = (decimal) Viewer.PlanePosition.Z;
            } else if (e.PropertyName == nameof(ISliceViewer.NormalVector)) {
                m_numericUpDownNormalVectorX.Value = (decimal) Viewer.NormalVector.X;
                m_numericUpDownNormalVectorY.Value = (decimal) Viewer.NormalVector.Y;
                m_numericUpDownNormalVectorZ.Value = (decimal) Viewer.NormalVector.Z;

                // Called after the three controls are updated so that the combo reflects the whole
                // new normal.
                UpdatePlaneOrientation();
            } else if (e.PropertyName == nameof(IViewer.ScaleFactors)) {
                // Raised when the viewer reports a change to its ScaleFactors or
                // SubSamplingFactors property, as opposed to the component changes handled by the
                // two handlers below.
                UpdateUpDownBounds();
            } else if (e.PropertyName == nameof(IViewer.SubSamplingFactors)) {
                UpdateUpDownBounds();
            }
        }

        /// <summary>
        /// PropertyChanged event handler for <see cref="IViewer.ScaleFactors"/>
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void OnScaleFactorsPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Handles changes inside the factor object captured in the constructor.
            UpdateUpDownBounds();
        }

        /// <summary>
        /// PropertyChanged event handler for <see cref="IViewer.SubSamplingFactors"/>
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void OnSubSamplingFactorsPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            UpdateUpDownBounds();
        }

        /// <summary>
        /// Updates the bounds of the position <see cref="NumericUpDownEx"/>s.
        /// </summary>
        private void UpdateUpDownBounds()
        {
            // Only the position maximums and steps are recomputed. The normal, plane count and
            // plane spacing bounds keep the values set in the constructor.
            var dataSize = GetDataSize();

            m_numericUpDownPositionX.Maximum = (int)dataSize.X - (int)Viewer.ScaleFactors.X;
            m_numericUpDownPositionY.Maximum = (int)dataSize.Y - (int)Viewer.ScaleFactors.Y;
            m_numericUpDownPositionZ.Maximum = (int)dataSize.Z - (int)Viewer.ScaleFactors.Z;
            m_numericUpDownPositionX.Increment = (decimal)(Viewer.ScaleFactors.X * Viewer.SubSamplingFactors.X);
            m_numericUpDownPositionY.Increment = (decimal)(Viewer.ScaleFactors.Y * Viewer.SubSamplingFactors.Y);
            m_numericUpDownPositionZ.Increment = (decimal)(Viewer.ScaleFactors.Z * Viewer.SubSamplingFactors.Z);
        }

        /// <summary>
        /// Updates the <see cref="PlaneOrientationEnum"/> based on the normal vector.
        /// </summary>
        private void UpdatePlaneOrientation()
        {
            // Suppressed while the combo handler is writing the normal, which would otherwise
            // reselect the combo from a half-written vector.
            if (m_skipEvent) return;

            // Tests run in this order, so (0, 0, 0) maps to poXY. For example, (0, 3, 0) gives
            // poXZ, (2, 0, 0) gives poYZ and (1, 1, 0) gives poOther.
            if (Viewer.NormalVector.X == 0 && Viewer.NormalVector.Y == 0)
                m_comboBoxPlaneOrientation.SelectedValue = PlaneOrientationEnum.poXY;
            else if (Viewer.NormalVector.X == 0 && Viewer.NormalVector.Z == 0)
                m_comboBoxPlaneOrientation.SelectedValue = PlaneOrientationEnum.poXZ;
            else if (Viewer.NormalVector.Y == 0 && Viewer.NormalVector.Z == 0)
                m_comboBoxPlaneOrientation.SelectedValue = PlaneOrientationEnum.poYZ;
            else
                m_comboBoxPlaneOrientation.SelectedValue = PlaneOrientationEnum.poOther;
        }

        /// <summary>
        /// Returns the size of the <see cref="ISliceViewer"/> data.
        /// </summary>
        /// <returns>The size of the data.</returns>
        private ICoordinatesD GetDataSize()
        {
            // When Data is not an IImage, the coordinates are returned as constructed.
            var ret = new CoordinatesD(AxisEnum.XYZ);
            if (Viewer.Data is IImage image)
            {
                ret.X = image.Size.X * Viewer.ScaleFactors.X;
                ret.Y = image.Size.Y * Viewer.ScaleFactors.Y;
                ret.Z = image.Size.Z * Viewer.ScaleFactors.Z;
            }

            return ret;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            if (disposing && Viewer != null) {
                // Read once so that the same object is used for the cast even if the weak target
                // is collected in between.
                var viewer = Viewer;
                (viewer as IPropertyChangeEvents).PropertyChanged -= OnSliceViewerPropertyChanged;
            }
            // Both factor fields are assigned together only in the viewer constructor, so checking
            // one covers the other.
            if (disposing && m_scaleFactors != null) {
                (m_scaleFactors as IPropertyChangeEvents).PropertyChanged -= OnScaleFactorsPropertyChanged;
                (m_subSamplingFactors as IPropertyChangeEvents).PropertyChanged -= OnSubSamplingFactorsPropertyChanged;
            }

            // Called after the unsubscriptions so that the base control is torn down last.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SliceViewerPropertiesView));
            this.m_labelPosition = new Label();
            this.m_labelOrientation = new Label();
            this.m_comboBoxPlaneOrientation = new EnumComboBox();
            this.m_labelX = new Label();
            this.m_labelY = new Label();
            this.m_labelZ = new Label();
            this.m_numericUpDownPositionX = new NumericUpDownEx();
            this.m_numericUpDownPositionY = new NumericUpDownEx();
            this.m_numericUpDownPositionZ = new NumericUpDownEx();
            this.m_numericUpDownNormalVectorZ = new NumericUpDownEx();
            this.m_numericUpDownNormalVectorY = new NumericUpDownEx();
            this.m_numericUpDownNormalVectorX = new NumericUpDownEx();
            this.m_labelNormalVector = new Label();
            this.m_labelPlaneCount = new Label();
            this.m_numericUpDownPlaneCount = new NumericUpDownEx();
            this.m_numericUpDownPlaneSpacing = new NumericUpDownEx();
            this.m_labelPlaneSpacing = new Label();
            this.m_panel = new Panel();
            this.m_checkBoxInteractorNormalVectorEnabled = new CheckBox();
            this.m_checkBoxInteractorEnabled = new CheckBox();
            ((ISupportInitialize)(this.m_numericUpDownPositionX)).BeginInit();
            ((ISupportInitialize)(this.m_numericUpDownPositionY)).BeginInit();
            ((ISupportInitialize)(this.m_numericUpDownPositionZ)).BeginInit();
            ((ISupportInitialize)(this.m_numericUpDownNormalVectorZ)).BeginInit();
            ((ISupportInitialize)(this.m_numericUpDownNormalVectorY)).BeginInit();
            ((ISupportInitialize)(this.m_numericUpDownNormalVectorX)).BeginInit();
            ((ISupportInitialize)(this.m_numericUpDownPlaneCount)).BeginInit();
            ((ISupportInitialize)(this.m_numericUpDownPlaneSpacing)).BeginInit();
            this.m_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_labelPosition
            // 
            this.m_labelPosition.AccessibleDescription = null;
            this.m_labelPosition.AccessibleName = null;
            resources.ApplyResources(this.m_labelPosition, "m_labelPosition");
            this.m_labelPosition.Font = null;
            this.m_labelPosition.Name = "m_labelPosition";
            // 
            // m_labelOrientation
            // 
            this.m_labelOrientation.AccessibleDescription = null;
            this.m_labelOrientation.AccessibleName = null;
            resources.ApplyResources(this.m_labelOrientation, "m_labelOrientation");
            this.m_labelOrientation.Font = null;
            this.m_labelOrientation.Name = "m_labelOrientation";
            // 
            // m_comboBoxPlaneOrientation
            // 
            this.m_comboBoxPlaneOrientation.AccessibleDescription = null;
            this.m_comboBoxPlaneOrientation.AccessibleName = null;
            resources.ApplyResources(this.m_comboBoxPlaneOrientation, "m_comboBoxPlaneOrientation");
            this.m_comboBoxPlaneOrientation.BackgroundImage = null;
            this.m_comboBoxPlaneOrientation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_comboBoxPlaneOrientation.Font = null;
            this.m_comboBoxPlaneOrientation.FormattingEnabled = true;
            this.m_comboBoxPlaneOrientation.Name = "m_comboBoxPlaneOrientation";
            this.m_comboBoxPlaneOrientation.Type = null;
            this.m_comboBoxPlaneOrientation.SelectedIndexChanged += new EventHandler(this.OnComboBoxPlaneOrientationSelectedIndexChanged);
            // 
            // m_labelX
            // 
            this.m_labelX.AccessibleDescription = null;
            this.m_labelX.AccessibleName = null;
            resources.ApplyResources(this.m_labelX, "m_labelX");
            this.m_labelX.Font = null;
            this.m_labelX.Name = "m_labelX";
            // 
            // m_labelY
            // 
            this.m_labelY.AccessibleDescription = null;
            this.m_labelY.AccessibleName = null;
            resources.ApplyResources(this.m_labelY, "m_labelY");
            this.m_labelY.Font = null;
            this.m_labelY.Name = "m_labelY";
            // 
            // m_labelZ
            // 
            this.m_labelZ.AccessibleDescription = null;
            this.m_labelZ.AccessibleName = null;
            resources.ApplyResources(this.m_labelZ, "m_labelZ");
            this.m_labelZ.Font = null;
            this.m_labelZ.Name = "m_labelZ";
            // 
            // m_numericUpDownPositionX
            // 
            this.m_numericUpDownPositionX.AccessibleDescription = null;
            this.m_numericUpDownPositionX.AccessibleName = null;
            resources.ApplyResources(this.m_numericUpDownPositionX, "m_numericUpDownPositionX");
            this.m_numericUpDownPositionX.Font = null;
            this.m_numericUpDownPositionX.Maximum = new decimal(new int[] {
                10000,
                0,
                0,
                0});
            this.m_numericUpDownPositionX.Name = "m_numericUpDownPositionX";
            this.m_numericUpDownPositionX.Tag = "0";
            this.m_numericUpDownPositionX.Value = new decimal(new int[] {
                9999,
                0,
                0,
                0});
            // 
            // m_numericUpDownPositionY
            // 
            this.m_numericUpDownPositionY.AccessibleDescription = null;
            this.m_numericUpDownPositionY.AccessibleName = null;
            resources.ApplyResources(this.m_numericUpDownPositionY, "m_numericUpDownPositionY");
            this.m_numericUpDownPositionY.Font = null;
            this.m_numericUpDownPositionY.Maximum = new decimal(new int[] {
                10000,
                0,
                0,
                0});
            this.m_numericUpDownPositionY.Name = "m_numericUpDownPositionY";
            this.m_numericUpDownPositionY.Tag = "1";
            this.m_numericUpDownPositionY.Value = new decimal(new int[] {
                9999,
                0,
                0,
                0});
            // 
            // m_numericUpDownPositionZ
            // 
            this.m_numericUpDownPositionZ.AccessibleDescription = null;
            this.m_numericUpDownPositionZ.AccessibleName = null;
            resources.ApplyResources(this.m_numericUpDownPositionZ, "m_numericUpDownPositionZ");
            this.m_numericUpDownPositionZ.Font = null;
            this.m_numericUpDownPositionZ.Maximum = new decimal(new int[] {
                10000,
                0,
                0,
                0});
            this.m_numericUpDownPositionZ.Name = "m_numericUpDownPositionZ";
            this.m_numericUpDownPositionZ.Tag = "2";
            this.m_numericUpDownPositionZ.Value = new decimal(new int[] {
                9999,
                0,
                0,
                0});
            // 
            // m_numericUpDownNormalVectorZ
            // 
            this.m_numericUpDownNormalVectorZ.AccessibleDescription = null;
            this.m_numericUpDownNormalVectorZ.AccessibleName = null;
            resources.ApplyResources(this.m_numericUpDownNormalVectorZ, "m_numericUpDownNormalVectorZ");
            this.m_numericUpDownNormalVectorZ.DecimalPlaces = 2;
            this.m_numericUpDownNormalVectorZ.Font = null;
            this.m_numericUpDownNormalVectorZ.Maximum = new decimal(new int[] {
                10000,
                0,
                0,
                0});
            this.m_numericUpDownNormalVectorZ.Minimum = new decimal(new int[] {
                10000,
                0,
                0,
                -2147483648});
            this.m_numericUpDownNormalVectorZ.Name = "m_numericUpDownNormalVectorZ";
            this.m_numericUpDownNormalVectorZ.Tag = "2";
            this.m_numericUpDownNormalVectorZ.Value = new decimal(new int[] {
                9999,
                0,
                0,
                0});
            // 
            // m_numericUpDownNormalVectorY
            // 
            this.m_numericUpDownNormalVectorY.AccessibleDescription = null;
            this.m_numericUpDownNormalVectorY.AccessibleName = null;
            resources.ApplyResources(this.m_numericUpDownNormalVectorY, "m_numericUpDownNormalVectorY");
            this.m_numericUpDownNormalVectorY.DecimalPlaces = 2;
            this.m_numericUpDownNormalVectorY.Font = null;
            this.m_numericUpDownNormalVectorY.Maximum = new decimal(new int[] {
                10000,
                0,
                0,
                0});
            this.m_numericUpDownNormalVectorY.Minimum = new decimal(new int[] {
                10000,
                0,
                0,
                -2147483648});
            this.m_numericUpDownNormalVectorY.Name = "m_numericUpDownNormalVectorY";
            this.m_numericUpDownNormalVectorY.Tag = "1";
            this.m_numericUpDownNormalVectorY.Value = new decimal(new int[] {
                9999,
                0,
                0,
                0});
            // 
            // m_numericUpDownNormalVectorX
            // 
            this.m_numericUpDownNormalVectorX.AccessibleDescription = null;
            this.m_numericUpDownNormalVectorX.AccessibleName = null;
            resources.ApplyResources(this.m_numericUpDownNormalVectorX, "m_numericUpDownNormalVectorX");
            this.m_numericUpDownNormalVectorX.DecimalPlaces = 2;
            this.m_numericUpDownNormalVectorX.Font = null;
            this.m_numericUpDownNormalVectorX.Maximum = new decimal(new int[] {
                10000,
                0,
                0,
                0});
            this.m_numericUpDownNormalVectorX.Minimum = new decimal(new int[] {
                10000,
                0,
                0,
                -2147483648});
            this.m_numericUpDownNormalVectorX.Name = "m_numericUpDownNormalVectorX";
            this.m_numericUpDownNormalVectorX.Tag = "0";
            this.m_numericUpDownNormalVectorX.Value = new decimal(new int[] {
                9999,
                0,
                0,
                0});
            // 
            // m_labelNormalVector
            // 
            this.m_labelNormalVector.AccessibleDescription = null;
            this.m_labelNormalVector.AccessibleName = null;
            resources.ApplyResources(this.m_labelNormalVector, "m_labelNormalVector");
            this.m_labelNormalVector.Font = null;
            this.m_labelNormalVector.Name = "m_labelNormalVector";
            // 
            // m_labelPlaneCount
            // 
            this.m_labelPlaneCount.AccessibleDescription = null;
            this.m_labelPlaneCount.AccessibleName = null;
            resources.ApplyResources(this.m_labelPlaneCount, "m_labelPlaneCount");
            this.m_labelPlaneCount.Font = null;
            this.m_labelPlaneCount.Name = "m_labelPlaneCount";
            // 
            // m_numericUpDownPlaneCount
            // 
            this.m_numericUpDownPlaneCount.AccessibleDescription = null;
            this.m_numericUpDownPlaneCount.AccessibleName = null;
            resources.ApplyResources(this.m_numericUpDownPlaneCount, "m_numericUpDownPlaneCount");
            this.m_numericUpDownPlaneCount.Font = null;
            this.m_numericUpDownPlaneCount.Maximum = new decimal(new int[] {
                10000,
                0,
                0,
                0});
            this.m_numericUpDownPlaneCount.Name = "m_numericUpDownPlaneCount";
            this.m_numericUpDownPlaneCount.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.m_numericUpDownPlaneCount.ValueChanged += new EventHandler(this.OnNumericUpDownPlaneCountValueChanged);
            // 
            // m_numericUpDownPlaneSpacing
            // 
            this.m_numericUpDownPlaneSpacing.AccessibleDescription = null;
            this.m_numericUpDownPlaneSpacing.AccessibleName = null;
            resources.ApplyResources(this.m_numericUpDownPlaneSpacing, "m_numericUpDownPlaneSpacing");
            this.m_numericUpDownPlaneSpacing.Font = null;
            this.m_numericUpDownPlaneSpacing.Maximum = new decimal(new int[] {
                10000,
                0,
                0,
                0});
            this.m_numericUpDownPlaneSpacing.Name = "m_numericUpDownPlaneSpacing";
            this.m_numericUpDownPlaneSpacing.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numericUpDownPlaneSpacing.ValueChanged += new EventHandler(this.OnNumericUpDownPlaneSpacingValueChanged);
            // 
            // m_labelPlaneSpacing
            // 
            this.m_labelPlaneSpacing.AccessibleDescription = null;
            this.m_labelPlaneSpacing.AccessibleName = null;
            resources.ApplyResources(this.m_labelPlaneSpacing, "m_labelPlaneSpacing");
            this.m_labelPlaneSpacing.Font = null;
            this.m_labelPlaneSpacing.Name = "m_labelPlaneSpacing";
            // 
            // m_panel
            // 
            this.m_panel.AccessibleDescription = null;
            this.m_panel.AccessibleName = null;
            resources.ApplyResources(this.m_panel, "m_panel");
            this.m_panel.BackgroundImage = null;
            this.m_panel.Controls.Add(this.m_checkBoxInteractorNormalVectorEnabled);
            this.m_panel.Controls.Add(this.m_checkBoxInteractorEnabled);
            this.m_panel.Font = null;
            this.m_panel.Name = "m_panel";
            // 
            // m_checkBoxInteractorNormalVectorEnabled
            // 
            this.m_checkBoxInteractorNormalVectorEnabled.AccessibleDescription = null;
            this.m_checkBoxInteractorNormalVectorEnabled.AccessibleName = null;
            resources.ApplyResources(this.m_checkBoxInteractorNormalVectorEnabled, "m_checkBoxInteractorNormalVectorEnabled");
            this.m_checkBoxInteractorNormalVectorEnabled.BackgroundImage = null;
            this.m_checkBoxInteractorNormalVectorEnabled.Font = null;
            this.m_checkBoxInteractorNormalVectorEnabled.Name = "m_checkBoxInteractorNormalVectorEnabled";
            this.m_checkBoxInteractorNormalVectorEnabled.UseVisualStyleBackColor = true;
            this.m_checkBoxInteractorNormalVectorEnabled.CheckedChanged += new EventHandler(this.OnCheckBoxNormalVectorEnabled_CheckedChanged);
            // 
            // m_checkBoxInteractorEnabled
            // 
            this.m_checkBoxInteractorEnabled.AccessibleDescription = null;
            this.m_checkBoxInteractorEnabled.AccessibleName = null;
            resources.ApplyResources(this.m_checkBoxInteractorEnabled, "m_checkBoxInteractorEnabled");
            this.m_checkBoxInteractorEnabled.BackgroundImage = null;
            this.m_checkBoxInteractorEnabled.Font = null;
            this.m_checkBoxInteractorEnabled.Name = "m_checkBoxInteractorEnabled";
            this.m_checkBoxInteractorEnabled.UseVisualStyleBackColor = true;
            this.m_checkBoxInteractorEnabled.CheckedChanged += new EventHandler(this.OnCheckBoxInteractorEnabled_CheckedChanged);
            // 
            // SliceViewerPropertiesView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.m_panel);
            this.Controls.Add(this.m_numericUpDownPlaneSpacing);
            this.Controls.Add(this.m_labelPlaneSpacing);
            this.Controls.Add(this.m_numericUpDownPlaneCount);
            this.Controls.Add(this.m_labelPlaneCount);
            this.Controls.Add(this.m_numericUpDownNormalVectorZ);
            this.Controls.Add(this.m_numericUpDownNormalVectorY);
            this.Controls.Add(this.m_numericUpDownNormalVectorX);
            this.Controls.Add(this.m_labelNormalVector);
            this.Controls.Add(this.m_numericUpDownPositionZ);
            this.Controls.Add(this.m_numericUpDownPositionY);
            this.Controls.Add(this.m_numericUpDownPositionX);
            this.Controls.Add(this.m_labelZ);
            this.Controls.Add(this.m_labelY);
            this.Controls.Add(this.m_labelX);
            this.Controls.Add(this.m_comboBoxPlaneOrientation);
            this.Controls.Add(this.m_labelOrientation);
            this.Controls.Add(this.m_labelPosition);
            this.Font = null;
            this.Name = "SliceViewerPropertiesView";
            ((ISupportInitialize)(this.m_numericUpDownPositionX)).EndInit();
            ((ISupportInitialize)(this.m_numericUpDownPositionY)).EndInit();
            ((ISupportInitialize)(this.m_numericUpDownPositionZ)).EndInit();
            ((ISupportInitialize)(this.m_numericUpDownNormalVectorZ)).EndInit();
            ((ISupportInitialize)(this.m_numericUpDownNormalVectorY)).EndInit();
            ((ISupportInitialize)(this.m_numericUpDownNormalVectorX)).EndInit();
            ((ISupportInitialize)(this.m_numericUpDownPlaneCount)).EndInit();
            ((ISupportInitialize)(this.m_numericUpDownPlaneSpacing)).EndInit();
            this.m_panel.ResumeLayout(false);
            this.m_panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
