/*
 * A WinForms panel that shows and edits the display settings of one IViewer: visibility,
 * pickability, outline, opacity, interpolation, subsampling, palette alpha and fitting scale
 * factors to resolution. The constructor copies the viewer's values into the controls and then
 * attaches handlers that write each edit back to the viewer. The viewer's PropertyChanged and its
 * data's PropertyChanged push changes back into the controls, so changes made from either side
 * stay in sync. The viewer is held only through a WeakReference that the Viewer property reads,
 * and Dispose detaches both subscriptions.
 */
using System;
using System.Windows.Forms;

namespace Jaltevio.Images.ThreeD
{
    public class ViewerPropertiesView : UserControl
    {
        private CheckBox m_checkBoxVisible;
        private CheckBox m_checkBoxOutlineVisible;
        private Button m_buttonOutlineColor;
        private Label m_labelOutlineColor;
        private Label m_labelInterpolation;
        private Jaltevio.System.EnumComboBox m_comboBoxInterpolation;
        private ColorDialog m_colorDialog;
        private Label m_labelOpacity;
        private Jaltevio.System.AutoDecimalPlacesNumericUpDown m_numericUpDownOpacity;
        private Label m_labelSubsamplingFactor;
        private NumericUpDownEx m_numericUpDownSubsamplingFactor;
        private CheckBox m_checkBoxPickable;
        private CheckBox m_checkBoxUsePaletteAlpha;
        private CheckBox m_checkBoxFitScaleFactorsToResolution;

        /// <summary>
        /// Starts with a null target; the parameterless constructor leaves it that way. The
        /// reference does not keep the viewer alive, and once the viewer is collected, Viewer
        /// returns null.
        /// </summary>
        WeakReference m_viewer = new WeakReference(null);

        private global::System.ComponentModel.IContainer components = null;

        #region  Constructors

        public ViewerPropertiesView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both viewer and viewer.Data must implement IPropertyChangeEvents: the results of the
        /// 'as' casts below are dereferenced without a null check, so either cast failing throws
        /// here.
        /// </summary>
        public ViewerPropertiesView(IViewer viewer)
            : this()
        {
            m_viewer.Target = viewer;

            (viewer as Jaltevio.System.IPropertyChangeEvents).PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnViewerPropertyChanged);
            (viewer.Data as Jaltevio.System.IPropertyChangeEvents).PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnDataPropertyChanged);

            // Returns null for InterpolateAuto. Every other member is looked up as a localized
            // string keyed by the enum's full type name, a dot and the member name.
            m_comboBoxInterpolation.GetItemString = (item) => {
                if ((Images.Geometry.InterpolationTypeEnum)item == Images.Geometry.InterpolationTypeEnum.InterpolateAuto)
                    return null;
                return Library.LocalizedString(string.Format("{0}.{1}", typeof(Images.Geometry.InterpolationTypeEnum).FullName, item.ToString()));
            };
            m_comboBoxInterpolation.Type = typeof(Images.Geometry.InterpolationTypeEnum);

            // Initial values are copied before the handlers at the end of the constructor are
            // attached, so these assignments do not write back to the viewer.
            m_checkBoxVisible.Checked = viewer.Visible;
            m_checkBoxPickable.Checked = viewer.Pickable;
            m_checkBoxOutlineVisible.Checked = viewer.OutlineVisible;
            m_checkBoxFitScaleFactorsToResolution.Checked = viewer.FitScaleFactorsToResolution;
            m_checkBoxUsePaletteAlpha.Enabled = (viewer is ISliceViewer) || (viewer is IVolumeViewer);
            // Enabled only when GetResolution finds a non-null IResolution on the viewer's data.
            // OnDataPropertyChanged re-evaluates this when Resolution changes.
            m_checkBoxFitScaleFactorsToResolution.Enabled = (GetResolution(viewer) != null);
            m_buttonOutlineColor.BackColor = viewer.OutlineColor;
            // The designer limits opacity to 0 through 1, and a value outside that range makes
            // this assignment throw ArgumentOutOfRangeException.
            m_numericUpDownOpacity.Value = (decimal)viewer.Opacity;
            m_comboBoxInterpolation.SelectedValue = viewer.InterpolationType;

            // Point-cloud viewers accept factors from 0 to 100 instead of the designer's 1 to
            // 1000. The range is set before the value below so that a factor of 0 is accepted.
            if (viewer is Jaltevio.PointClouds.IPointCloudsViewer)
            {
                m_numericUpDownSubsamplingFactor.Minimum = decimal.Zero;
                m_numericUpDownSubsamplingFactor.Maximum = 100m;
            }
            // The subsampling and palette-alpha handlers are attached in InitializeComponent; the
            // subsampling handler is detached while loading so the viewer's factors are kept. Only
            // the X factor is shown; the handler writes one factor to all three axes.
            m_numericUpDownSubsamplingFactor.ValueChanged -= new EventHandler(OnNumericUpDownSubsamplingFactorValueChanged);
            // The X factor must fall within the range chosen above. For example, a non-point-cloud
            // viewer whose X factor is 0 makes this assignment throw.
            m_numericUpDownSubsamplingFactor.Value = (decimal)viewer.SubSamplingFactors.X.Value;
            m_numericUpDownSubsamplingFactor.ValueChanged += new EventHandler(OnNumericUpDownSubsamplingFactorValueChanged);

            // PointClouds don't interpolate
            m_comboBoxInterpolation.Enabled = m_labelInterpolation.Enabled = !(viewer is Jaltevio.PointClouds.IPointCloudsViewer);

            // The palette-alpha handler is already attached, so setting Checked here writes the
            // same value straight back to the viewer whenever it differs from the unchecked
            // default.
            if (viewer is ISliceViewer)
            {
                m_checkBoxUsePaletteAlpha.Checked = (viewer as ISliceViewer).UsePaletteAlpha;
            }
            else if (viewer is IVolumeViewer)
            {
                m_checkBoxUsePaletteAlpha.Checked = (viewer as IVolumeViewer).UsePaletteAlpha;
            }

            // These handlers are attached last; attaching them earlier would make every initial
            // assignment above write back to the viewer.
            m_checkBoxVisible.CheckedChanged += new EventHandler(OnCheckBoxVisibleCheckedChanged);
            m_checkBoxPickable.CheckedChanged += new EventHandler(OnCheckBoxPickableCheckedChanged);
            m_checkBoxOutlineVisible.CheckedChanged += new EventHandler(OnCheckBoxOutlineVisibleCheckedChanged);
            m_checkBoxFitScaleFactorsToResolution.CheckedChanged += new EventHandler(OnCheckBoxFitScaleFactorsToResolutionCheckedChanged);
            m_buttonOutlineColor.Click += new EventHandler(OnButtonOutlineColorClick);
            m_comboBoxInterpolation.SelectedIndexChanged += new EventHandler(OnComboBoxInterpolationSelectedIndexChanged);
            m_numericUpDownOpacity.ValueChanged += new EventHandler(OnNumericUpDownOpacityValueChanged);
        }

        #endregion  Constructors

        #region  Event Handlers

        private void OnCheckBoxVisibleCheckedChanged(object sender, EventArgs e)
        {
            Viewer.Visible = m_checkBoxVisible.Checked;
        }

        private void OnCheckBoxPickableCheckedChanged(object sender, EventArgs e)
        {
            Viewer.Pickable = m_checkBoxPickable.Checked;
        }

        private void OnCheckBoxOutlineVisibleCheckedChanged(object sender, EventArgs e)
        {
            Viewer.OutlineVisible = m_checkBoxOutlineVisible.Checked;
        }

        private void OnCheckBoxFitScaleFactorsToResolutionCheckedChanged(object sender, EventArgs e)
        {
            Viewer.FitScaleFactorsToResolution = m_checkBoxFitScaleFactorsToResolution.Checked;
        }

        /// <summary>
        /// Runs only for slice and volume viewers; for any other viewer the checkbox is disabled
        /// and this does nothing.
        /// </summary>
        private void OnCheckBoxUsePaletteAlphaCheckedChanged(object sender, EventArgs e)
        {
            if (Viewer is ISliceViewer)
            {
                (Viewer as ISliceViewer).UsePaletteAlpha = m_checkBoxUsePaletteAlpha.Checked;
            }
            else if (Viewer is IVolumeViewer)
            {
                (Viewer as IVolumeViewer).UsePaletteAlpha = m_checkBoxUsePaletteAlpha.Checked;
            }
        }

        /// <summary>
        /// The dialog opens on the current colour, and Cancel leaves the viewer unchanged. The
        /// button's BackColor is refreshed by OnViewerPropertyChanged, not here.
        /// </summary>
        private void OnButtonOutlineColorClick(object sender, EventArgs e)
        {
            m_colorDialog.Color = Viewer.OutlineColor;
            if (m_colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                Viewer.OutlineColor = m_colorDialog.Color;
            }
        }

        private void OnNumericUpDownOpacityValueChanged(object sender, EventArgs e)
        {
            Viewer.Opacity = (double)m_numericUpDownOpacity.Value;
        }

        private void OnComboBoxInterpolationSelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue must hold a boxed InterpolationTypeEnum, because unboxing null throws.
            Viewer.InterpolationType = (Images.Geometry.InterpolationTypeEnum)m_comboBoxInterpolation.SelectedValue;
        }

        private void OnNumericUpDownSubsamplingFactorValueChanged(object sender, EventArgs e)
        {
            // The cast truncates toward zero. A value of 4 writes Coordinates(4, 4, 4), which
            // replaces any differing Y and Z factors the viewer had.
            int factor = (int)m_numericUpDownSubsamplingFactor.Value;
            Viewer.SubSamplingFactors = new Jaltevio.Geometry.Coordinates(factor, factor, factor);
        }

        /// <summary>
        /// Property names are matched as literal strings and unknown names are ignored. Writing
        /// back a value a control already holds raises no ValueChanged or CheckedChanged event, so
        /// an edit that returns here does not loop.
        /// </summary>
        private void OnViewerPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Visible")
                m_checkBoxVisible.Checked = Viewer.Visible;
            else if (e.PropertyName == "Pickable")
                m_checkBoxPickable.Checked = Viewer.Pickable;
            else if (e.PropertyName == "OutlineVisible")
                m_checkBoxOutlineVisible.Checked = Viewer.OutlineVisible;
            else if (e.PropertyName == "FitScaleFactorsToResolution")
                m_checkBoxFitScaleFactorsToResolution.Checked = Viewer.FitScaleFactorsToResolution;
            else if (e.PropertyName == "OutlineColor")
                m_buttonOutlineColor.BackColor = Viewer.OutlineColor;
            else if (e.PropertyName == "Opacity")
                m_numericUpDownOpacity.Value = (decimal)Viewer.Opacity;
            else if (e.PropertyName == "InterpolationType")
                m_comboBoxInterpolation.SelectedValue = Viewer.InterpolationType;
            else if (e.PropertyName == "SubSamplingFactors")
                m_numericUpDownSubsamplingFactor.Value = (decimal)Viewer.SubSamplingFactors.X.Value;
            else if (e.PropertyName == "UsePaletteAlpha")
            {
                // Slice and volume viewers are handled separately because UsePaletteAlpha is
                // declared on each interface.
                if (Viewer is ISliceViewer)
                {
                    m_checkBoxUsePaletteAlpha.Checked = (Viewer as ISliceViewer).UsePaletteAlpha;
                }
                else if (Viewer is IVolumeViewer)
                {
                    m_checkBoxUsePaletteAlpha.Checked = (Viewer as IVolumeViewer).UsePaletteAlpha;
                }
            }
        }

        /// <summary>
        /// Only the enabled state follows Resolution; the checkbox's Checked state is left as it
        /// is.
        /// </summary>
        private void OnDataPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Resolution")
            {
                m_checkBoxFitScaleFactorsToResolution.Enabled = (GetResolution(Viewer) != null);
            }
        }

        /// <summary>
        /// Returns null when the viewer or its data is null, when the data has no public instance
        /// property named Resolution, or when that property's value is not an IResolution.
        /// </summary>
        private Jaltevio.Measurements.IResolution GetResolution(IViewer viewer)
        {
            if (viewer == null)
                return null;
            if (viewer.Data == null)
                return null;
            global::System.Reflection.PropertyInfo property = viewer.Data.GetType().GetProperty("Resolution", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.FlattenHierarchy);
            return property != null ? property.GetValue(viewer.Data, null) as Jaltevio.Measurements.IResolution : null;
        }

        #endregion  Event Handlers

        #region  Properties

        /// <summary>
        /// Every handler dereferences this without a null check, so they rely on the viewer being
        /// set and still alive.
        /// </summary>
        private IViewer Viewer
        {
            get
            {
                return m_viewer.Target as IViewer;
            }
        }

        #endregion  Properties

        #region  Component Designer generated code

        /// <summary>
        /// Each detach builds a new delegate, which still removes the original subscription because
        /// delegates compare equal by target and method. Unlike the constructor, this path checks
        /// the casts for null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IViewer viewer = Viewer;
                if (viewer != null)
                {
                    Jaltevio.System.IPropertyChangeEvents viewerEvents = viewer as Jaltevio.System.IPropertyChangeEvents;
                    if (viewerEvents != null)
                        viewerEvents.PropertyChanged -= new Jaltevio.System.PropertyChangedEventHandler(OnViewerPropertyChanged);
                    Jaltevio.System.IPropertyChangeEvents dataEvents = viewer.Data as Jaltevio.System.IPropertyChangeEvents;
                    if (dataEvents != null)
                        dataEvents.PropertyChanged -= new Jaltevio.System.PropertyChangedEventHandler(OnDataPropertyChanged);
                }
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Opacity steps by 0.1 (decimal scale 1) from 0 to 1, and subsampling runs from 1 to 1000.
        /// The subsampling and palette-alpha handlers are attached here, before the constructor
        /// sets any viewer values.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ViewerPropertiesView));
            this.m_checkBoxVisible = new CheckBox();
            this.m_checkBoxOutlineVisible = new CheckBox();
            this.m_buttonOutlineColor = new Button();
            this.m_labelOutlineColor = new Label();
            this.m_labelInterpolation = new Label();
            this.m_comboBoxInterpolation = new Jaltevio.System.EnumComboBox();
            this.m_colorDialog = new ColorDialog();
            this.m_labelOpacity = new Label();
            this.m_numericUpDownOpacity = new Jaltevio.System.AutoDecimalPlacesNumericUpDown();
            this.m_labelSubsamplingFactor = new Label();
            this.m_numericUpDownSubsamplingFactor = new NumericUpDownEx();
            this.m_checkBoxPickable = new CheckBox();
            this.m_checkBoxUsePaletteAlpha = new CheckBox();
            this.m_checkBoxFitScaleFactorsToResolution = new CheckBox();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownOpacity)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownSubsamplingFactor)).BeginInit();
            this.SuspendLayout();
            // 
            // m_checkBoxVisible
            // 
            this.m_checkBoxVisible.AccessibleDescription = null;
            this.m_checkBoxVisible.AccessibleName = null;
            resources.ApplyResources(this.m_checkBoxVisible, "m_checkBoxVisible");
            this.m_checkBoxVisible.BackgroundImage = null;
            this.m_checkBoxVisible.Font = null;
            this.m_checkBoxVisible.Name = "m_checkBoxVisible";
            this.m_checkBoxVisible.UseVisualStyleBackColor = true;
            // 
            // m_checkBoxOutlineVisible
            // 
            this.m_checkBoxOutlineVisible.AccessibleDescription = null;
            this.m_checkBoxOutlineVisible.AccessibleName = null;
            resources.ApplyResources(this.m_checkBoxOutlineVisible, "m_checkBoxOutlineVisible");
            this.m_checkBoxOutlineVisible.BackgroundImage = null;
            this.m_checkBoxOutlineVisible.Font = null;
            this.m_checkBoxOutlineVisible.Name = "m_checkBoxOutlineVisible";
            this.m_checkBoxOutlineVisible.UseVisualStyleBackColor = true;
            // 
            // m_buttonOutlineColor
            // 
            this.m_buttonOutlineColor.AccessibleDescription = null;
            this.m_buttonOutlineColor.AccessibleName = null;
            resources.ApplyResources(this.m_buttonOutlineColor, "m_buttonOutlineColor");
            this.m_buttonOutlineColor.BackgroundImage = null;
            this.m_buttonOutlineColor.Font = null;
            this.m_buttonOutlineColor.Name = "m_buttonOutlineColor";
            this.m_buttonOutlineColor.UseVisualStyleBackColor = true;
            // 
            // m_labelOutlineColor
            // 
            this.m_labelOutlineColor.AccessibleDescription = null;
            this.m_labelOutlineColor.AccessibleName = null;
            resources.ApplyResources(this.m_labelOutlineColor, "m_labelOutlineColor");
            this.m_labelOutlineColor.Font = null;
            this.m_labelOutlineColor.Name = "m_labelOutlineColor";
            // 
            // m_labelInterpolation
            // 
            this.m_labelInterpolation.AccessibleDescription = null;
            this.m_labelInterpolation.AccessibleName = null;
            resources.ApplyResources(this.m_labelInterpolation, "m_labelInterpolation");
            this.m_labelInterpolation.Font = null;
            this.m_labelInterpolation.Name = "m_labelInterpolation";
            // 
            // m_comboBoxInterpolation
            // 
            this.m_comboBoxInterpolation.AccessibleDescription = null;
            this.m_comboBoxInterpolation.AccessibleName = null;
            resources.ApplyResources(this.m_comboBoxInterpolation, "m_comboBoxInterpolation");
            this.m_comboBoxInterpolation.BackgroundImage = null;
            this.m_comboBoxInterpolation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_comboBoxInterpolation.Font = null;
            this.m_comboBoxInterpolation.FormattingEnabled = true;
            this.m_comboBoxInterpolation.Name = "m_comboBoxInterpolation";
            this.m_comboBoxInterpolation.Type = null;
            // 
            // m_labelOpacity
            // 
            this.m_labelOpacity.AccessibleDescription = null;
            this.m_labelOpacity.AccessibleName = null;
            resources.ApplyResources(this.m_labelOpacity, "m_labelOpacity");
            this.m_labelOpacity.Font = null;
            this.m_labelOpacity.Name = "m_labelOpacity";
            // 
            // m_numericUpDownOpacity
            // 
            this.m_numericUpDownOpacity.AccessibleDescription = null;
            this.m_numericUpDownOpacity.AccessibleName = null;
            resources.ApplyResources(this.m_numericUpDownOpacity, "m_numericUpDownOpacity");
            this.m_numericUpDownOpacity.DecimalPlaces = 1;
            this.m_numericUpDownOpacity.Font = null;
            ((NumericUpDown)this.m_numericUpDownOpacity).Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.m_numericUpDownOpacity.IntegralIncrement = 1;
            this.m_numericUpDownOpacity.MaxDecimalPlaces = -1;
            this.m_numericUpDownOpacity.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_numericUpDownOpacity.MinDecimalPlaces = 1;
            this.m_numericUpDownOpacity.Name = "m_numericUpDownOpacity";
            this.m_numericUpDownOpacity.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // m_labelSubsamplingFactor
            // 
            this.m_labelSubsamplingFactor.AccessibleDescription = null;
            this.m_labelSubsamplingFactor.AccessibleName = null;
            resources.ApplyResources(this.m_labelSubsamplingFactor, "m_labelSubsamplingFactor");
            this.m_labelSubsamplingFactor.Font = null;
            this.m_labelSubsamplingFactor.Name = "m_labelSubsamplingFactor";
            // 
            // m_numericUpDownSubsamplingFactor
            // 
            this.m_numericUpDownSubsamplingFactor.AccessibleDescription = null;
            this.m_numericUpDownSubsamplingFactor.AccessibleName = null;
            resources.ApplyResources(this.m_numericUpDownSubsamplingFactor, "m_numericUpDownSubsamplingFactor");
            this.m_numericUpDownSubsamplingFactor.Font = null;
            this.m_numericUpDownSubsamplingFactor.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.m_numericUpDownSubsamplingFactor.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_numericUpDownSubsamplingFactor.Name = "m_numericUpDownSubsamplingFactor";
            this.m_numericUpDownSubsamplingFactor.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_numericUpDownSubsamplingFactor.ValueChanged += new EventHandler(this.OnNumericUpDownSubsamplingFactorValueChanged);
            // 
            // m_checkBoxPickable
            // 
            this.m_checkBoxPickable.AccessibleDescription = null;
            this.m_checkBoxPickable.AccessibleName = null;
            resources.ApplyResources(this.m_checkBoxPickable, "m_checkBoxPickable");
            this.m_checkBoxPickable.BackgroundImage = null;
            this.m_checkBoxPickable.Font = null;
            this.m_checkBoxPickable.Name = "m_checkBoxPickable";
            this.m_checkBoxPickable.UseVisualStyleBackColor = true;
            // 
            // m_checkBoxUsePaletteAlpha
            // 
            this.m_checkBoxUsePaletteAlpha.AccessibleDescription = null;
            this.m_checkBoxUsePaletteAlpha.AccessibleName = null;
            resources.ApplyResources(this.m_checkBoxUsePaletteAlpha, "m_checkBoxUsePaletteAlpha");
            this.m_checkBoxUsePaletteAlpha.BackgroundImage = null;
            this.m_checkBoxUsePaletteAlpha.Font = null;
            this.m_checkBoxUsePaletteAlpha.Name = "m_checkBoxUsePaletteAlpha";
            this.m_checkBoxUsePaletteAlpha.UseVisualStyleBackColor = true;
            this.m_checkBoxUsePaletteAlpha.CheckedChanged += new EventHandler(this.OnCheckBoxUsePaletteAlphaCheckedChanged);
            // 
            // m_checkBoxFitScaleFactorsToResolution
            // 
            this.m_checkBoxFitScaleFactorsToResolution.AccessibleDescription = null;
            this.m_checkBoxFitScaleFactorsToResolution.AccessibleName = null;
            resources.ApplyResources(this.m_checkBoxFitScaleFactorsToResolution, "m_checkBoxFitScaleFactorsToResolution");
            this.m_checkBoxFitScaleFactorsToResolution.BackgroundImage = null;
            this.m_checkBoxFitScaleFactorsToResolution.Font = null;
            this.m_checkBoxFitScaleFactorsToResolution.Name = "m_checkBoxFitScaleFactorsToResolution";
            this.m_checkBoxFitScaleFactorsToResolution.UseVisualStyleBackColor = true;
            // 
            // ViewerPropertiesView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.m_checkBoxFitScaleFactorsToResolution);
            this.Controls.Add(this.m_checkBoxUsePaletteAlpha);
            this.Controls.Add(this.m_checkBoxPickable);
            this.Controls.Add(this.m_numericUpDownSubsamplingFactor);
            this.Controls.Add(this.m_numericUpDownOpacity);
            this.Controls.Add(this.m_labelOpacity);
            this.Controls.Add(this.m_comboBoxInterpolation);
            this.Controls.Add(this.m_labelInterpolation);
            this.Controls.Add(this.m_buttonOutlineColor);
            this.Controls.Add(this.m_labelOutlineColor);
            this.Controls.Add(this.m_checkBoxOutlineVisible);
            this.Controls.Add(this.m_checkBoxVisible);
            this.Controls.Add(this.m_labelSubsamplingFactor);
            this.Font = null;
            this.Name = "ViewerPropertiesView";
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownOpacity)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownSubsamplingFactor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion  Component Designer generated code
    }
}
