/*
 * Edits a CaptureTool's histogram-refresh and saturation-highlight settings and drives a live
 * histogram chart from camera frames. Control handlers only write into the tool. The tool's
 * PropertyChanged then flows back through OnCaptureToolPropertyChanged, which updates the
 * controls, the timer and the 256-entry palette, so the tool holds the values. Camera frames
 * arrive through BeforeImageAvailable, where the palette is attached while a saturation color is
 * enabled, and through ImageAvailable, which keeps only a weak reference to the latest frame. A
 * timer tick hands that frame to a BackgroundWorker, and its completion gives the new histogram to
 * ChartView; the chart must paint before the next frame is taken.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;

namespace Jaltevio.Images.Capture
{
    using Color = global::System.Drawing.Color;
    public partial class CaptureToolView : global::System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Assigned only through the VideoCamera property, so its event subscriptions move along
        /// with it.
        /// </summary>
        private IVideoCamera m_videoCamera;
        private Jaltevio.Charts.ChartView m_chartView;
        /// <summary>
        /// Last histogram computed without error; a failed worker run leaves it in place, so the
        /// chart gets the previous result again.
        /// </summary>
        private Jaltevio.Measurements.IHistogram m_histogram;

        private CheckBox m_checkBoxSingleBand;
        private ComboBox m_comboBoxBand;
        private Timer m_timer;
        /// <summary>
        /// The constructor passes a new instance through the CaptureTool setter, so the
        /// PropertyChanged handler gets attached and the controls are loaded from it.
        /// </summary>
        private CaptureTool m_captureTool = new CaptureTool();
        private SplitContainer m_splitContainer;
        /// <summary>
        /// Indexed by intensity 0..255: a gray ramp by default, with the ranges below the low level
        /// and from the high level up recolored by UpdatePalette.
        /// </summary>
        private Jaltevio.Drawing.Palette m_palette = new Jaltevio.Drawing.Palette(256);
        private NumericUpDownEx m_numericUpDownHighLevel;
        /// <summary>
        /// Shared by both color buttons and seeded with the clicked button's current color each
        /// time.
        /// </summary>
        private ColorDialog m_colorDialog = new ColorDialog();
        private Label m_labelHighSaturationLevel;
        /// <summary>
        /// Weak, so an unprocessed frame can still be collected; OnTimerTick clears it after use,
        /// so each frame is handed to the worker at most once.
        /// </summary>
        private WeakReference m_image = new WeakReference(null);
        private NumericUpDownEx m_numericUpDownLowLevel;
        private Label m_labelLowSaturationLevel;
        private NumericUpDownEx m_numericUpDownInterval;
        private Button m_buttonHighSaturationColor;
        private Button m_buttonLowSaturationColor;
        private Label m_labelHighSaturationColor;
        private Label m_labelLowSaturationColor;
        /// <summary>
        /// True when the camera mode's size has no B axis; then the band panel is collapsed and the
        /// saturation checkboxes are enabled whatever SingleBand says.
        /// </summary>
        private bool m_isSingleBandDevice;
        private CheckBox m_checkBoxHighSaturation;
        /// <summary>
        /// Created in the constructor rather than by the designer; the IsBusy check in OnTimerTick
        /// keeps it to one run at a time.
        /// </summary>
        private global::System.ComponentModel.BackgroundWorker m_histogramWorker;
        private CheckBox m_checkBoxLowSaturation;
        /// <summary>
        /// Set by the chart's Paint and cleared when a new histogram is assigned, so a new
        /// computation starts only after the chart has drawn the previous one.
        /// </summary>
        private bool m_chartViewIsVisible;
        private CheckBox m_checkBoxRefreshInterval;
        public CaptureToolView()
        {
            // Must run first, since it creates every control the following lines use.
            this.InitializeComponent();

            // Replaces the designer placeholder texts with localized strings.
            this.m_checkBoxSingleBand.Text = Jaltevio.Library.LocalizedString("LiveHistogramOptionsView.Capture image band");
            this.m_checkBoxRefreshInterval.Text = Jaltevio.Library.LocalizedString("LiveHistogramOptionsView.Histogram refresh interval (ms)");
            this.m_checkBoxLowSaturation.Text = Jaltevio.Library.LocalizedString("LiveHistogramOptionsView.Show low saturation pixels (black pixels)");
            this.m_checkBoxHighSaturation.Text = Jaltevio.Library.LocalizedString("LiveHistogramOptionsView.Show high saturation pixels (white pixels)");
            this.m_labelLowSaturationLevel.Text = Jaltevio.Library.LocalizedString("LiveHistogramOptionsView.Level");
            this.m_labelLowSaturationColor.Text = Jaltevio.Library.LocalizedString("LiveHistogramOptionsView.Color");
            this.m_labelHighSaturationLevel.Text = Jaltevio.Library.LocalizedString("LiveHistogramOptionsView.Level");
            this.m_labelHighSaturationColor.Text = Jaltevio.Library.LocalizedString("LiveHistogramOptionsView.Color");
            // Places the interval box 10 pixels right of the auto-sized checkbox after its
            // localized text is set; with the designer's left of 5 and width of 179 this gives
            // 194.
            this.m_numericUpDownInterval.Left = this.m_checkBoxRefreshInterval.Left + this.m_checkBoxRefreshInterval.Size.Width + 10;
            // Aligns the band combo box in the upper panel with the interval box below it.
            this.m_comboBoxBand.Left = this.m_numericUpDownInterval.Left;

            // Starts from the plain gray ramp; saturation colors are only written by UpdatePalette
            // on later tool property changes.
            this.InitializePalette();

            this.m_histogramWorker = new BackgroundWorker();
            this.m_histogramWorker.DoWork += OnHistogramWorkerDoWork;
            this.m_histogramWorker.RunWorkerCompleted += OnHistogramWorkerRunWorkerCompleted;

            // Goes through the setter so the tool's handler is attached and the timer and controls
            // get its values.
            this.CaptureTool = new CaptureTool();
        }

        private IVideoCamera VideoCamera
        {
            get
            {
                return m_videoCamera;
            }
            // Detaches from the old camera before attaching to the new one, so a replaced camera
            // no longer calls into this view; property events are only used when the camera
            // implements IPropertyChangeEvents. Null just detaches.
            set
            {
                if (m_videoCamera != null)
                {
                    if (m_videoCamera is Jaltevio.System.IPropertyChangeEvents) (m_videoCamera as Jaltevio.System.IPropertyChangeEvents).PropertyChanged -= OnVideoCameraPropertyChanged;
                    m_videoCamera.BeforeImageAvailable -= OnBeforeImageAvailable;
                    m_videoCamera.ImageAvailable -= OnImageAvailable;
                }
                m_videoCamera = value;
                if (m_videoCamera != null)
                {
                    if (m_videoCamera is Jaltevio.System.IPropertyChangeEvents) (m_videoCamera as Jaltevio.System.IPropertyChangeEvents).PropertyChanged += OnVideoCameraPropertyChanged;
                    m_videoCamera.BeforeImageAvailable += OnBeforeImageAvailable;
                    m_videoCamera.ImageAvailable += OnImageAvailable;
                }
            }
        }
        /// <summary>
        /// The color buttons' Enabled state combines the tool's enabled flags with the checkboxes'
        /// enabled state, so this is false when saturation display is off or unavailable for the
        /// device.
        /// </summary>
        private bool IsPaletteNeeded
        {
            get
            {
                return m_buttonLowSaturationColor.Enabled || m_buttonHighSaturationColor.Enabled;
            }
        }


        /// <summary>
        /// Sets entry i to (i, i, i) for every i from 0 to 255.
        /// </summary>
        private void InitializePalette()
        {
            for (int intensity = 0; intensity < 256; intensity++)
            {
                this.m_palette[intensity] = Color.FromArgb(intensity, intensity, intensity);
            }
        }

        /// <summary>
        /// Resets to gray, then overwrites both ranges. Example: low level 10 with low enabled
        /// colors entries 0..9, and high level 250 with high enabled colors 250..255. A disabled
        /// range simply gets its gray back, and if the ranges overlap the high loop runs last and
        /// wins.
        /// </summary>
        private void UpdatePalette()
        {
            this.InitializePalette();
            for (int intensity = 0; intensity < this.m_captureTool.LowSaturationLevel; intensity++)
            {
                this.m_palette[intensity] = this.m_captureTool.LowSaturationEnabled ? this.m_captureTool.LowSaturationColor : Color.FromArgb(intensity, intensity, intensity);
            }
            for (int intensity = this.m_captureTool.HighSaturationLevel; intensity < 256; intensity++)
            {
                this.m_palette[intensity] = this.m_captureTool.HighSaturationEnabled ? this.m_captureTool.HighSaturationColor : Color.FromArgb(intensity, intensity, intensity);
            }
        }

        /// <summary>
        /// Runs on a worker thread. Each run fills a fresh histogram object and returns it as the
        /// result, so the instance the chart paints is never written here.
        /// </summary>
        private void OnHistogramWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            Jaltevio.Measurements.IHistogram histogram = null;
            Jaltevio.Images.Measurements.Functions.Histogram(e.Argument as Images.IImage, ref histogram);
            // An exception thrown by the computation surfaces as e.Error in the completed handler
            // rather than ending the process.
            e.Result = histogram;
        }

        /// <summary>
        /// Runs on the thread that started the worker, which is the UI thread via the timer.
        /// e.Result is read only when there is no error, because reading it after a failure throws.
        /// Clearing the paint flag holds off the next computation until the chart has drawn this
        /// data.
        /// </summary>
        private void OnHistogramWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null) m_histogram = e.Result as Jaltevio.Measurements.IHistogram;
            if (m_chartView != null)
            {
                m_chartView.Data = m_histogram as Jaltevio.Charts.IChartable2D;
                m_chartViewIsVisible = false;
            }
        }

        public CaptureTool CaptureTool
        {
            get
            {
                return this.m_captureTool;
            }
            // Reassigning the same instance does nothing, and null is replaced by a default tool,
            // so m_captureTool is never null. Each control assignment below fires that control's
            // change handler when the value differs, which writes the same value back into the
            // tool.
            set
            {
                if (this.m_captureTool == value) return;

                if (value == null)
                {
                    value = new CaptureTool();
                }
                this.m_captureTool.PropertyChanged -= this.OnCaptureToolPropertyChanged;
                this.m_captureTool = value;
                this.m_captureTool.PropertyChanged += this.OnCaptureToolPropertyChanged;
                // The timer runs only when refresh is on and the interval is non-zero; Interval is
                // assigned only when non-zero, because a Windows Forms timer rejects intervals
                // below 1.
                this.m_timer.Enabled = (this.m_captureTool.HistogramRefreshEnabled && this.m_captureTool.HistogramRefreshInterval != 0);
                if (this.m_captureTool.HistogramRefreshInterval != 0) this.m_timer.Interval = this.m_captureTool.HistogramRefreshInterval;
                // init UISingleBand
                this.m_checkBoxSingleBand.Checked = this.m_captureTool.SingleBand;
                this.m_comboBoxBand.Enabled = this.m_captureTool.SingleBand;
                // Band is used directly as the combo index, whose items are 0, 1 and 2.
                this.m_comboBoxBand.SelectedIndex = this.m_captureTool.Band;
                // init UIRefreshInterval
                this.m_checkBoxRefreshInterval.Checked = this.m_captureTool.HistogramRefreshEnabled;
                this.m_numericUpDownInterval.Enabled = this.m_captureTool.HistogramRefreshEnabled;
                // Maximum is set before Value so an interval above the designer maximum of 10000
                // is in range when assigned.
                this.m_numericUpDownInterval.Maximum = this.m_captureTool.MaxHistogramRefreshInterval;
                this.m_numericUpDownInterval.Value = this.m_captureTool.HistogramRefreshInterval;
                // init UILowSaturation
                this.m_checkBoxLowSaturation.Checked = this.m_captureTool.LowSaturationEnabled;
                this.m_labelLowSaturationLevel.Enabled = this.m_captureTool.LowSaturationEnabled;
                this.m_numericUpDownLowLevel.Enabled = this.m_captureTool.LowSaturationEnabled;
                // The level boxes range from 0 to 255 in the designer, matching the palette's
                // indices.
                this.m_numericUpDownLowLevel.Value = this.m_captureTool.LowSaturationLevel;
                this.m_labelLowSaturationColor.Enabled = this.m_captureTool.LowSaturationEnabled;
                this.m_buttonLowSaturationColor.Enabled = this.m_captureTool.LowSaturationEnabled;
                this.m_buttonLowSaturationColor.BackColor = this.m_captureTool.LowSaturationColor;
                // init UIHighSaturation
                this.m_checkBoxHighSaturation.Checked = this.m_captureTool.HighSaturationEnabled;
                this.m_labelHighSaturationLevel.Enabled = this.m_captureTool.HighSaturationEnabled;
                this.m_numericUpDownHighLevel.Enabled = this.m_captureTool.HighSaturationEnabled;
                this.m_numericUpDownHighLevel.Value = this.m_captureTool.HighSaturationLevel;
                this.m_labelHighSaturationColor.Enabled = this.m_captureTool.HighSaturationEnabled;
                this.m_buttonHighSaturationColor.Enabled = this.m_captureTool.HighSaturationEnabled;
                this.m_buttonHighSaturationColor.BackColor = this.m_captureTool.HighSaturationColor;
           }
        }

        public Jaltevio.Charts.ChartView ChartView
        {
            get
            {
                return m_chartView;
            }
            // Moves the Paint subscription; that event is what lets the timer start the next
            // histogram.
            set
            {
                if (m_chartView != null)
                {
                    m_chartView.Paint -= OnChartViewPaint;
                }
                m_chartView = value;
                if (m_chartView != null)
                {
                    m_chartView.Paint += OnChartViewPaint;
                }
            }
        }

        /// <summary>
        /// A paint means the chart has drawn its current data.
        /// </summary>
        private void OnChartViewPaint(object sender, PaintEventArgs e)
        {
            m_chartViewIsVisible = true;
        }

        /// <summary>
        /// Maps each tool property onto controls, timer and palette; edits made in this view reach
        /// here through the tool, as do changes made elsewhere.
        /// </summary>
        private void OnCaptureToolPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "CurrentDevice":
                    // The camera is the IVideoCamera facet of the current device; with no device
                    // or no such facet it becomes null and the panel and checkbox states keep
                    // their previous values.
                    if (CaptureTool.CurrentDevice != null) VideoCamera = CaptureTool.CurrentDevice.Facets.Find<IVideoCamera>();
                    else VideoCamera = null;
                    if (VideoCamera != null)
                    {
                        // The camera is expected to also be an IImager. A mode whose size has no B
                        // axis counts as single-band: the band panel is hidden and saturation is
                        // offered directly; otherwise saturation is offered only when SingleBand
                        // is on.
                        m_isSingleBandDevice = ((VideoCamera as IImager).Mode.Size.Axes & Jaltevio.Geometry.AxisEnum.B) == 0;
                        m_splitContainer.Panel1Collapsed = m_isSingleBandDevice;
                        m_checkBoxLowSaturation.Enabled = m_isSingleBandDevice || this.m_captureTool.SingleBand;
                        // Changing Enabled raises the checkboxes' EnabledChanged handlers, which
                        // recompute their dependent labels, buttons and level boxes.
                        m_checkBoxHighSaturation.Enabled = m_checkBoxLowSaturation.Enabled;
                    }
                    break;
                case "SingleBand":
                    m_checkBoxLowSaturation.Enabled = m_isSingleBandDevice || this.m_captureTool.SingleBand;
                    m_checkBoxHighSaturation.Enabled = m_checkBoxLowSaturation.Enabled;
                    // init Single Band
                    this.m_checkBoxSingleBand.Checked = this.m_captureTool.SingleBand;
                    this.m_comboBoxBand.Enabled = this.m_captureTool.SingleBand;
                    break;
                case "Band":
                    // init Band
                    this.m_comboBoxBand.SelectedIndex = this.m_captureTool.Band;
                    break;
                case "HistogramRefreshEnabled":
                    // init RefreshEnabled
                    this.m_checkBoxRefreshInterval.Checked = this.m_captureTool.HistogramRefreshEnabled;
                    this.m_numericUpDownInterval.Enabled = this.m_captureTool.HistogramRefreshEnabled;
                    this.m_timer.Enabled = this.m_captureTool.HistogramRefreshEnabled;
                    break;
                case "HistogramRefreshInterval":
                    // init RefreshInterval
                    this.m_numericUpDownInterval.Value = this.m_captureTool.HistogramRefreshInterval;
                    // A zero interval stops the timer instead of being assigned, since the timer
                    // cannot take 0.
                    if (this.m_captureTool.HistogramRefreshInterval == 0)
                    {
                        this.m_timer.Enabled = false;
                    }
                    else
                    {
                        this.m_timer.Interval = this.m_captureTool.HistogramRefreshInterval;
                        this.m_timer.Enabled = true;
                    }
                    break;
                case "MaxHistogramRefreshInterval":
                    this.m_numericUpDownInterval.Maximum = this.m_captureTool.MaxHistogramRefreshInterval;
                    break;
                case "LowSaturationEnabled":
                    // init LowSaturationEnabled
                    this.m_checkBoxLowSaturation.Checked = this.m_captureTool.LowSaturationEnabled;
                    this.m_labelLowSaturationLevel.Enabled = this.m_captureTool.LowSaturationEnabled;
                    this.m_numericUpDownLowLevel.Enabled = this.m_captureTool.LowSaturationEnabled;
                    this.m_labelLowSaturationColor.Enabled = this.m_captureTool.LowSaturationEnabled;
                    this.m_buttonLowSaturationColor.Enabled = this.m_captureTool.LowSaturationEnabled;
                    // Every saturation change rebuilds the whole palette in place; frames get it
                    // in OnBeforeImageAvailable.
                    this.UpdatePalette();
                    break;
                case "LowSaturationLevel":
                    // init LowSaturationLevel
                    this.m_numericUpDownLowLevel.Value = this.m_captureTool.LowSaturationLevel;
                    this.UpdatePalette();
                    break;
                case "LowSaturationColor":
                    // init LowSaturationColor
                    this.m_buttonLowSaturationColor.BackColor = this.m_captureTool.LowSaturationColor;
                    this.UpdatePalette();
                    break;
                case "HighSaturationEnabled":
                    // init HighSaturationEnabled
                    this.m_checkBoxHighSaturation.Checked = this.m_captureTool.HighSaturationEnabled;
                    this.m_labelHighSaturationLevel.Enabled = this.m_captureTool.HighSaturationEnabled;
                    this.m_numericUpDownHighLevel.Enabled = this.m_captureTool.HighSaturationEnabled;
                    this.m_labelHighSaturationColor.Enabled = this.m_captureTool.HighSaturationEnabled;
                    this.m_buttonHighSaturationColor.Enabled = this.m_captureTool.HighSaturationEnabled;
                    this.UpdatePalette();
                    break;
                case "HighSaturationLevel":
                    this.m_numericUpDownHighLevel.Value = this.m_captureTool.HighSaturationLevel;
                    this.UpdatePalette();
                    break;
                case "HighSaturationColor":
                    // init HighSaturationColor
                    this.m_buttonHighSaturationColor.BackColor = this.m_captureTool.HighSaturationColor;
                    this.UpdatePalette();
                    break;
            }
        }

        private void OnVideoCameraPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Mode":
                    // Same single-band test as for a new device, rerun when the camera switches
                    // mode.
                    m_isSingleBandDevice = ((VideoCamera as IImager).Mode.Size.Axes & Jaltevio.Geometry.AxisEnum.B) == 0;
                    m_splitContainer.Panel1Collapsed = m_isSingleBandDevice;
                    m_checkBoxLowSaturation.Enabled = m_isSingleBandDevice || this.m_captureTool.SingleBand;
                    m_checkBoxHighSaturation.Enabled = m_checkBoxLowSaturation.Enabled;
                    break;
            }
        }

        /// <summary>
        /// Gives the shared palette to the frame before it is published, and only while a
        /// saturation color button is enabled; the frame is expected to be an Images.Image.
        /// </summary>
        private void OnBeforeImageAvailable(object sender, Images.IImageAvailableEventArgs e)
        {
            if (this.IsPaletteNeeded)
            {
                (e.Image as Images.Image).Palette = m_palette;
            }
        }

        private void OnImageAvailable(object sender, Images.IImageAvailableEventArgs e)
        {
            // A newer frame replaces one the timer has not used yet.
            m_image.Target = e.Image;
        }

        /// <summary>
        /// Computes only with a frame, a chart and a completed paint. When the worker is busy the
        /// frame is dropped anyway, so the next run uses a newer frame. The chart is invalidated
        /// every tick so its paint sets the flag again.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            Images.IImage image = m_image.Target as Images.IImage;
            if (image != null && m_chartView != null && m_chartViewIsVisible)
            {
                if (!m_histogramWorker.IsBusy)
                {
                    m_histogramWorker.RunWorkerAsync(image);
                }
                m_image.Target = null;
            }
            if (m_chartView != null) m_chartView.Invalidate(false);
        }

        /// <summary>
        /// Control handlers only write into the tool; OnCaptureToolPropertyChanged updates the
        /// related controls.
        /// </summary>
        private void OnCheckBoxSingleBandCheckedChanged(object sender, EventArgs e)
        {
            this.m_captureTool.SingleBand = this.m_checkBoxSingleBand.Checked;
        }

        private void OnComboBoxBandSelectedIndexChanged(object sender, EventArgs e)
        {
            this.m_captureTool.Band = this.m_comboBoxBand.SelectedIndex;
        }

        private void OnCheckBoxRefreshIntervalCheckedChanged(object sender, EventArgs e)
        {
            this.m_captureTool.HistogramRefreshEnabled = this.m_checkBoxRefreshInterval.Checked;
        }

        private void OnNumericUpDownIntervalValueChanged(object sender, EventArgs e)
        {
            // The decimal value is truncated to int; the box steps by 100 up to the tool's
            // maximum.
            this.m_captureTool.HistogramRefreshInterval = (int)this.m_numericUpDownInterval.Value;
        }

        /// <summary>
        /// Dependent controls are enabled only when the checkbox itself is enabled and the tool's
        /// flag is on. Example: a multi-band camera without SingleBand disables the checkbox, so
        /// all four stay disabled even with LowSaturationEnabled true, and IsPaletteNeeded sees a
        /// disabled button.
        /// </summary>
        private void OnCheckBoxLowSaturationEnabledChanged(object sender, EventArgs e)
        {
            this.m_labelLowSaturationColor.Enabled = this.m_checkBoxLowSaturation.Enabled && this.m_captureTool.LowSaturationEnabled;
            this.m_buttonLowSaturationColor.Enabled = this.m_checkBoxLowSaturation.Enabled && this.m_captureTool.LowSaturationEnabled;
            this.m_labelLowSaturationLevel.Enabled = this.m_checkBoxLowSaturation.Enabled && this.m_captureTool.LowSaturationEnabled;
            this.m_numericUpDownLowLevel.Enabled = this.m_checkBoxLowSaturation.Enabled && this.m_captureTool.LowSaturationEnabled;
        }

        private void OnCheckBoxLowSaturationCheckedChanged(object sender, EventArgs e)
        {
            this.m_captureTool.LowSaturationEnabled = this.m_checkBoxLowSaturation.Checked;
        }

        private void OnNumericUpDownLowLevelValueChanged(object sender, EventArgs e)
        {
            this.m_captureTool.LowSaturationLevel = (int)this.m_numericUpDownLowLevel.Value;
        }

        /// <summary>
        /// Cancelling leaves the tool unchanged; OK writes the color, and the tool's event recolors
        /// the button and rebuilds the palette.
        /// </summary>
        private void OnButtonLowSaturationColorClick(object sender, EventArgs e)
        {
            this.m_colorDialog.Color = this.m_buttonLowSaturationColor.BackColor;
            if (this.m_colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.m_captureTool.LowSaturationColor = this.m_colorDialog.Color;
            }
        }

        /// <summary>
        /// The color label and button follow the high checkbox's enabled state combined with the
        /// tool's high flag.
        /// </summary>
        private void OnCheckBoxHighSaturationEnabledChanged(object sender, EventArgs e)
        {
            this.m_labelHighSaturationColor.Enabled = this.m_checkBoxHighSaturation.Enabled && this.m_captureTool.HighSaturationEnabled;
            this.m_buttonHighSaturationColor.Enabled = this.m_checkBoxHighSaturation.Enabled && this.m_captureTool.HighSaturationEnabled;
            this.m_labelHighSaturationLevel.Enabled = this.m_checkBoxLowSaturation.Enabled && this.m_captureTool.HighSaturationEnabled;
            this.m_numericUpDownHighLevel.Enabled = this.m_checkBoxLowSaturation.Enabled && this.m_captureTool.HighSaturationEnabled;
        }

        private void OnCheckBoxHighSaturationCheckedChanged(object sender, EventArgs e)
        {
            this.m_captureTool.HighSaturationEnabled = this.m_checkBoxHighSaturation.Checked;
        }

        private void OnNumericUpDownHighLevelValueChanged(object sender, EventArgs e)
        {
            this.m_captureTool.HighSaturationLevel = (int)this.m_numericUpDownHighLevel.Value;
        }

        /// <summary>
        /// Same flow as the low color: seeded from the button, written to the tool only on OK.
        /// </summary>
        private void OnButtonHighSaturationColorClick(object sender, EventArgs e)
        {
            this.m_colorDialog.Color = this.m_buttonHighSaturationColor.BackColor;
            if (this.m_colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.m_captureTool.HighSaturationColor = this.m_colorDialog.Color;
            }
        }
    }
}
