/*
 * Edits an IsoSurfaceViewer's iso value, front and back face colors and representation mode
 * through a trackbar, a numeric box, two color buttons and a combo box. The viewer constructor
 * reads the viewer's data to pick the iso value range, loads the current settings into the
 * controls, and only then hooks the control events, so from then on user edits are written
 * straight to the viewer. The viewer's PropertyChanged event flows the other way and refreshes the
 * controls. The viewer is held through a weak reference, and the subscription is removed in
 * Dispose.
 */
using Jaltevio.Images;
using Jaltevio.System;
using Jaltevio.Windows;
using System;
using System.Windows.Forms;

namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// The view of a IsoSurfaceViewer.
    /// </summary>
    public class IsoSurfaceViewerPropertiesView : UserControl
    {
        /// <summary>
        /// Holds the viewer without keeping it alive. The Viewer property yields null once the
        /// viewer has been collected, and also when only the parameterless constructor ran.
        /// </summary>
        WeakReference m_viewer = new WeakReference(null);

        /// <summary>
        /// Instantiates a IsoSurfaceViewerPropertiesView.
        /// </summary>
        public IsoSurfaceViewerPropertiesView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Instantiates a IsoSurfaceViewerPropertiesView.
        /// </summary>
        /// <param name="viewer">
        /// the iso surface viewer
        /// </param>
        public IsoSurfaceViewerPropertiesView(IsoSurfaceViewer viewer)
            : this()
        {
            m_viewer.Target = viewer;
            viewer.PropertyChanged += OnIsoSurfaceViewerPropertyChanged;
            // The combo gets its enum type before SelectedValue is assigned from the viewer
            // further down.
            m_comboBoxRepresentationMode.Type = typeof(RepresentationModeEnum);
            bool isInteger = true;
            // Starts from the range the helper reports for the data's type; through isInteger the
            // helper also reports whether that type is integral.
            Jaltevio.Math.IRangeD range = Jaltevio.System.Helper.GetDataTypeRange(viewer.Data, ref isInteger);
            // For non-integral data, the measured value range of the image replaces the type range
            // and is widened by 0.001 on each side; for example, values 0.2 to 0.8 give a slider
            // range of 0.199 to 0.801.
            if (!isInteger)
            {
                RangeEstimator es = new ExactRangeEstimator();
                Jaltevio.Math.IIntervalD r = es.GetRange(Viewer.Data as IImage);
                range = new Jaltevio.Math.RangeD(
                    ((Jaltevio.Math.IntervalD)r)[0].Minimum - 0.001,
                    ((Jaltevio.Math.IntervalD)r)[0].Maximum + 0.001);
            }
            m_floatTrackbarIsoValue.Minimum = range.Minimum; 
            m_floatTrackbarIsoValue.Maximum = range.Maximum; 
            m_floatTrackbarIsoValue.IsInteger = isInteger;
            // Casting a double outside about ±7.92e28 to decimal throws OverflowException, so the
            // bounds are clamped to the decimal range first.
            m_numericUpDownIsoValue.Minimum = (decimal)global::System.Math.Max(-7.922815459144809e28, range.Minimum);
            m_numericUpDownIsoValue.Maximum = (decimal)global::System.Math.Min(7.922815459144809e28, range.Maximum);
            
            // A range of exactly 0 to 1, or point cloud data, disables all three iso value
            // controls.
            bool isNotActive =
                range.Minimum == 0 && range.Maximum == 1 ||
                viewer.Data is Jaltevio.PointClouds.IPointCloud;                
                
            m_labelIsoValue.Enabled = !isNotActive;
            m_floatTrackbarIsoValue.Enabled = !isNotActive;
            m_numericUpDownIsoValue.Enabled = !isNotActive;

            // Clamps the stored iso value into the range so the controls accept it; for example,
            // 300 with a range of 0 to 255 becomes 255.
            viewer.IsoValue = global::System.Math.Min(global::System.Math.Max(viewer.IsoValue, range.Minimum), range.Maximum);
            m_floatTrackbarIsoValue.Value = viewer.IsoValue;
            m_numericUpDownIsoValue.Value = (decimal)viewer.IsoValue;
            m_buttonColor.BackColor = viewer.Color;
            m_buttonBackFaceColor.BackColor = viewer.BackFaceColor;
            m_comboBoxRepresentationMode.SelectedValue = viewer.RepresentationMode;

            // Label coloring is offered only when the data is a shape set.
            m_buttonApplyLabelColors.Visible = viewer.Data is Jaltevio.Geometry.IShapeSet; 

            // The handlers are attached after the initial values are loaded, so loading the
            // controls does not write values back into the viewer.
            m_floatTrackbarIsoValue.Scroll += OnFloatTrackbarIsoValueScroll;
            m_numericUpDownIsoValue.ValueChanged += OnNumericUpDownIsoValueValueChanged;
            m_comboBoxRepresentationMode.SelectedIndexChanged += OnComboBoxRepresentationModeSelectedIndexChanged;
        }

        void OnFloatTrackbarIsoValueScroll(object sender, EventArgs e)
        {
            Viewer.IsoValue = m_floatTrackbarIsoValue.Value;
        }

        void OnNumericUpDownIsoValueValueChanged(object sender, EventArgs e)
        {
            Viewer.IsoValue = (double)m_numericUpDownIsoValue.Value;
        }

        void OnButtonColorClick(object sender, EventArgs e)
        {
            m_colorDialog.Color = Viewer.Color;
            if (m_colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                Viewer.Color = m_colorDialog.Color;
            }
        }

        void OnButtonBackFaceColorClick(object sender, EventArgs e)
        {
            m_colorDialog.Color = Viewer.BackFaceColor;
            if (m_colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                Viewer.BackFaceColor = m_colorDialog.Color;
            }
        }

        void OnComboBoxRepresentationModeSelectedIndexChanged(object sender, EventArgs e)
        {
            Viewer.RepresentationMode = (RepresentationModeEnum)m_comboBoxRepresentationMode.SelectedValue;
        }

        void OnButtonApplyLabelColorsClick(object sender, EventArgs e)
        {
            if (Viewer.Viewers != null)
            {
                Drawing.IPalette pal = LabelPalette();
                // Gives each sibling viewer a label palette color taken from its data's key. Key
                // 300 gives 300 % 255 = 45, so palette entry 46; keys 0 and 255 both give entry 1.
                // Each viewer's data must be an IAttributeValue with a key.
                foreach (IIsoSurfaceViewer v in Viewer.Viewers)
                {
                    long key = (((Windows.IViewer)v).Data as ObjectSets.IAttributeValue).Key.Value;
                    v.Color = pal[(int)(key % 255) + 1];
                }
            }
        }

        void OnIsoSurfaceViewerPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsoValue")
            {
                m_floatTrackbarIsoValue.Value = Viewer.IsoValue;
                m_numericUpDownIsoValue.Value = (decimal)Viewer.IsoValue;
            }
            else if (e.PropertyName == "Color")
                m_buttonColor.BackColor = Viewer.Color;
            else if (e.PropertyName == "BackFaceColor")
                m_buttonBackFaceColor.BackColor = Viewer.BackFaceColor;
            else if (e.PropertyName == "RepresentationMode")
                m_comboBoxRepresentationMode.SelectedValue = Viewer.RepresentationMode;

        }

        static LIString m_labelPaletteName = new LIString("Palette.Label");

        IsoSurfaceViewer Viewer
        {
            get { return m_viewer.Target as IsoSurfaceViewer; }
        }

        static Drawing.IPalette LabelPalette()
        {
            return Drawing.Globals.Palettes.Find(m_labelPaletteName);
        }

        /// <summary>
        /// The handler is removed only while the viewer is still alive.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            IsoSurfaceViewer viewer = Viewer;
            if (disposing && viewer != null)
            {
                viewer.PropertyChanged -= OnIsoSurfaceViewerPropertyChanged;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private global::System.Windows.Forms.Label m_labelIsoValue;
        private Jaltevio.System.FloatTrackbar m_floatTrackbarIsoValue;
        private Jaltevio.System.AutoDecimalPlacesNumericUpDown m_numericUpDownIsoValue;
        private global::System.Windows.Forms.Button m_buttonColor;
        private global::System.Windows.Forms.Label m_labelColor;
        private global::System.Windows.Forms.Button m_buttonBackFaceColor;
        private global::System.Windows.Forms.Label m_labelBackFaceColor;
        private global::System.Windows.Forms.ColorDialog m_colorDialog;
        private Jaltevio.System.EnumComboBox m_comboBoxRepresentationMode;
        private global::System.Windows.Forms.Label m_labelRepresentationMode;
        private global::System.Windows.Forms.Button m_buttonApplyLabelColors;

        private global::System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(IsoSurfaceViewerPropertiesView));
            this.m_labelIsoValue = new global::System.Windows.Forms.Label();
            this.m_floatTrackbarIsoValue = new Jaltevio.System.FloatTrackbar();
            this.m_numericUpDownIsoValue = new Jaltevio.System.AutoDecimalPlacesNumericUpDown();
            this.m_buttonColor = new global::System.Windows.Forms.Button();
            this.m_labelColor = new global::System.Windows.Forms.Label();
            this.m_buttonBackFaceColor = new global::System.Windows.Forms.Button();
            this.m_labelBackFaceColor = new global::System.Windows.Forms.Label();
            this.m_colorDialog = new global::System.Windows.Forms.ColorDialog();
            this.m_comboBoxRepresentationMode = new Jaltevio.System.EnumComboBox();
            this.m_labelRepresentationMode = new global::System.Windows.Forms.Label();
            this.m_buttonApplyLabelColors = new global::System.Windows.Forms.Button();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownIsoValue)).BeginInit();
            this.SuspendLayout();
            // 
            // m_labelIsoValue
            // 
            this.m_labelIsoValue.AccessibleDescription = null;
            this.m_labelIsoValue.AccessibleName = null;
            resources.ApplyResources(this.m_labelIsoValue, "m_labelIsoValue");
            this.m_labelIsoValue.Font = null;
            this.m_labelIsoValue.Name = "m_labelIsoValue";
            // 
            // m_floatTrackbarIsoValue
            // 
            this.m_floatTrackbarIsoValue.AccessibleDescription = null;
            this.m_floatTrackbarIsoValue.AccessibleName = null;
            resources.ApplyResources(this.m_floatTrackbarIsoValue, "m_floatTrackbarIsoValue");
            this.m_floatTrackbarIsoValue.AutoSet = true;
            this.m_floatTrackbarIsoValue.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.m_floatTrackbarIsoValue.BackgroundImage = null;
            this.m_floatTrackbarIsoValue.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_floatTrackbarIsoValue.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_floatTrackbarIsoValue.Font = null;
            this.m_floatTrackbarIsoValue.IsInteger = false;
            this.m_floatTrackbarIsoValue.LargeChange = 20;
            this.m_floatTrackbarIsoValue.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_floatTrackbarIsoValue.LargeTickFrequency = 100;
            this.m_floatTrackbarIsoValue.Maximum = 255;
            this.m_floatTrackbarIsoValue.Minimum = 0;
            this.m_floatTrackbarIsoValue.Name = "m_floatTrackbarIsoValue";
            this.m_floatTrackbarIsoValue.SmallChange = 1;
            this.m_floatTrackbarIsoValue.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_floatTrackbarIsoValue.SmallTickFrequency = 10;
            this.m_floatTrackbarIsoValue.TickAlignment = Jaltevio.System.TickAlignmentEnum.taMultiples;
            this.m_floatTrackbarIsoValue.Value = 0;
            // 
            // m_numericUpDownIsoValue
            // 
            this.m_numericUpDownIsoValue.AccessibleDescription = null;
            this.m_numericUpDownIsoValue.AccessibleName = null;
            resources.ApplyResources(this.m_numericUpDownIsoValue, "m_numericUpDownIsoValue");
            this.m_numericUpDownIsoValue.Font = null;
            this.m_numericUpDownIsoValue.IntegralIncrement = 1;
            this.m_numericUpDownIsoValue.Maximum = new decimal(new int[] {
            255,
                0,
                0,
                0});
            this.m_numericUpDownIsoValue.Name = "m_numericUpDownIsoValue";
            // 
            // m_buttonColor
            // 
            this.m_buttonColor.AccessibleDescription = null;
            this.m_buttonColor.AccessibleName = null;
            resources.ApplyResources(this.m_buttonColor, "m_buttonColor");
            this.m_buttonColor.BackgroundImage = null;
            this.m_buttonColor.Font = null;
            this.m_buttonColor.Name = "m_buttonColor";
            this.m_buttonColor.UseVisualStyleBackColor = true;
            this.m_buttonColor.Click += new global::System.EventHandler(this.OnButtonColorClick);
            // 
            // m_labelColor
            // 
            this.m_labelColor.AccessibleDescription = null;
            this.m_labelColor.AccessibleName = null;
            resources.ApplyResources(this.m_labelColor, "m_labelColor");
            this.m_labelColor.Font = null;
            this.m_labelColor.Name = "m_labelColor";
            // 
            // m_buttonBackFaceColor
            // 
            this.m_buttonBackFaceColor.AccessibleDescription = null;
            this.m_buttonBackFaceColor.AccessibleName = null;
            resources.ApplyResources(this.m_buttonBackFaceColor, "m_buttonBackFaceColor");
            this.m_buttonBackFaceColor.BackgroundImage = null;
            this.m_buttonBackFaceColor.Font = null;
            this.m_buttonBackFaceColor.Name = "m_buttonBackFaceColor";
            this.m_buttonBackFaceColor.UseVisualStyleBackColor = true;
            this.m_buttonBackFaceColor.Click += new global::System.EventHandler(this.OnButtonBackFaceColorClick);
            // 
            // m_labelBackFaceColor
            // 
            this.m_labelBackFaceColor.AccessibleDescription = null;
            this.m_labelBackFaceColor.AccessibleName = null;
            resources.ApplyResources(this.m_labelBackFaceColor, "m_labelBackFaceColor");
            this.m_labelBackFaceColor.AutoEllipsis = true;
            this.m_labelBackFaceColor.Font = null;
            this.m_labelBackFaceColor.Name = "m_labelBackFaceColor";
            // 
            // m_comboBoxRepresentationMode
            // 
            this.m_comboBoxRepresentationMode.AccessibleDescription = null;
            this.m_comboBoxRepresentationMode.AccessibleName = null;
            resources.ApplyResources(this.m_comboBoxRepresentationMode, "m_comboBoxRepresentationMode");
            this.m_comboBoxRepresentationMode.BackgroundImage = null;
            this.m_comboBoxRepresentationMode.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxRepresentationMode.Font = null;
            this.m_comboBoxRepresentationMode.FormattingEnabled = true;
            this.m_comboBoxRepresentationMode.Name = "m_comboBoxRepresentationMode";
            this.m_comboBoxRepresentationMode.Type = null;
            // 
            // m_labelRepresentationMode
            // 
            this.m_labelRepresentationMode.AccessibleDescription = null;
            this.m_labelRepresentationMode.AccessibleName = null;
            resources.ApplyResources(this.m_labelRepresentationMode, "m_labelRepresentationMode");
            this.m_labelRepresentationMode.Font = null;
            this.m_labelRepresentationMode.Name = "m_labelRepresentationMode";
            // 
            // m_buttonApplyLabelColors
            // 
            this.m_buttonApplyLabelColors.AccessibleDescription = null;
            this.m_buttonApplyLabelColors.AccessibleName = null;
            resources.ApplyResources(this.m_buttonApplyLabelColors, "m_buttonApplyLabelColors");
            this.m_buttonApplyLabelColors.BackgroundImage = null;
            this.m_buttonApplyLabelColors.Font = null;
            this.m_buttonApplyLabelColors.Name = "m_buttonApplyLabelColors";
            this.m_buttonApplyLabelColors.UseVisualStyleBackColor = true;
            this.m_buttonApplyLabelColors.Click += new global::System.EventHandler(this.OnButtonApplyLabelColorsClick);
            // 
            // $this
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.m_buttonApplyLabelColors);
            this.Controls.Add(this.m_comboBoxRepresentationMode);
            this.Controls.Add(this.m_labelRepresentationMode);
            this.Controls.Add(this.m_buttonBackFaceColor);
            this.Controls.Add(this.m_labelBackFaceColor);
            this.Controls.Add(this.m_buttonColor);
            this.Controls.Add(this.m_labelColor);
            this.Controls.Add(this.m_numericUpDownIsoValue);
            this.Controls.Add(this.m_floatTrackbarIsoValue);
            this.Controls.Add(this.m_labelIsoValue);
            this.Font = null;
            this.Name = "IsoSurfaceViewerPropertiesView";
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownIsoValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
