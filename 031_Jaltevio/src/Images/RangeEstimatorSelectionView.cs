/*
 * Lets the user choose how a viewable maps data values to display: either the default range
 * estimator, or an override that is standard, data-type, exact or manual. The viewable's
 * RangeEstimator and Data properties are read and written by reflection, and a null estimator
 * means the default is in use. UpdateControls copies the viewable's state into the buttons, boxes
 * and sliders, and runs on each Invalidated event unless SuspendUpdate is set. The handlers send
 * user edits back through SetRangeEstimator, and m_skipEvents keeps values written by code from
 * re-entering them. Manual limits and the brightness and contrast sliders convert into each other
 * through a tangent mapping over the range from GetDataRange.
 */
using Jaltevio.Images.Capture;
using Jaltevio.Math;
using Jaltevio.System;
using Jaltevio.Windows;
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Helper = Jaltevio.System.Helper;

namespace Jaltevio.Images
{
    public class RangeEstimatorSelectionView : UserControl, ISuspendUpdate, IPropertyChangeEvents
    {
        /// <summary>
        /// Target whose RangeEstimator and Data are accessed by reflection; only the IViewable
        /// constructor sets it.
        /// </summary>
        private IViewable m_viewable = null;
        /// <summary>
        /// Seed range for the manual boxes. It is filled the first time Manual is checked and then
        /// kept, so later switches back to Manual leave the boxes as they are.
        /// </summary>
        private IRangeD m_range = null;
        private ToolTip m_toolTip = null;

        public event PropertyChangingEventHandler PropertyChanging
        {
            // The weak delegate list is created on first subscription; removing a handler from an
            // event that was never subscribed to does nothing.
            add    { if ( m_propertyChanging == null ) m_propertyChanging = new WeakMulticastDelegate(); m_propertyChanging.Add(value); }
            remove { if ( m_propertyChanging != null ) m_propertyChanging.Remove(value); }
        }
        private WeakMulticastDelegate m_propertyChanging = null;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add    { if ( m_propertyChanged == null ) m_propertyChanged = new WeakMulticastDelegate(); m_propertyChanged.Add(value); }
            remove { if ( m_propertyChanged != null ) m_propertyChanged.Remove(value); }
        }
        private WeakMulticastDelegate m_propertyChanged = null;

        public bool SuspendUpdate
        {
            get { return m_suspendUpdate; }
            // Suspending unhooks the Invalidated handler, so changes to the viewable stop
            // refreshing the controls. Resuming rehooks it and refreshes once to catch up. Setting
            // the current value again returns early, so the handler is never added twice. Needs
            // m_viewable to be set.
            set
            {
                if ( m_suspendUpdate == value )
                    return;
                m_suspendUpdate = value;
                if ( m_suspendUpdate )
                    m_viewable.Invalidated -= OnViewableInvalidated;
                else
                {
                    m_viewable.Invalidated += OnViewableInvalidated;
                    UpdateControls();
                }
            }
        }
        private bool m_suspendUpdate = false;

        public enum ModeEnum
        {
            mDefault,
            mStandard,
            mDataTypeRange,
            mExactRange,
            mManual
        }

        /// <summary>
        /// Write-only. Checks UseDefault for mDefault and OverrideDefault otherwise, then checks
        /// the matching estimator button. mManual, or any value outside the enum, falls to Manual,
        /// and mDefault leaves the estimator buttons as they were. The CheckedChanged handlers then
        /// install the estimator unless m_skipEvents is set.
        /// </summary>
        public RangeEstimatorSelectionView.ModeEnum Mode
        {
            set
            {
                m_radioButtonUseDefault.Checked = value == ModeEnum.mDefault;
                m_radioButtonOverrideDefault.Checked = !m_radioButtonUseDefault.Checked;
                switch ( value )
                {
                    case ModeEnum.mDefault       : break;
                    case ModeEnum.mStandard      : m_radioButtonStandard.Checked  = true; break;
                    case ModeEnum.mDataTypeRange : m_radioButtonDataType.Checked  = true; break;
                    case ModeEnum.mExactRange    : m_radioButtonExact.Checked     = true; break;
                    default                      : m_radioButtonManual.Checked    = true; break;
                }
            }
        }
        /// <summary>
        /// While true, the control handlers ignore changes, though the slider handler still raises
        /// PropertyChanged. It is set through PropertyRestore scopes around code that writes
        /// control values.
        /// </summary>
        private bool m_skipEvents = false;
        /// <summary>
        /// Limit for both numeric boxes, and the bound that doubles are clamped to, in either sign,
        /// before each cast to decimal in this class; a double outside decimal's range would make
        /// the cast throw OverflowException.
        /// </summary>
        private double m_decimalMaxValue = 7.922815459144809E+28;
        /// <summary>
        /// Shared instance used only to measure data ranges, for manual seeding and GetDataRange;
        /// its per-facet result is indexed with GetFacetIndex.
        /// </summary>
        private IRangeEstimator m_exactRangeEstimator = new ExactRangeEstimator();

        #region Brightness and contrast

        public double Brightness
        {
            get { return m_floatTrackbarBrightness.Value; }
            // Clamped into the slider's Minimum..Maximum, -0.999..0.999 as set in
            // InitializeComponent, before assignment.
            set { m_floatTrackbarBrightness.Value = global::System.Math.Max(m_floatTrackbarBrightness.Minimum, global::System.Math.Min(m_floatTrackbarBrightness.Maximum, value)); }
        }

        public double Contrast
        {
            get { return m_floatTrackbarContrast.Value; }
            set { m_floatTrackbarContrast.Value = global::System.Math.Max(m_floatTrackbarContrast.Minimum, global::System.Math.Min(m_floatTrackbarContrast.Maximum, value)); }
        }
        #endregion

        #region Components

        private global::System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The parameterless form builds the controls and the tooltip hooks only; without a
        /// viewable, no range handlers are attached.
        /// </summary>
        public RangeEstimatorSelectionView()
        {
            InitializeComponent();

            // Add mouse over and leave events to show/hide tool tips
            m_buttonBrightness.MouseEnter += OnButtonMouseEnter;
            m_buttonContrast.MouseEnter += OnButtonMouseEnter;
            m_buttonBrightness.MouseLeave += OnButtonNewMouseLeave;
            m_buttonContrast.MouseLeave += OnButtonNewMouseLeave;
        }

        /// <summary>
        /// Numeric box limits are set before the first UpdateControls so the estimator's limits
        /// fit. Handlers are attached only afterwards, so that first fill does not write an
        /// estimator back to the viewable.
        /// </summary>
        public RangeEstimatorSelectionView(IViewable viewable) : this()
        {
            m_viewable = viewable;
            m_exactRangeEstimator.SeparateBands = false;
            m_numericUpDownMinimum.Minimum = (decimal)-m_decimalMaxValue;
            m_numericUpDownMinimum.Maximum = (decimal)m_decimalMaxValue;
            m_numericUpDownMaximum.Minimum = (decimal)-m_decimalMaxValue;
            m_numericUpDownMaximum.Maximum = (decimal)m_decimalMaxValue;
            UpdateControls();

            m_radioButtonUseDefault.CheckedChanged     += OnRadioButtonUseDefaultCheckedChanged;
            m_radioButtonStandard.CheckedChanged       += OnRadioButtonCheckedChanged;
            m_radioButtonDataType.CheckedChanged       += OnRadioButtonCheckedChanged;
            m_radioButtonExact.CheckedChanged          += OnRadioButtonCheckedChanged;
            m_radioButtonManual.CheckedChanged         += OnRadioButtonCheckedChanged;
            m_numericUpDownMinimum.ValueChanged        += OnNumericUpDownValueChanged;
            m_numericUpDownMaximum.ValueChanged        += OnNumericUpDownValueChanged;
            m_floatTrackbarBrightness.Scroll           += OnFloatTrackbarBrightnessContrastScroll;
            m_floatTrackbarContrast.Scroll             += OnFloatTrackbarBrightnessContrastScroll;
            m_viewable.Invalidated                     += OnViewableInvalidated;
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// OverrideDefault has no handler of its own. This one fires whenever UseDefault is checked
        /// or unchecked, and reads OverrideDefault to choose between installing the selected
        /// override and restoring the default.
        /// </summary>
        private void OnRadioButtonUseDefaultCheckedChanged(object sender, EventArgs e)
        {
            if ( m_skipEvents )
                return;
            if ( m_radioButtonOverrideDefault.Checked )
                SetRangeEstimator(GetOverridingRangeEstimator());
            else
                SetRangeEstimator(null);
        }

        private void OnRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            if ( m_skipEvents )
                return;
            // While the default is in use, the estimator buttons only mirror the default, so
            // changes to them must not install an override.
            if ( !m_radioButtonOverrideDefault.Checked )
                return;
            var radioButton = sender as RadioButton;
            // Manual limits are seeded from the data only on the first switch to Manual; after
            // that m_range is non-null and the boxes keep whatever they hold.
            if ( radioButton == m_radioButtonManual && radioButton.Checked && m_range == null )
            {
                var data = GetData(); 
                if ( data is IImage )
                {
                    // Complex double images get a fixed 0..255. Other images use the exact range
                    // of the facet the viewer shows, and cameras use the full range of their
                    // numeric type.
                    if ( (data as IImage).Format.NumericType == NumericTypeEnum.ntComplexD )
                        m_range = new RangeD(0, 255);
                    else
                        m_range = m_exactRangeEstimator.GetRange(data)[GetFacetIndex()];
                }
                else if ( data is IVideoCamera )
                    m_range = Helper.NumericTypeRange(((data as IVideoCamera) as IImager).Mode.Format.NumericType);
                // Values are clamped to the decimal-safe bound. Each assignment raises
                // OnNumericUpDownValueChanged, which installs a manual estimator and resyncs the
                // sliders.
                if ( m_range != null )
                {
                    m_numericUpDownMinimum.Value = (decimal)global::System.Math.Max(-m_decimalMaxValue, m_range.Minimum);
                    m_numericUpDownMaximum.Value = (decimal)global::System.Math.Min( m_decimalMaxValue, m_range.Maximum);
                }
            }
            // Both the button being unchecked and the one being checked raise CheckedChanged; only
            // the checked one installs its estimator.
            if ( radioButton.Checked )
                SetRangeEstimator(GetOverridingRangeEstimator());
        }

        /// <summary>
        /// Any box edit rebuilds the estimator from the checked button and moves the sliders to
        /// match the new limits.
        /// </summary>
        private void OnNumericUpDownValueChanged(object sender, EventArgs e)
        {
            if ( m_skipEvents )
                return;
            SetRangeEstimator(GetOverridingRangeEstimator());
            UpdateContrastBrightness();
        }

        private void OnFloatTrackbarBrightnessContrastScroll(object sender, EventArgs e)
        {
            if ( !m_skipEvents )
            {
                bool isInteger;
                var range = GetDataRange(out isInteger);
                var min = range.Minimum;
                var max = range.Maximum;
                var maxMinusMin = max - min;
                var brightness = m_floatTrackbarBrightness.Value;
                var contrast = m_floatTrackbarContrast.Value;
                // Contrast of -0.999..0.999 gives an angle just inside 0..π/2, so tanVal runs from
                // near 0 to large positive values, and is 1 at contrast 0. The window width is the
                // reference width divided by tanVal, so raising contrast narrows the window and
                // lowering it widens it.
                var tanVal = global::System.Math.Tan(global::System.Math.PI * (1 + contrast) / 4);
                if ( tanVal != 0 )
                {
                    // Example: with a reference range of 0..100 and contrast 0 (tanVal 1),
                    // brightness 0.5 gives minValue 0 - 100*0.5 = -50 and maxValue -50 + 100 = 50.
                    // At contrast 0.5, tanVal is about 2.414 and the width shrinks to about 41.4.
                    var minValue = min - maxMinusMin * brightness / tanVal;
                    var maxValue = maxMinusMin / tanVal + minValue;
                    if ( isInteger )
                    {
                        minValue = Approximator.DefaultApproximator.Nearest(minValue);
                        maxValue = Approximator.DefaultApproximator.Nearest(maxValue);
                    }
                    // Rounding of integer data can collapse the window, so it is widened to one
                    // unit and the manual range is never empty.
                    if ( minValue == maxValue )
                        maxValue = minValue + 1;
                    // Boxes are written with events skipped. The estimator is then set once below
                    // instead of once per box, and UpdateContrastBrightness does not push values
                    // back into the slider being dragged.
                    using ( new PropertyRestore(this, "m_skipEvents", true) )
                    {
                        m_numericUpDownMinimum.Value = (decimal)global::System.Math.Max(-m_decimalMaxValue, global::System.Math.Min(m_decimalMaxValue, minValue));
                        m_numericUpDownMaximum.Value = (decimal)global::System.Math.Max(-m_decimalMaxValue, global::System.Math.Min(m_decimalMaxValue, maxValue));
                    }
                    SetRangeEstimator(GetOverridingRangeEstimator());
                }
            }
            // The notification goes out even when m_skipEvents suppressed the range update, and
            // names the slider that scrolled.
            if ( sender == m_floatTrackbarBrightness && m_propertyChanged != null )
                m_propertyChanged.Invoke(this, new PropertyChangedEventArgs("Brightness", 0));
            if ( sender == m_floatTrackbarContrast && m_propertyChanged != null )
                m_propertyChanged.Invoke(this, new PropertyChangedEventArgs("Contrast"  , 0));
        }

        /// <summary>
        /// Zero is the neutral position: brightness 0 keeps the window's minimum at the reference
        /// minimum, and contrast 0 keeps its width.
        /// </summary>
        private void OnButtonBrightnessClick(object sender, EventArgs e)
        {
            m_floatTrackbarBrightness.Value = 0;
        }

        private void OnButtonContrastClick(object sender, EventArgs e)
        {
            m_floatTrackbarContrast.Value = 0;
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Refreshes from the viewable's current estimator; SuspendUpdate unhooks this handler.
        /// </summary>
        private void OnViewableInvalidated(object sender, IInvalidateEventArgs e)
        {
            UpdateControls();
        }
        #endregion

        #region Updating

        #region Access image   private

        /// <summary>
        /// Looks up a public instance property named RangeEstimator on the viewable's runtime type,
        /// so IViewable need not declare it; a viewable without that property makes InvokeMember
        /// throw. Null means the default estimator is in use.
        /// </summary>
        private IRangeEstimator GetRangeEstimator()
        {
            return m_viewable.GetType().InvokeMember("RangeEstimator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, m_viewable, null) as IRangeEstimator;
        }

        /// <summary>
        /// Reads Data the same way. The result may be an IImage, an IVideoCamera or something else,
        /// and callers branch on which.
        /// </summary>
        private object GetData()
        {
            return m_viewable.GetType().InvokeMember("Data", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, m_viewable, null);
        }

        /// <summary>
        /// Null restores the default. Button enablement is refreshed at once rather than waiting
        /// for an Invalidated event, which may be suspended.
        /// </summary>
        private void SetRangeEstimator(IRangeEstimator rangeEstimator)
        {
            m_viewable.GetType().InvokeMember("RangeEstimator", BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty, null, m_viewable, new object[] { rangeEstimator });
            UpdateRadioButtonStates();
        }

        /// <summary>
        /// Returns a new estimator on each call, based on the checked button. Anything other than
        /// the first three, including no button checked, gives a manual estimator over the current
        /// box values.
        /// </summary>
        private IRangeEstimator GetOverridingRangeEstimator()
        {
            if ( m_radioButtonStandard.Checked )
                return new StandardRangeEstimator();
            else if ( m_radioButtonDataType.Checked )
                return new DataTypeRangeEstimator();
            else if ( m_radioButtonExact.Checked )
                return new ExactRangeEstimator();
            else
                return new ManualRangeEstimator(new IntervalD((double)m_numericUpDownMinimum.Value, (double)m_numericUpDownMaximum.Value));
        }

        /// <summary>
        /// Index into the per-facet ranges from the exact estimator: real 0, imaginary 1, phase and
        /// magnitude both 2. Non-complex viewers and unknown facets use 0.
        /// </summary>
        private int GetFacetIndex()
        {
            if ( m_viewable is IComplexImageViewer )
            {
                switch ( (m_viewable as IComplexImageViewer).ComplexFacet )
                {
                    case ComplexFacetEnum.cfRealPart: return 0;
                    case ComplexFacetEnum.cfImaginaryPart: return 1;
                    case ComplexFacetEnum.cfPhase: return 2;
                    case ComplexFacetEnum.cfMagnitude: return 2;
                    default:
                        return 0;
                }
            }
            return 0;
        }
        #endregion

        #region Update controls
        /// <summary>
        /// The whole refresh runs with events skipped, so setting buttons and boxes does not write
        /// an estimator back to the viewable.
        /// </summary>
        private void UpdateControls()
        {
            using ( new PropertyRestore(this, "m_skipEvents", true) )
            {
                var rangeEstimator = GetRangeEstimator();
                var manualRangeEstimator = rangeEstimator as ManualRangeEstimator;
              
                // Set radio buttons, the easy way
                m_radioButtonUseDefault       .Checked = rangeEstimator == null;
                m_radioButtonOverrideDefault  .Checked = rangeEstimator != null;

                var data = GetData();
                bool isInt = true;
                var dataTypeRange = data is IVideoCamera ? Helper.NumericTypeRange(((data as IVideoCamera) as IImager).Mode.Format.NumericType) : Helper.GetDataTypeRange(GetData(), ref isInt);

                if ( rangeEstimator != null )
                {
                    if      ( rangeEstimator is StandardRangeEstimator ) m_radioButtonStandard .Checked = true;
                    else if ( rangeEstimator is DataTypeRangeEstimator ) m_radioButtonDataType .Checked = true;
                    else if ( rangeEstimator is ExactRangeEstimator    ) m_radioButtonExact    .Checked = true;
                    else
                    {
                        m_radioButtonManual.Checked = true;
                        // A box with focus is left alone so a value being typed is not overwritten
                        // by the refresh. Only the first band's limits are shown.
                        if ( !m_numericUpDownMinimum.ContainsFocus )
                            m_numericUpDownMinimum.Value = (decimal)manualRangeEstimator.Range[0].Minimum;
                        if ( !m_numericUpDownMaximum.ContainsFocus )
                            m_numericUpDownMaximum.Value = (decimal)manualRangeEstimator.Range[0].Maximum;
                        UpdateContrastBrightness();
                    }
                }
                else
                {
                    // With no override the buttons show which estimator the default is. If that
                    // default is manual, its limits are shown.
                    rangeEstimator = RangeEstimator.DefaultRangeEstimator;
                    // When the default is manual, its limits are written without the focus check.
                    // UpdateRadioButtonStates keeps the manual panel disabled in this case, so the
                    // limits are for display only.
                    manualRangeEstimator = rangeEstimator as ManualRangeEstimator;
                    if      ( rangeEstimator is StandardRangeEstimator ) m_radioButtonStandard .Checked = true;
                    else if ( rangeEstimator is DataTypeRangeEstimator ) m_radioButtonDataType .Checked = true;
                    else if ( rangeEstimator is ExactRangeEstimator    ) m_radioButtonExact    .Checked = true;
                    else
                    {
                        m_radioButtonManual.Checked = true;
                        m_numericUpDownMinimum.Value = (decimal)manualRangeEstimator.Range[0].Minimum;
                        m_numericUpDownMaximum.Value = (decimal)manualRangeEstimator.Range[0].Maximum;
                        UpdateContrastBrightness();
                    }
                }
                // Enablement is worked out from the viewable's real estimator, not the default put
                // in its place above.
                UpdateRadioButtonStates();
            }
        }

        /// <summary>
        /// Estimator buttons are usable only while an override is set. The manual panel, which
        /// holds the boxes, sliders and reset buttons, is usable only while that override is a
        /// ManualRangeEstimator.
        /// </summary>
        private void UpdateRadioButtonStates()
        {
            var rangeEstimator = GetRangeEstimator();
            var manualRangeEstimator = rangeEstimator as ManualRangeEstimator;
            m_radioButtonStandard.Enabled = rangeEstimator != null;
            m_radioButtonDataType.Enabled = rangeEstimator != null;
            m_radioButtonExact.Enabled    = rangeEstimator != null;
            m_radioButtonManual.Enabled   = rangeEstimator != null;

            m_panelManual.Enabled    = manualRangeEstimator != null;
            m_labelMinimum.Enabled   = manualRangeEstimator != null;
            m_labelMaximum.Enabled   = manualRangeEstimator != null;
        }

        /// <summary>
        /// Moves the sliders to match the current box limits, without raising their handlers.
        /// </summary>
        private void UpdateContrastBrightness()
        {
            bool isInteger;
            var range = GetDataRange(out isInteger);
            var min = range.Minimum;
            var max = range.Maximum;
            var maxMinusMin = max - min;
            var minValue = (double)m_numericUpDownMinimum.Value;
            var maxValue = (double)m_numericUpDownMaximum.Value;
            var range2 = maxValue - minValue;
            // A zero or inverted box range has no slider equivalent, so the sliders are left as
            // they were.
            if ( range2 > 0 )
            {
                // Inverse of the scroll handler: k equals tanVal there, so contrast is 4·atan(k)/π
                // − 1 and brightness is k·(min − minValue)/W. Example: a reference range of 0..100
                // with boxes at −50..50 gives k 1, contrast 0 and brightness (0 + 50)/100 = 0.5,
                // matching the forward example.
                var k  = maxMinusMin / range2;
                var ip = -k * minValue;
                var contrast = 4 * global::System.Math.Atan(k) / global::System.Math.PI - 1;
                var brightness = (k * min + ip) / maxMinusMin;
                using ( new PropertyRestore(this, "m_skipEvents", true) )
                {
                    // Results outside the slider range, such as a box range much narrower than the
                    // reference, are clamped to ±0.999.
                    m_floatTrackbarBrightness.Value = global::System.Math.Max(m_floatTrackbarBrightness.Minimum, global::System.Math.Min(m_floatTrackbarBrightness.Maximum, brightness));
                    m_floatTrackbarContrast.Value = global::System.Math.Max(m_floatTrackbarContrast.Minimum, global::System.Math.Min(m_floatTrackbarContrast.Maximum, contrast));
                }
            }
        }

        /// <summary>
        /// Gives the reference range that the brightness and contrast mapping is measured against,
        /// and through isInteger tells the scroll handler whether to round limits to whole numbers.
        /// Cameras use their mode's type range, and any other data the complex-double type range.
        /// </summary>
        private IRangeD GetDataRange(out bool isInteger)
        {
            var data = GetData();
            isInteger = true;
            if ( data is IImage )
            {
                var numericType = (data as IImage).Format.NumericType;
                // Integer types use their full type range; floating point and complex types use
                // the exact data range, and only those before the bit plane (ntUInt1) count as
                // integer.
                if ( numericType < NumericTypeEnum.ntFloat )
                    return Helper.NumericTypeRange(numericType);
                else
                {
                    isInteger = numericType < NumericTypeEnum.ntUInt1;
                    var range = m_exactRangeEstimator.GetRange(data)[GetFacetIndex()];
                    // With d at 1, the result is the exact range itself, rebuilt from its middle
                    // and half-width.
                    var middle = (range.Maximum + range.Minimum) / 2;
                    var width = (range.Maximum - range.Minimum) / 2;
                    double d = 1;
                    return new RangeD(middle - d * width, middle + d * width);
                }
            }
            else if ( data is IVideoCamera )
                return Helper.NumericTypeRange(((data as IVideoCamera) as IImager).Mode.Format.NumericType);
            else return Helper.NumericTypeRange(NumericTypeEnum.ntComplexD);
        }
        #endregion
        #endregion

        #region Mouse on buttons

        private void OnButtonMouseEnter(object sender, EventArgs e)
        {
            // Show tip
            ToolTipsEnabled = true;
        }

        private void OnButtonNewMouseLeave(object sender, EventArgs e)
        {
            // Hide tip
            ToolTipsEnabled = false;
        }

        /// <summary>
        /// Write-only. Each call disposes any current ToolTip, and true builds a new one with
        /// localized tips for both reset buttons, so tips exist only while the mouse is over one of
        /// them.
        /// </summary>
        private bool ToolTipsEnabled
        {
            set
            {
                if ( m_toolTip != null )
                {
                    m_toolTip.Dispose();
                    m_toolTip = null;
                }
                if ( value )
                {
                    m_toolTip = new ToolTip();
                    m_toolTip.SetToolTip(m_buttonBrightness, Library.LocalizedString("Tooltip.RangeEstimatorSelectionView.Click to reset brightness"));
                    m_toolTip.SetToolTip(m_buttonContrast  , Library.LocalizedString("Tooltip.RangeEstimatorSelectionView.Click to reset contrast"));
                }
            }
        }
        #endregion

        #region Clean-up

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's components container when disposing explicitly, before the
            // base control disposes its child controls.
            if ( disposing && (components != null) )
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
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(RangeEstimatorSelectionView));
            this.m_radioButtonUseDefault = new global::System.Windows.Forms.RadioButton();
            this.m_radioButtonOverrideDefault = new global::System.Windows.Forms.RadioButton();
            this.m_radioButtonStandard = new global::System.Windows.Forms.RadioButton();
            this.m_radioButtonDataType = new global::System.Windows.Forms.RadioButton();
            this.m_radioButtonExact = new global::System.Windows.Forms.RadioButton();
            this.m_radioButtonManual = new global::System.Windows.Forms.RadioButton();
            this.m_labelMinimum = new global::System.Windows.Forms.Label();
            this.m_numericUpDownMinimum = new AutoDecimalPlacesNumericUpDown();
            this.m_numericUpDownMaximum = new AutoDecimalPlacesNumericUpDown();
            this.m_labelMaximum = new global::System.Windows.Forms.Label();
            this.m_panelRadioButtons = new global::System.Windows.Forms.Panel();
            this.m_panelManual = new global::System.Windows.Forms.Panel();
            this.m_floatTrackbarContrast = new FloatTrackbar();
            this.m_floatTrackbarBrightness = new FloatTrackbar();
            this.m_buttonContrast = new global::System.Windows.Forms.Button();
            this.m_buttonBrightness = new global::System.Windows.Forms.Button();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownMinimum)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownMaximum)).BeginInit();
            this.m_panelRadioButtons.SuspendLayout();
            this.m_panelManual.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_radioButtonUseDefault
            // 
            resources.ApplyResources(this.m_radioButtonUseDefault, "m_radioButtonUseDefault");
            this.m_radioButtonUseDefault.Name = "m_radioButtonUseDefault";
            this.m_radioButtonUseDefault.TabStop = true;
            this.m_radioButtonUseDefault.UseVisualStyleBackColor = true;
            // 
            // m_radioButtonOverrideDefault
            // 
            resources.ApplyResources(this.m_radioButtonOverrideDefault, "m_radioButtonOverrideDefault");
            this.m_radioButtonOverrideDefault.Name = "m_radioButtonOverrideDefault";
            this.m_radioButtonOverrideDefault.TabStop = true;
            this.m_radioButtonOverrideDefault.UseVisualStyleBackColor = true;
            // 
            // m_radioButtonStandard
            // 
            resources.ApplyResources(this.m_radioButtonStandard, "m_radioButtonStandard");
            this.m_radioButtonStandard.Name = "m_radioButtonStandard";
            this.m_radioButtonStandard.TabStop = true;
            this.m_radioButtonStandard.UseVisualStyleBackColor = true;
            // 
            // m_radioButtonDataType
            // 
            resources.ApplyResources(this.m_radioButtonDataType, "m_radioButtonDataType");
            this.m_radioButtonDataType.Name = "m_radioButtonDataType";
            this.m_radioButtonDataType.TabStop = true;
            this.m_radioButtonDataType.UseVisualStyleBackColor = true;
            // 
            // m_radioButtonExact
            // 
            resources.ApplyResources(this.m_radioButtonExact, "m_radioButtonExact");
            this.m_radioButtonExact.Name = "m_radioButtonExact";
            this.m_radioButtonExact.TabStop = true;
            this.m_radioButtonExact.UseVisualStyleBackColor = true;
            // 
            // m_radioButtonManual
            // 
            resources.ApplyResources(this.m_radioButtonManual, "m_radioButtonManual");
            this.m_radioButtonManual.Name = "m_radioButtonManual";
            this.m_radioButtonManual.TabStop = true;
            this.m_radioButtonManual.UseVisualStyleBackColor = true;
            // 
            // m_labelMinimum
            // 
            resources.ApplyResources(this.m_labelMinimum, "m_labelMinimum");
            this.m_labelMinimum.Name = "m_labelMinimum";
            // 
            // m_numericUpDownMinimum
            // 
            this.m_numericUpDownMinimum.IntegralIncrement = 1;
            resources.ApplyResources(this.m_numericUpDownMinimum, "m_numericUpDownMinimum");
            this.m_numericUpDownMinimum.MaxDecimalPlaces = -1;
            this.m_numericUpDownMinimum.MinDecimalPlaces = 0;
            this.m_numericUpDownMinimum.Name = "m_numericUpDownMinimum";
            this.m_numericUpDownMinimum.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // m_numericUpDownMaximum
            // 
            this.m_numericUpDownMaximum.IntegralIncrement = 1;
            resources.ApplyResources(this.m_numericUpDownMaximum, "m_numericUpDownMaximum");
            this.m_numericUpDownMaximum.MaxDecimalPlaces = -1;
            this.m_numericUpDownMaximum.MinDecimalPlaces = 0;
            this.m_numericUpDownMaximum.Name = "m_numericUpDownMaximum";
            this.m_numericUpDownMaximum.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // m_labelMaximum
            // 
            resources.ApplyResources(this.m_labelMaximum, "m_labelMaximum");
            this.m_labelMaximum.Name = "m_labelMaximum";
            // 
            // m_panelRadioButtons
            // 
            resources.ApplyResources(this.m_panelRadioButtons, "m_panelRadioButtons");
            this.m_panelRadioButtons.Controls.Add(this.m_panelManual);
            this.m_panelRadioButtons.Controls.Add(this.m_radioButtonExact);
            this.m_panelRadioButtons.Controls.Add(this.m_radioButtonStandard);
            this.m_panelRadioButtons.Controls.Add(this.m_radioButtonDataType);
            this.m_panelRadioButtons.Controls.Add(this.m_radioButtonManual);
            this.m_panelRadioButtons.Name = "m_panelRadioButtons";
            // 
            // m_panelManual
            // 
            resources.ApplyResources(this.m_panelManual, "m_panelManual");
            this.m_panelManual.Controls.Add(this.m_floatTrackbarContrast);
            this.m_panelManual.Controls.Add(this.m_floatTrackbarBrightness);
            this.m_panelManual.Controls.Add(this.m_buttonContrast);
            this.m_panelManual.Controls.Add(this.m_numericUpDownMaximum);
            this.m_panelManual.Controls.Add(this.m_buttonBrightness);
            this.m_panelManual.Controls.Add(this.m_labelMaximum);
            this.m_panelManual.Controls.Add(this.m_labelMinimum);
            this.m_panelManual.Controls.Add(this.m_numericUpDownMinimum);
            this.m_panelManual.Name = "m_panelManual";
            // 
            // m_floatTrackbarContrast
            // 
            this.m_floatTrackbarContrast.AutoSet = true;
            this.m_floatTrackbarContrast.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.m_floatTrackbarContrast.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_floatTrackbarContrast.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_floatTrackbarContrast.IsInteger = false;
            this.m_floatTrackbarContrast.LargeChange = 0.1D;
            this.m_floatTrackbarContrast.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_floatTrackbarContrast.LargeTickFrequency = 0.1D;
            resources.ApplyResources(this.m_floatTrackbarContrast, "m_floatTrackbarContrast");
            this.m_floatTrackbarContrast.Maximum = 0.999D;
            this.m_floatTrackbarContrast.Minimum = -0.999D;
            this.m_floatTrackbarContrast.Name = "m_floatTrackbarContrast";
            this.m_floatTrackbarContrast.RoundToSmallChangeMultiples = true;
            this.m_floatTrackbarContrast.SmallChange = 0.01D;
            this.m_floatTrackbarContrast.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_floatTrackbarContrast.SmallTickFrequency = 0D;
            this.m_floatTrackbarContrast.TickAlignment = TickAlignmentEnum.taMultiples;
            this.m_floatTrackbarContrast.Value = 0D;
            // 
            // m_floatTrackbarBrightness
            // 
            this.m_floatTrackbarBrightness.AutoSet = true;
            this.m_floatTrackbarBrightness.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.m_floatTrackbarBrightness.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_floatTrackbarBrightness.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_floatTrackbarBrightness.IsInteger = false;
            this.m_floatTrackbarBrightness.LargeChange = 0.1D;
            this.m_floatTrackbarBrightness.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_floatTrackbarBrightness.LargeTickFrequency = 0.1D;
            resources.ApplyResources(this.m_floatTrackbarBrightness, "m_floatTrackbarBrightness");
            this.m_floatTrackbarBrightness.Maximum = 0.999D;
            this.m_floatTrackbarBrightness.Minimum = -0.999D;
            this.m_floatTrackbarBrightness.Name = "m_floatTrackbarBrightness";
            this.m_floatTrackbarBrightness.RoundToSmallChangeMultiples = true;
            this.m_floatTrackbarBrightness.SmallChange = 0.01D;
            this.m_floatTrackbarBrightness.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_floatTrackbarBrightness.SmallTickFrequency = 0D;
            this.m_floatTrackbarBrightness.TickAlignment = TickAlignmentEnum.taMultiples;
            this.m_floatTrackbarBrightness.Value = 0D;
            // 
            // m_buttonContrast
            // 
            this.m_buttonContrast.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.m_buttonContrast, "m_buttonContrast");
            this.m_buttonContrast.Image = global::Jaltevio.Properties.Resources.Contrast;
            this.m_buttonContrast.Name = "m_buttonContrast";
            this.m_buttonContrast.TabStop = false;
            this.m_buttonContrast.Click += new global::System.EventHandler(this.OnButtonContrastClick);
            // 
            // m_buttonBrightness
            // 
            this.m_buttonBrightness.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.m_buttonBrightness, "m_buttonBrightness");
            this.m_buttonBrightness.Image = global::Jaltevio.Properties.Resources.Brightness;
            this.m_buttonBrightness.Name = "m_buttonBrightness";
            this.m_buttonBrightness.TabStop = false;
            this.m_buttonBrightness.Click += new global::System.EventHandler(this.OnButtonBrightnessClick);
            // 
            // RangeEstimatorSelectionView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_panelRadioButtons);
            this.Controls.Add(this.m_radioButtonOverrideDefault);
            this.Controls.Add(this.m_radioButtonUseDefault);
            this.Name = "RangeEstimatorSelectionView";
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownMinimum)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownMaximum)).EndInit();
            this.m_panelRadioButtons.ResumeLayout(false);
            this.m_panelRadioButtons.PerformLayout();
            this.m_panelManual.ResumeLayout(false);
            this.m_panelManual.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// UseDefault and OverrideDefault sit directly on this control, and the four estimator
        /// buttons sit in m_panelRadioButtons, so they form two separate groups of mutually
        /// exclusive buttons. m_panelManual, nested in that panel, holds everything
        /// UpdateRadioButtonStates enables for manual mode.
        /// </summary>
        private global::System.Windows.Forms.RadioButton m_radioButtonUseDefault;
        private global::System.Windows.Forms.RadioButton m_radioButtonOverrideDefault;
        private global::System.Windows.Forms.RadioButton m_radioButtonStandard;
        private global::System.Windows.Forms.RadioButton m_radioButtonDataType;
        private global::System.Windows.Forms.RadioButton m_radioButtonExact;
        private global::System.Windows.Forms.RadioButton m_radioButtonManual;
        private global::System.Windows.Forms.Label m_labelMinimum;
        private AutoDecimalPlacesNumericUpDown m_numericUpDownMinimum;
        private AutoDecimalPlacesNumericUpDown m_numericUpDownMaximum;
        private global::System.Windows.Forms.Label m_labelMaximum;
        private global::System.Windows.Forms.Panel m_panelRadioButtons;
        private global::System.Windows.Forms.Button m_buttonContrast;
        private global::System.Windows.Forms.Button m_buttonBrightness;
        private global::System.Windows.Forms.Panel m_panelManual;
        /// <summary>
        /// Both sliders run from -0.999 to 0.999, which keeps the contrast angle strictly inside
        /// 0..π/2, so the tangent stays finite and positive.
        /// </summary>
        private FloatTrackbar m_floatTrackbarContrast;
        private FloatTrackbar m_floatTrackbarBrightness;
        #endregion
    }
}
