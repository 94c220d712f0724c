/*
 * Keeps a viewer's 3D clip box, clip mode and clip-box flags in step with the controls on this
 * panel, in both directions. The constructor reads the viewer's state into the controls, sets each
 * axis's limits from GetDataBounds, and then subscribes to change events on the viewer, its clip
 * box, its scale and sub-sampling factors, and three shared range objects. Edits in the UI go
 * through guarded handlers that write to the viewer. Viewer changes come back through unguarded
 * handlers that refresh the controls. The m_skipEvent flag breaks the echo between the two. When
 * the factors change, UpdateClipBounds recomputes the limits and clamps the values to them.
 */
using System;
using System.Windows.Forms;
using Jaltevio.Images;
using Jaltevio.System;
using static Jaltevio.Library;
using Jaltevio.Geometry;

namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// This class provides a clip view.
    /// </summary>
    public partial class ClipView : UserControl
    {
        #region Fields

        /// <summary>
        /// Weak, so this panel does not keep the viewer alive. Target stays null when the
        /// constructor takes the early exit, and every Viewer read then yields null.
        /// </summary>
        private WeakReference m_viewer = new WeakReference(null);
        /// <summary>
        /// Stays null unless the viewer's extended property holds a WeakReference; ImageView then
        /// returns null and the scroll handlers do nothing.
        /// </summary>
        private WeakReference m_imageView = null;
        /// <summary>
        /// One range object per axis holds the clip minimum and maximum. It is shared by that
        /// axis's two numeric boxes, and OnRangePropertyChanged uses its identity to tell which
        /// axis changed.
        /// </summary>
        private Jaltevio.Math.RangeD m_xRange;
        private Jaltevio.Math.RangeD m_yRange;
        private Jaltevio.Math.RangeD m_zRange;
        /// <summary>
        /// Starts true, so control events raised while the constructor fills the controls never
        /// reach the viewer. Handlers that check it return at once, and it only turns false at the
        /// end of a fully wired constructor.
        /// </summary>
        private bool m_skipEvent = true;


        /// <summary>
        /// Static, so the setting applies to every instance. It is read only in the constructor, so
        /// a change affects only panels created afterwards.
        /// </summary>
        private static bool m_showCopyToNewImage = false;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether the 'Copy To New Image' button should be shown or not. The default value is <see langword="false"/>.
        /// </summary>
        public static bool ShowCopyToNewImage
        {
            get { return m_showCopyToNewImage; }
            set { m_showCopyToNewImage = value; }
        }
        #endregion

        #region Function

        public ClipView()
        {
            InitializeComponent();
            // The designer hides the button. This makes it visible only when the static switch is
            // on. The button stays disabled until OnViewerPropertyChanged sees ClipMode become
            // cmInside.
            m_buttonCopyToNewImage.Visible = ShowCopyToNewImage;
        }

        /// <summary>
        /// The order matters: limits are set before values, the shared ranges are built before
        /// events are attached, and m_skipEvent is cleared last.
        /// </summary>
        public ClipView(IViewer viewer)
            : this()
        {
            // A clip box with zero X at both corners gets no wiring. m_viewer stays empty, no
            // events are attached, and m_skipEvent stays true, so every guarded handler returns at
            // once.
            if (viewer.ClipBox.P1.X == 0 && viewer.ClipBox.P2.X == 0)
                this.Tag = false;


            else
            {
	            m_viewer.Target = viewer;


#pragma warning disable CS0252 // Possible unintended reference comparison; left hand side needs cast
                // The ImageView is read from a viewer extended property. If that value is missing
                // or not a WeakReference, the result is null.
                m_imageView = ExtendedPropertiesHelper.Value[viewer, new LIString("Property.Internal.Viewer.ImageView")] as WeakReference;
#pragma warning restore CS1030 // #warning directive



                // Type must be set before SelectedValue so that the combo box lists the
                // ClipModeEnum members that the value is chosen from.
                m_comboBoxClipMode.Type = typeof(ClipModeEnum);
                m_comboBoxClipMode.SelectedValue = viewer.ClipMode;
                m_checkBoxClipBoxVisible.Checked = viewer.ClipBoxVisible;
                m_checkBoxClipInteractorEnabled.Checked = viewer.ClipBoxInteractorEnabled;
                // The visibility box is greyed out whenever the interactor is on.
                // OnViewerPropertyChanged keeps the same rule.
                m_checkBoxClipBoxVisible.Enabled = !viewer.ClipBoxInteractorEnabled;

                //Minimum & Maximum;
                IBoxD bounds = GetDataBounds();

                // Images get whole-number trackbars with AutoSet, and numeric boxes with no
                // decimals. Every other data type gets fractional steps and two decimal places.
                // All types get a SmallChange of 0.01.
                m_rangeTrackbarX.IsInteger = viewer.Data is IImage;
                m_rangeTrackbarY.IsInteger = viewer.Data is IImage;
                m_rangeTrackbarZ.IsInteger = viewer.Data is IImage;
                m_rangeTrackbarX.AutoSet = viewer.Data is IImage;
                m_rangeTrackbarY.AutoSet = viewer.Data is IImage;
                m_rangeTrackbarZ.AutoSet = viewer.Data is IImage;
                m_rangeTrackbarX.SmallChange = 0.01;
                m_rangeTrackbarY.SmallChange = 0.01;
                m_rangeTrackbarZ.SmallChange = 0.01;
                m_numericUpDownXMin.DecimalPlaces = viewer.Data is IImage ? 0 : 2;
                m_numericUpDownXMax.DecimalPlaces = viewer.Data is IImage ? 0 : 2;
                m_numericUpDownYMin.DecimalPlaces = viewer.Data is IImage ? 0 : 2;
                m_numericUpDownYMax.DecimalPlaces = viewer.Data is IImage ? 0 : 2;
                m_numericUpDownZMin.DecimalPlaces = viewer.Data is IImage ? 0 : 2;
                m_numericUpDownZMax.DecimalPlaces = viewer.Data is IImage ? 0 : 2;

                // Minimum and Maximum are set before Value on each box, so the clip value is
                // applied inside the data limits for that axis. For example, with X limits 0..255
                // and a clip of 10..200, both boxes allow 0..255 before they receive 10 and 200.
                m_numericUpDownXMin.Minimum = (decimal)bounds.P1.X.Value;
                m_numericUpDownXMin.Maximum = (decimal)bounds.P2.X.Value;
                m_numericUpDownXMax.Minimum = (decimal)bounds.P1.X.Value;
                m_numericUpDownXMax.Maximum = (decimal)bounds.P2.X.Value;
                UpdateRangeTrackBarBounds(m_rangeTrackbarX, bounds.P1.X.Value, bounds.P2.X.Value);
                m_numericUpDownXMin.Value = (decimal)viewer.ClipBox.P1.X.Value;
                m_numericUpDownXMax.Value = (decimal)viewer.ClipBox.P2.X.Value;

                m_numericUpDownYMin.Minimum = (decimal)bounds.P1.Y.Value;
                m_numericUpDownYMin.Maximum = (decimal)bounds.P2.Y.Value;
                m_numericUpDownYMax.Minimum = (decimal)bounds.P1.Y.Value;
                m_numericUpDownYMax.Maximum = (decimal)bounds.P2.Y.Value;
                UpdateRangeTrackBarBounds(m_rangeTrackbarY, bounds.P1.Y.Value, bounds.P2.Y.Value);
                m_numericUpDownYMin.Value = (decimal)viewer.ClipBox.P1.Y.Value;
                m_numericUpDownYMax.Value = (decimal)viewer.ClipBox.P2.Y.Value;

                m_numericUpDownZMin.Minimum = (decimal)bounds.P1.Z.Value;
                m_numericUpDownZMin.Maximum = (decimal)bounds.P2.Z.Value;
                m_numericUpDownZMax.Minimum = (decimal)bounds.P1.Z.Value;
                m_numericUpDownZMax.Maximum = (decimal)bounds.P2.Z.Value;
                UpdateRangeTrackBarBounds(m_rangeTrackbarZ, bounds.P1.Z.Value, bounds.P2.Z.Value);
                m_numericUpDownZMin.Value = (decimal)viewer.ClipBox.P1.Z.Value;
                m_numericUpDownZMax.Value = (decimal)viewer.ClipBox.P2.Z.Value;

                // Each range is built from the clip box, not from the data bounds, and is then
                // handed to that axis's trackbar as its Value.
                m_xRange = new Jaltevio.Math.RangeD((double)viewer.ClipBox.P1.X, (double)viewer.ClipBox.P2.X);
                m_yRange = new Jaltevio.Math.RangeD((double)viewer.ClipBox.P1.Y, (double)viewer.ClipBox.P2.Y);
                m_zRange = new Jaltevio.Math.RangeD((double)viewer.ClipBox.P1.Z, (double)viewer.ClipBox.P2.Z);
                m_rangeTrackbarX.Value = m_xRange;
                m_rangeTrackbarY.Value = m_yRange;
                m_rangeTrackbarZ.Value = m_zRange;

                //Events
                (viewer as IPropertyChangeEvents).PropertyChanged += OnViewerPropertyChanged;
                // Range events are attached only after the ranges hold their first values, so the
                // initial assignments raise no writes back to the viewer.
                m_xRange.PropertyChanged += OnRangePropertyChanged;
                m_yRange.PropertyChanged += OnRangePropertyChanged;
                m_zRange.PropertyChanged += OnRangePropertyChanged;
                // All three trackbars share the same begin and end scroll handlers, which pause
                // and resume image updates around a drag.
                m_rangeTrackbarX.BeginScroll += OnRangeTrackbarBeginScroll;
                m_rangeTrackbarX.EndScroll += OnRangeTrackbarEndScroll;

                m_rangeTrackbarY.BeginScroll += OnRangeTrackbarBeginScroll;
                m_rangeTrackbarY.EndScroll += OnRangeTrackbarEndScroll;

                m_rangeTrackbarZ.BeginScroll += OnRangeTrackbarBeginScroll;
                m_rangeTrackbarZ.EndScroll += OnRangeTrackbarEndScroll;

                (viewer.ClipBox as IPropertyChangeEvents).PropertyChanged += OnClipBoxPropertyChanged;
                (viewer.ScaleFactors as IPropertyChangeEvents).PropertyChanged += OnScaleFactorsPropertyChanged;
                (viewer.SubSamplingFactors as IPropertyChangeEvents).PropertyChanged += OnSubSamplingFactorsPropertyChanged;

                // This reads through the Viewer property, which m_viewer.Target was set to above.
                // Point-cloud data gets its own button text; the click handler crops a cloud
                // instead of copying an image.
                if (Viewer.Data is Jaltevio.PointClouds.IPointCloud)
                {
                    m_buttonCopyToNewImage.Text = LocalizedString("ClipView.ButtonCopyToNewImage.PointCloud");
                }

                // From here on, user edits reach the viewer.
                m_skipEvent = false;
            }
        }

        /// <summary>
        /// Minimum is assigned again after Maximum, so both bounds end at the requested values even
        /// if the first Minimum write was adjusted against the old Maximum.
        /// </summary>
        private void UpdateRangeTrackBarBounds(Jaltevio.System.RangeTrackbar rangeTrackbar, double min, double max)
        {
            rangeTrackbar.Minimum = min;
            rangeTrackbar.Maximum = max;
            rangeTrackbar.Minimum = min;
        }
        #endregion

        #region Events

        /// <summary>
        /// Update suspension happens only while Minimize Refresh is checked and an ImageView is
        /// still reachable. The end handler reverses it under the same test.
        /// </summary>
        private void OnRangeTrackbarBeginScroll(object sender, EventArgs e)
        {
            ImageView imageView = ImageView;
            if (m_checkBoxMinimizeRefresh.Checked && imageView != null)
                imageView.SuspendUpdate = true;
        }

        private void OnRangeTrackbarEndScroll(object sender, EventArgs e)
        {
            ImageView imageView = ImageView;
            if (m_checkBoxMinimizeRefresh.Checked && imageView != null)
                imageView.SuspendUpdate = false;
        }

        /// <summary>
        /// The value is written to the viewer inside a PropertyRestore scope on m_skipEvent. The
        /// viewer's echo back into these controls then meets guarded handlers that return early,
        /// instead of writing the same value again.
        /// </summary>
        private void OnComboBoxClipModeSelectedValueChanged(object sender, EventArgs e)
        {
            if (m_skipEvent)
                return;

            using (new PropertyRestore(this, "m_skipEvent"))		// Skip 'ClipView.OnViewerPropertyChanged' and 'Viewer.PropertyChanged'.
            {
                Viewer.ClipMode = (ClipModeEnum)m_comboBoxClipMode.SelectedValue;
            }
        }

        private void OnCheckBoxClipBoxVisibleCheckedChanged(object sender, EventArgs e)
        {
            if (m_skipEvent)
                return;

            using (new PropertyRestore(this, "m_skipEvent"))		// Skip 'ClipView.OnViewerPropertyChanged' and 'Viewer.PropertyChanged'.
            {
                Viewer.ClipBoxVisible = m_checkBoxClipBoxVisible.Checked;
            }
        }

        private void OnCheckBoxClipInteractorEnabledCheckedChanged(object sender, EventArgs e)
        {
            if (m_skipEvent)
                return;

            using (new PropertyRestore(this, "m_skipEvent"))		// Skip 'ClipView.OnViewerPropertyChanged' and 'Viewer.PropertyChanged'.
            {
                Viewer.ClipBoxInteractorEnabled = m_checkBoxClipInteractorEnabled.Checked;
            }
        }

        /// <summary>
        /// The sender's identity picks the axis. Both corners of that axis are written from the
        /// range, so a drag that moves either end updates P1 and P2 together.
        /// </summary>
        private void OnRangePropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (m_skipEvent)
                return;

            using (new PropertyRestore(this, "m_skipEvent"))		// Skip 'ClipView.OnViewerPropertyChanged' and 'Viewer.PropertyChanged'.
            {
                if (sender == m_xRange)
                {
                    Viewer.ClipBox.P1.X = m_xRange.Minimum;
                    Viewer.ClipBox.P2.X = m_xRange.Maximum;
                }
                else if (sender == m_yRange)
                {
                    Viewer.ClipBox.P1.Y = m_yRange.Minimum;
                    Viewer.ClipBox.P2.Y = m_yRange.Maximum;
                }
                else if (sender == m_zRange)
                {
                    Viewer.ClipBox.P1.Z = m_zRange.Minimum;
                    Viewer.ClipBox.P2.Z = m_zRange.Maximum;
                }
            }
        }

        /// <summary>
        /// This writes only the P1 X corner. OnClipBoxPropertyChanged then refreshes the shared X
        /// range and both boxes, and those echoes are stopped by m_skipEvent.
        /// </summary>
        private void OnNumericUpDownXMinValueChanged(object sender, EventArgs e)
        {
            if (m_skipEvent)
                return;

            using (new PropertyRestore(this, "m_skipEvent"))		// Skip 'ClipView.OnViewerPropertyChanged' and 'Viewer.PropertyChanged'.
            {
                Viewer.ClipBox.P1.X = (double)m_numericUpDownXMin.Value;
            }
        }

        private void OnNumericUpDownXMaxValueChanged(object sender, EventArgs e)
        {
            if (m_skipEvent)
                return;

            using (new PropertyRestore(this, "m_skipEvent"))		// Skip 'ClipView.OnViewerPropertyChanged' and 'Viewer.PropertyChanged'.
            {
                Viewer.ClipBox.P2.X = (double)m_numericUpDownXMax.Value;
            }
        }

        private void OnNumericUpDownYMinValueChanged(object sender, EventArgs e)
        {
            if (m_skipEvent)
                return;

            using (new PropertyRestore(this, "m_skipEvent"))		// Skip 'ClipView.OnViewerPropertyChanged' and 'Viewer.PropertyChanged'.
            {
                Viewer.ClipBox.P1.Y = (double)m_numericUpDownYMin.Value;
            }
        }

        private void OnNumericUpDownYMaxValueChanged(object sender, EventArgs e)
        {
            if (m_skipEvent)
                return;

            using (new PropertyRestore(this, "m_skipEvent"))		// Skip 'ClipView.OnViewerPropertyChanged' and 'Viewer.PropertyChanged'.
            {
                Viewer.ClipBox.P2.Y = (double)m_numericUpDownYMax.Value;
            }
        }

        private void OnNumericUpDownZMinValueChanged(object sender, EventArgs e)
        {
            if (m_skipEvent)
                return;

            using (new PropertyRestore(this, "m_skipEvent"))		// Skip 'ClipView.OnViewerPropertyChanged' and 'Viewer.PropertyChanged'.
            {
                Viewer.ClipBox.P1.Z = (double)m_numericUpDownZMin.Value;
            }
        }

        private void OnNumericUpDownZMaxValueChanged(object sender, EventArgs e)
        {
            if (m_skipEvent)
                return;

            using (new PropertyRestore(this, "m_skipEvent"))		// Skip 'ClipView.OnViewerPropertyChanged' and 'Viewer.PropertyChanged'.
            {
                Viewer.ClipBox.P2.Z = (double)m_numericUpDownZMax.Value;
            }
        }

        /// <summary>
        /// Both branches run only when ScriptableApplication is non-null. Image data is copied
        /// through a temporary ROI, and point-cloud data is cropped. Any other data type does
        /// nothing.
        /// </summary>
        private void OnButtonCopyToNewImageClick(object sender, EventArgs e)
        {
#pragma warning disable CS0252 // Possible unintended reference comparison; left hand side needs cast
            // Copy image to a new image:
            if (ScriptableApplication != null && Viewer.Data is IImage)
            {
                IImage cloneImage = Viewer.Data as IImage;
                IBoxD clip = Viewer.ClipBox;
                // The mask is one parallelepiped whose corners are the clip box's P1 and P2, cast
                // to float.
                ShapeSet mask = new ShapeSet(new Jaltevio.Geometry.ThreeD.ParallelepipedF { X1 = (float)clip.P1.X, Y1 = (float)clip.P1.Y, Z1 = (float)clip.P1.Z, X2 = (float)clip.P2.X, Y2 = (float)clip.P2.Y, Z2 = (float)clip.P2.Z });
                Jaltevio.Images.Image newImage = new Jaltevio.Images.Image();

                // The image's ROI is replaced by the mask only while SubCopy runs, then put back.
                // The new image is added inside the same scope.
                using (new PropertyRestore(cloneImage, "ROI", mask))
                {
                    Jaltevio.Images.Utility.Functions.SubCopy(cloneImage, newImage, true);
                    ScriptableApplication.Images.Add(newImage);
                }
            }

            // PointCloud
            if (ScriptableApplication != null && Viewer.Data is Jaltevio.PointClouds.IPointCloud)
            {
                Jaltevio.PointClouds.IPointCloud cloneCloud = Viewer.Data as Jaltevio.PointClouds.IPointCloud;
                IBoxD clip = Viewer.ClipBox;
                // Min and max are taken per axis, so Crop gets an ordered box even when P1 holds
                // larger values than P2.
                ICoordinatesD min = new CoordinatesD(global::System.Math.Min(clip.P1.X.Value, clip.P2.X.Value), global::System.Math.Min(clip.P1.Y.Value, clip.P2.Y.Value), global::System.Math.Min(clip.P1.Z.Value, clip.P2.Z.Value));
                ICoordinatesD max = new CoordinatesD(global::System.Math.Max(clip.P1.X.Value, clip.P2.X.Value), global::System.Math.Max(clip.P1.Y.Value, clip.P2.Y.Value), global::System.Math.Max(clip.P1.Z.Value, clip.P2.Z.Value));
                Jaltevio.PointClouds.IPointCloud newCloud = new Jaltevio.PointClouds.PointCloud();
                Jaltevio.PointClouds.Filtering.Functions.Crop(cloneCloud, newCloud, min, max);
                ScriptableApplication.PointClouds.Add(newCloud);
            }
#pragma warning restore CS1030 // #warning directive
        }
        #endregion

        #region Private Events
        /// <summary>
        /// This handler is not guarded. It always copies the viewer's state into the controls, and
        /// the resulting control events are stopped by m_skipEvent only while a UI write is in
        /// progress.
        /// </summary>
        private void OnViewerPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ClipMode")
            {
                m_comboBoxClipMode.SelectedValue = Viewer.ClipMode;
                m_panel.Enabled = Viewer.ClipMode != ClipModeEnum.cmNone;
                // The whole axis panel is disabled for cmNone. Copying is enabled only for
                // cmInside.
                m_buttonCopyToNewImage.Enabled = Viewer.ClipMode == ClipModeEnum.cmInside;
            }
            else if (e.PropertyName == "ClipBoxVisible")
            {
                m_checkBoxClipBoxVisible.Checked = Viewer.ClipBoxVisible;
            }
            else if (e.PropertyName == "ClipBoxInteractorEnabled")
            {
                m_checkBoxClipInteractorEnabled.Checked = Viewer.ClipBoxInteractorEnabled;
                // The visibility box is disabled while the interactor is on, matching the
                // constructor.
                m_checkBoxClipBoxVisible.Enabled = !Viewer.ClipBoxInteractorEnabled;
            }
            else if (e.PropertyName == "ScaleFactors")
            {
                // Replacing the scale or sub-sampling factor objects on the viewer changes the
                // data extent, so the limits are rebuilt.
                UpdateClipBounds();
            }
            else if (e.PropertyName == "SubSamplingFactors")
            {
                UpdateClipBounds();
            }
        }

        /// <summary>
        /// Fires when values change inside the factor object the constructor subscribed to, as
        /// opposed to a replaced object.
        /// </summary>
        private void OnScaleFactorsPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            UpdateClipBounds();
        }

        private void OnSubSamplingFactorsPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            UpdateClipBounds();
        }

        /// <summary>
        /// Any change to the clip box rewrites all three axes: ranges first, then both numeric
        /// boxes for each axis.
        /// </summary>
        private void OnClipBoxPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            m_xRange.Minimum = (double)Viewer.ClipBox.P1.X;
            m_xRange.Maximum = (double)Viewer.ClipBox.P2.X;
            m_numericUpDownXMin.Value = (decimal)Viewer.ClipBox.P1.X;
            m_numericUpDownXMax.Value = (decimal)Viewer.ClipBox.P2.X;

            m_yRange.Minimum = (double)Viewer.ClipBox.P1.Y;
            m_yRange.Maximum = (double)Viewer.ClipBox.P2.Y;
            m_numericUpDownYMin.Value = (decimal)Viewer.ClipBox.P1.Y;
            m_numericUpDownYMax.Value = (decimal)Viewer.ClipBox.P2.Y;

            m_zRange.Minimum = (double)Viewer.ClipBox.P1.Z;
            m_zRange.Maximum = (double)Viewer.ClipBox.P2.Z;
            m_numericUpDownZMin.Value = (decimal)Viewer.ClipBox.P1.Z;
            m_numericUpDownZMax.Value = (decimal)Viewer.ClipBox.P2.Z;
        }

        /// <summary>
        /// Moves one numeric box, plus the axis's trackbar and shared range, to new limits. First
        /// the limits are widened to the union of the old and new ones. Then the value is clamped
        /// into the new ones. Then the limits are narrowed. Example: old 0..255, new 0..99, value
        /// 200 → limits 0..255, value 99, limits 0..99.
        /// </summary>
        private void UpdateNumericUpdownBounds(double minBound, double maxBound, NumericUpDownEx numericUpdown, Jaltevio.Math.RangeD range, RangeTrackbar rangeTrackbar)
        {
            // Widening first keeps both the current value and its clamped target inside the box's
            // limits while the clamp is applied.
            decimal minimum = (decimal)global::System.Math.Min(minBound, (double)numericUpdown.Minimum);
            decimal maximum = (decimal)global::System.Math.Max(maxBound, (double)numericUpdown.Maximum);
            numericUpdown.Minimum = minimum;
            numericUpdown.Maximum = maximum;
            UpdateRangeTrackBarBounds(rangeTrackbar, (double)minimum, (double)maximum);
            // The shared range is set to the full extent, not the previous clip. With m_skipEvent
            // held true by the caller, OnRangePropertyChanged does not pass this on to the
            // viewer's clip box.
            range.Minimum = (double)minimum;
            range.Maximum = (double)maximum;

            // adjust values:
            if (numericUpdown.Value < (decimal)minBound)
                numericUpdown.Value = (decimal)minBound;

            if (numericUpdown.Value > (decimal)maxBound)
                numericUpdown.Value = (decimal)maxBound;

            // set bounds:
            numericUpdown.Minimum = (decimal)minBound;
            // Final limits, with the box's value already inside them.
            numericUpdown.Maximum = (decimal)maxBound;
            UpdateRangeTrackBarBounds(rangeTrackbar, minBound, maxBound);

            // set trackbar range.
            range.Minimum = minBound;
            // The range ends at the full new extent for the axis. A second call for the other box
            // of the same axis writes the same values again.
            range.Maximum = maxBound;
        }

        /// <summary>
        /// m_skipEvent is set directly for the bound rebuild, so none of the writes inside it reach
        /// the viewer.
        /// </summary>
        private void UpdateClipBounds()
        {
            m_skipEvent = true;
            IBoxD dataBounds = GetDataBounds();

            //X
            UpdateNumericUpdownBounds(dataBounds.P1.X.Value, dataBounds.P2.X.Value, m_numericUpDownXMin, m_xRange, m_rangeTrackbarX);
            // The X range and trackbar are shared by both X boxes, so this second call repeats
            // their updates with the same data bounds.
            UpdateNumericUpdownBounds(dataBounds.P1.X.Value, dataBounds.P2.X.Value, m_numericUpDownXMax, m_xRange, m_rangeTrackbarX);

            //Y
            UpdateNumericUpdownBounds(dataBounds.P1.Y.Value, dataBounds.P2.Y.Value, m_numericUpDownYMin, m_yRange, m_rangeTrackbarY);
            UpdateNumericUpdownBounds(dataBounds.P1.Y.Value, dataBounds.P2.Y.Value, m_numericUpDownYMax, m_yRange, m_rangeTrackbarY);

            //Z
            UpdateNumericUpdownBounds(dataBounds.P1.Z.Value, dataBounds.P2.Z.Value, m_numericUpDownZMin, m_zRange, m_rangeTrackbarZ);
            UpdateNumericUpdownBounds(dataBounds.P1.Z.Value, dataBounds.P2.Z.Value, m_numericUpDownZMax, m_zRange, m_rangeTrackbarZ);
            
            // The corrections below run after the guard is cleared, so each write goes through the
            // ValueChanged handlers into the viewer's clip box. A min box at the axis maximum
            // moves to the minimum, and a max box at the minimum moves to the maximum. Example: X
            // limits 0..99 and XMin 99 → XMin becomes 0.
            m_skipEvent = false;

            //Im not sure why this happens:
            if (m_numericUpDownXMin.Value == (decimal)m_rangeTrackbarX.Maximum)
                m_numericUpDownXMin.Value = (decimal)m_rangeTrackbarX.Minimum;
            if (m_numericUpDownXMax.Value == (decimal)m_rangeTrackbarX.Minimum)
                m_numericUpDownXMax.Value = (decimal)m_rangeTrackbarX.Maximum;

            if (m_numericUpDownYMin.Value == (decimal)m_rangeTrackbarY.Maximum)
                m_numericUpDownYMin.Value = (decimal)m_rangeTrackbarY.Minimum;
            if (m_numericUpDownYMax.Value == (decimal)m_rangeTrackbarY.Minimum)
                m_numericUpDownYMax.Value = (decimal)m_rangeTrackbarY.Maximum;

            if (m_numericUpDownZMin.Value == (decimal)m_rangeTrackbarZ.Maximum)
                m_numericUpDownZMin.Value = (decimal)m_rangeTrackbarZ.Minimum;
            if (m_numericUpDownZMax.Value == (decimal)m_rangeTrackbarZ.Minimum)
                m_numericUpDownZMax.Value = (decimal)m_rangeTrackbarZ.Maximum;
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Returns the extent of the viewer's data in scaled units, used as the limits for each
        /// axis. Which rule applies depends on the runtime type of Viewer.Data. Types not listed
        /// give null.
        /// </summary>
        private IBoxD GetDataBounds()
        {
#pragma warning disable CS0252 // Possible unintended reference comparison; left hand side needs cast
            if (Viewer.Data is IImage)
            {
                ICoordinates size = (Viewer.Data as IImage).Size;
                // A 3D image uses pixel indices from 0 to size-1 on each axis, multiplied by the
                // scale factors.
                if (Jaltevio.Geometry.Helper.SpatialDimension(size) == 3)
                {
                    double minX = 0;
                    double minY = 0;
                    double minZ = 0;
                    // Example: a 256×256×100 image with scale factors (1, 1, 2) gives a maximum
                    // corner of (255, 255, 198).
                    double? maxX = (size.X - 1) * Viewer.ScaleFactors.X;
                    double? maxY = (size.Y - 1) * Viewer.ScaleFactors.Y;
                    double? maxZ = (size.Z - 1) * Viewer.ScaleFactors.Z;
                    return new BoxD(minX, minY, minZ, maxX.Value, maxY.Value, maxZ.Value, AxisEnum.XYZ);
                }
                else
                {
                    // A non-3D image keeps X and Y as pixel extents and takes Z from its value
                    // range, from 0 up to the first interval's maximum.
                    Jaltevio.Math.IIntervalD range;
                    Jaltevio.Images.Measurements.Functions.Range(Viewer.Data as IImage, out range);
                    double minX = 0;
                    double minY = 0;
                    double minZ = 0;
                    double? maxX = (size.X - 1) * Viewer.ScaleFactors.X;
                    double? maxY = (size.Y - 1) * Viewer.ScaleFactors.Y;
                    // Example: a maximum value of 1000 with a Z scale of 0.1 gives a Z limit of
                    // 100.
                    double? maxZ = range[0].Maximum * Viewer.ScaleFactors.Z;
                    return new BoxD(minX, minY, minZ, maxX.Value, maxY.Value, maxZ.Value, AxisEnum.XYZ);
                }
            }
            else if (Viewer.Data is Jaltevio.ObjectSets.ISpatialAttribute)
            {
                // This is the union of the bounding boxes of every key whose GetValue succeeds.
                // Keys without a shape are skipped.
                Jaltevio.ObjectSets.ISpatialAttribute attribute = Viewer.Data as Jaltevio.ObjectSets.ISpatialAttribute;
                IBoxD result = null;
                IShapeND bounds = null;
                foreach (Jaltevio.ObjectSets.Key key in attribute.ObjectSet.Keys)
                {
                    if (attribute.GetValue(key, out bounds))
                    {
                        result = result == null ? bounds.BoundingBoxND : BoxD.Union(result, bounds.BoundingBoxND);
                    }
                }
                // No shape gives no extent; the clip box itself then serves as the limits, so the
                // values already in it stay within them.
                if (result == null)
                    return Viewer.ClipBox;
                // Scaling is applied to the union only after all keys are collected, so each
                // shape's own box is merged unscaled.
                result.P1.X *= Viewer.ScaleFactors.X;
                result.P1.Y *= Viewer.ScaleFactors.Y;
                result.P1.Z *= Viewer.ScaleFactors.Z;
                result.P2.X *= Viewer.ScaleFactors.X;
                result.P2.Y *= Viewer.ScaleFactors.Y;
                result.P2.Z *= Viewer.ScaleFactors.Z;
                return result;
            }
            else if (Viewer.Data is IShapeSet)
            {
                // Same union-then-scale rule as for spatial attributes, applied to every shape in
                // the set.
                IShapeSet shapeSet = Viewer.Data as IShapeSet;
                IBoxD result = null;
                foreach (IShapeND shape in shapeSet)
                {
                    result = result == null ? shape.BoundingBoxND : BoxD.Union(result, shape.BoundingBoxND);
                }
                if (result == null)
                    return Viewer.ClipBox;
                result.P1.X *= Viewer.ScaleFactors.X;
                result.P1.Y *= Viewer.ScaleFactors.Y;
                result.P1.Z *= Viewer.ScaleFactors.Z;
                result.P2.X *= Viewer.ScaleFactors.X;
                result.P2.Y *= Viewer.ScaleFactors.Y;
                result.P2.Z *= Viewer.ScaleFactors.Z;
                return result;
            }
            else if (Viewer.Data is IShapeND)
            {
                // A single shape's box is ordered per axis with Min and Max before scaling, so
                // reversed corners still give a lower-to-upper box.
                IBoxD bounds = (Viewer.Data as IShapeND).BoundingBoxND;
                double minX = global::System.Math.Min(bounds.P1.X.Value, bounds.P2.X.Value) * Viewer.ScaleFactors.X.Value;
                double minY = global::System.Math.Min(bounds.P1.Y.Value, bounds.P2.Y.Value) * Viewer.ScaleFactors.Y.Value;
                double minZ = global::System.Math.Min(bounds.P1.Z.Value, bounds.P2.Z.Value) * Viewer.ScaleFactors.Z.Value;
                double maxX = global::System.Math.Max(bounds.P1.X.Value, bounds.P2.X.Value) * Viewer.ScaleFactors.X.Value;
                double maxY = global::System.Math.Max(bounds.P1.Y.Value, bounds.P2.Y.Value) * Viewer.ScaleFactors.Y.Value;
                double maxZ = global::System.Math.Max(bounds.P1.Z.Value, bounds.P2.Z.Value) * Viewer.ScaleFactors.Z.Value;
                return new BoxD(minX, minY, minZ, maxX, maxY, maxZ, AxisEnum.XYZ);
            }
            else if (Viewer.Data is Jaltevio.PointClouds.IPointCloud)
            {
                // The cloud's bounds are padded by 0.00001 on every side before scaling. Example:
                // X bounds 2..5 with X scale 10 give limits of 19.9999..50.0001.
                IBoxD bounds = (Viewer.Data as Jaltevio.PointClouds.IPointCloud).Bounds;
                double epsilon = .00001;
                double minX = (global::System.Math.Min(bounds.P1.X.Value, bounds.P2.X.Value) - epsilon) * Viewer.ScaleFactors.X.Value;
                double minY = (global::System.Math.Min(bounds.P1.Y.Value, bounds.P2.Y.Value) - epsilon) * Viewer.ScaleFactors.Y.Value;
                double minZ = (global::System.Math.Min(bounds.P1.Z.Value, bounds.P2.Z.Value) - epsilon) * Viewer.ScaleFactors.Z.Value;
                double maxX = (global::System.Math.Max(bounds.P1.X.Value, bounds.P2.X.Value) + epsilon) * Viewer.ScaleFactors.X.Value;
                double maxY = (global::System.Math.Max(bounds.P1.Y.Value, bounds.P2.Y.Value) + epsilon) * Viewer.ScaleFactors.Y.Value;
                double maxZ = (global::System.Math.Max(bounds.P1.Z.Value, bounds.P2.Z.Value) + epsilon) * Viewer.ScaleFactors.Z.Value;
                return new BoxD(minX, minY, minZ, maxX, maxY, maxZ, AxisEnum.XYZ);
            }
            else
            {
                // Reached for any data type not matched above.
                return null;
            }
#pragma warning restore CS1030 // #warning directive
        }
        #endregion

        #region Properties
        /// <summary>
        /// Null when the weak reference was never set or its target has been collected.
        /// </summary>
        private IViewer Viewer
        {
            get { return m_viewer == null ? null : m_viewer.Target as IViewer; }
        }
        /// <summary>
        /// Null when no ImageView reference was found or its target has been collected.
        /// </summary>
        private ImageView ImageView
        {
            get { return m_imageView == null ? null : m_imageView.Target as ImageView; }
        }
        #endregion
    }
}
