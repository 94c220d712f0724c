/*
 * Edits one numeric function argument through a spin box and exposes the number as a double. Angle
 * arguments are shown in degrees but reported in radians. SetMethod reads the NumberAttribute for
 * the argument and sets its bounds, step and decimal places. It can also subscribe to other
 * arguments' editors, so that choosing an image, object set or attribute there narrows this
 * editor's range and enables it. The constructor detaches the designer-built spin box, and the
 * first paint replaces it with a copy that carries the current settings and has its ValueChanged
 * hooked; from then on each change recomputes the displayed decimals and raises this control's
 * ValueChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using Jaltevio.Core;
using Jaltevio.Images;
using Jaltevio.Math;
using Jaltevio.ObjectSets;
using Jaltevio.System.Functions;
namespace Jaltevio.System
{
    public class NumberArgumentEditor : UserControl, IArgumentEditor
    {
        /// <summary>
        /// Subscribers are kept in a WeakMulticastDelegate that is created on the first
        /// subscription; removing a handler before any subscription does nothing.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add
            {
                if (m_valueChanged == null)
                    m_valueChanged = new WeakMulticastDelegate();
                m_valueChanged.Add(value);
            }
            remove
            {
                if (m_valueChanged != null)
                    m_valueChanged.Remove(value);
            }
        }
        #region IArgumentEditor Members
        public object Value
        {
            get
            {
                // For angles the displayed degrees are converted to radians, so 90 shown gives
                // about 1.5708; otherwise the shown decimal is returned as a double.
                return m_isAngle ? Convert.ToDouble(m_numericUpDown.Value) * global::System.Math.PI / 180.0D : Convert.ToDouble(m_numericUpDown.Value);
            }
            set
            {
                if (!m_isAngle)
                {
                    m_numericUpDown.Value = Convert.ToDecimal(value);
                }
                else
                {
                    // The reverse conversion: setting PI/2 on an angle editor shows 90.
                    m_numericUpDown. Value = Convert.ToDecimal(Convert.ToDouble(value) * 180.0D / global::System.Math.PI);
                }
                // Before the first paint the spin box has no ValueChanged handler, so this line is
                // what notifies subscribers when Value is set from code.
                if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Configures the editor from each NumberAttribute on the method whose ArgumentIndex equals
        /// argIndex; if several match, the last one's settings win. The other arguments' editors
        /// must already be reachable through method.Editor(index), and each call subscribes to them
        /// again.
        /// </summary>
        public void SetMethod(FunctionView.Method method, int argIndex)
        {
            object[] attributes = method.MethodInfo.GetCustomAttributes(typeof(NumberAttribute), false);
            foreach (NumberAttribute numberAttribute in attributes)
            {
                if (numberAttribute.ArgumentIndex == argIndex)
                {
                    m_isAngle = numberAttribute.IsAngle;
                    int rangeArgIndex = numberAttribute.RangeArgIndex;
                    int sizeArgIndex = numberAttribute.SizeArgIndex;
                    int areaArgIndex = numberAttribute.AreaArgIndex;
                    int bandArgIndex = numberAttribute.BandArgIndex;
                    int objKeyArgIndex = numberAttribute.ObjKeyArgIndex;
                    int maxAttributeArgIndex = numberAttribute.MaxAttributeArgIndex;
                    int nbrKeysArgIndex = numberAttribute.NbrKeysArgIndex;
                    // d is the default bound, used as -d to d when the attribute gives no minimum
                    // or maximum for a non-angle argument.
                    decimal d = new decimal(192579461, -2133437387, -430, false, 0);
                    // Attribute bounds win when they are set; otherwise angles default to 0 to 2π
                    // and other numbers to -d to d.
                    decimal? minimum = numberAttribute.m_minimum.HasValue ? Convert.ToDecimal(numberAttribute.Minimum) : m_isAngle ? decimal.Zero : -d;
                    decimal? maximum = numberAttribute.m_maximum.HasValue ? Convert.ToDecimal(numberAttribute.Maximum) : m_isAngle ? 2 * Convert.ToDecimal(global::System.Math.PI) : d;
                    decimal? increment = null;
                    int? decimalPlaces = null;
                    if (numberAttribute.m_increment.HasValue) increment = Convert.ToDecimal(numberAttribute.Increment);
                    if (numberAttribute.m_decimalPlaces.HasValue) decimalPlaces = numberAttribute.DecimalPlaces;
                    // Angle bounds are held in radians and shown in degrees, so 0 to 2π becomes 0
                    // to 360; the increment is not converted.
                    if (m_isAngle)
                    {
                        minimum = Convert.ToDecimal(180.0D * Convert.ToDouble(minimum.Value) / global::System.Math.PI);
                        maximum = Convert.ToDecimal(180.0D * Convert.ToDouble(maximum.Value) / global::System.Math.PI);
                    }
                    // Each dependency index other than -1 hooks the matching argument's editor and
                    // disables this one. The handlers below reset the range from that argument's
                    // value and enable this editor only once that value is non-null.
                    if (rangeArgIndex != -1)
                    {
                        method.Editor(rangeArgIndex).ValueChanged += OnRangeValueChanged;
                        Enabled = false;
                    }
                    if (sizeArgIndex != -1)
                    {
                        method.Editor(sizeArgIndex).ValueChanged += OnSizeValueChanged;
                        Enabled = false;
                    }
                    if (areaArgIndex != -1)
                    {
                        method.Editor(areaArgIndex).ValueChanged += OnAreaValueChanged;
                        Enabled = false;
                    }
                    if (bandArgIndex != -1)
                    {
                        method.Editor(bandArgIndex).ValueChanged += OnBandValueChanged;
                        Enabled = false;
                    }
                    if (objKeyArgIndex != -1)
                    {
                        method.Editor(objKeyArgIndex).ValueChanged += OnObjKeyValueChanged;
                        Enabled = false;
                    }
                    if (maxAttributeArgIndex != -1)
                    {
                        method.Editor(maxAttributeArgIndex).ValueChanged += OnMaxAttributeValueChanged;
                        Enabled = false;
                    }
                    if (nbrKeysArgIndex != -1)
                    {
                        method.Editor(nbrKeysArgIndex).ValueChanged += OnNbrKeysValueChanged;
                        Enabled = false;
                    }
                    m_numericUpDown.Minimum = minimum.Value;
                    m_numericUpDown.Maximum = maximum.Value;
                    // Fixed decimal places also fix the step at one unit in the last place, so 2
                    // places give 0.01. m_keepDecimalPlaces stops later value changes from
                    // altering the places.
                    if (decimalPlaces.HasValue)
                    {
                        m_numericUpDown.DecimalPlaces = decimalPlaces.Value;
                        m_numericUpDown.Increment = Convert.ToDecimal(global::System.Math.Pow(10, -decimalPlaces.Value));
                        m_keepDecimalPlaces = true;
                    }
                    // Runs after the decimal-place step, so an explicit increment replaces it;
                    // m_keepIncrement stops OnNumericUpDownValueChanged from recomputing it.
                    if (increment.HasValue)
                    {
                        m_numericUpDown.Increment = increment.Value;
                        m_keepIncrement = true;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// When true, OnNumericUpDownValueChanged leaves the step as SetMethod set it.
        /// </summary>
        bool m_keepIncrement;
        /// <summary>
        /// When true, OnNumericUpDownValueChanged leaves DecimalPlaces and the step untouched; it
        /// is set for integer types and for attributes that give DecimalPlaces.
        /// </summary>
        bool m_keepDecimalPlaces;
        object m_value;
        WeakMulticastDelegate m_valueChanged = null;
        /// <summary>
        /// Replaced by a fresh copy on the first paint, so code must always reach the spin box
        /// through this field and never through a cached reference.
        /// </summary>
        NumericUpDownEx m_numericUpDown;
        /// <summary>
        /// True when the argument is an angle: the box shows degrees and Value reports radians.
        /// </summary>
        bool m_isAngle = false;
        private global::System.ComponentModel.IContainer components = null;
        #region Event Handling
        /// <summary>
        /// Narrows the range to the first interval that DataTypeRangeEstimator returns for an image
        /// value. Any non-null value, image or not, enables the editor, and null disables it.
        /// </summary>
        void OnRangeValueChanged(object sender, EventArgs e)
        {
            object value = (sender as IArgumentEditor).Value;
            if (value is IImage)
            {
                RangeEstimator rangeEstimator = new DataTypeRangeEstimator();
                IIntervalD range = rangeEstimator.GetRange(value);
                // Each end is bounded by ±max before the explicit cast to decimal, which throws
                // OverflowException for a double outside decimal's range.
                double max = 79228154591448087307600000000.0D;
                m_numericUpDown.Minimum = (decimal)global::System.Math.Max(-max, range[0].Minimum);
                m_numericUpDown.Maximum = (decimal)global::System.Math.Min(max, range[0].Maximum);
            }
            Enabled = value != null;
        }
        /// <summary>
        /// The range becomes 0 to the longer of the image's X and Y sizes, so 640 by 480 gives 0 to
        /// 640; if either size is null, the range stays as it was.
        /// </summary>
        void OnSizeValueChanged(object sender, EventArgs e)
        {
            object value = (sender as IArgumentEditor).Value;
            if (value is IImage)
            {
                if (((IImage)value).Size.X != null && ((IImage)value).Size.Y != null)
                {
                    decimal max = Convert.ToDecimal(((IImage)value).Size.X < ((IImage)value).Size.Y ? ((IImage)value).Size.Y : ((IImage)value).Size.X);
                    m_numericUpDown.Minimum = 0;
                    m_numericUpDown.Maximum = max;
                }
            }
            Enabled = value != null;
        }
        /// <summary>
        /// The range becomes 0 to X times Y, so 640 by 480 gives 0 to 307200; if either size is
        /// null, the range stays as it was.
        /// </summary>
        void OnAreaValueChanged(object sender, EventArgs e)
        {
            object value = (sender as IArgumentEditor).Value;
            if (value is IImage)
            {
                if (((IImage)value).Size.X != null && ((IImage)value).Size.Y != null)
                {
                    m_numericUpDown.Minimum = 0;
                    m_numericUpDown.Maximum = Convert.ToDecimal(((IImage)value).Size.X * ((IImage)value).Size.Y);
                }
            }
            Enabled = value != null;
        }
        /// <summary>
        /// The range becomes a band index from 0 to the band count minus one, so three bands give 0
        /// to 2. An image without a band count is treated as one band, which gives 0 to 0.
        /// </summary>
        void OnBandValueChanged(object sender, EventArgs e)
        {
            object value = (sender as IArgumentEditor).Value;
            if (value is IImage)
            {
                int nbrBands = 1;
                if (((IImage)value).Size.B != null)
                {
                    nbrBands = (int)((IImage)value).Size.B.Value;
                }
                m_numericUpDown.Minimum = 0;
                m_numericUpDown.Maximum = nbrBands - 1;
            }
            Enabled = value != null;
        }
        /// <summary>
        /// The range becomes the smallest to the largest key value in the object set, so keys 3, 7,
        /// 5 give 3 to 7. The first key sets both ends so the old range does not carry over, and an
        /// empty set leaves the range unchanged.
        /// </summary>
        void OnObjKeyValueChanged(object sender, EventArgs e)
        {
            object value = (sender as IArgumentEditor).Value;
            if (value is IObjectSet)
            {
                bool isFirst = true;
                foreach (Key key in (value as IObjectSet).Objects.Keys)
                {
                    if (isFirst)
                    {
                        m_numericUpDown.Minimum = key.Value;
                        m_numericUpDown.Maximum = key.Value;
                        isFirst = false;
                    }
                    else
                    {
                        if (m_numericUpDown.Minimum > key.Value)
                        {
                            m_numericUpDown.Minimum = key.Value;
                        }
                        if (m_numericUpDown.Maximum < key.Value)
                        {
                            m_numericUpDown.Maximum = key.Value;
                        }
                    }
                }
            }
            Enabled = value != null;
        }

        /// <summary>
        /// Sets only Maximum, to the largest value the attribute holds across its object set's
        /// keys. Non-primitive attribute types and empty sets leave Maximum unchanged, and Minimum
        /// is never touched here.
        /// </summary>
        void OnMaxAttributeValueChanged(object sender, EventArgs e)
        {
            object value = (sender as IArgumentEditor).Value;
            if (value is IAttribute)
            {
                bool isFirst = true;
                if ((value as IAttribute).DataType.IsPrimitive)
                {
                    foreach (Key key in (value as IAttribute).ObjectSet.Objects.Keys)
                    {
                        if (isFirst)
                        {
                            m_numericUpDown. Maximum = Convert.ToDecimal((value as IAttribute)[key]);
                            isFirst = false;
                        }
                        else
                        {
                            if (m_numericUpDown.Maximum < Convert.ToDecimal((value as IAttribute)[key]))
                            {
                                m_numericUpDown.Maximum = Convert.ToDecimal((value as IAttribute)[key]);
                            }
                        }
                    }
                }
            }
            Enabled = value != null;
        }
        /// <summary>
        /// Maximum becomes the number of objects in the attribute's object set; Minimum stays as it
        /// was.
        /// </summary>
        void OnNbrKeysValueChanged(object sender, EventArgs e)
        {
            object value = (sender as IArgumentEditor).Value;
            if (value is IAttribute)
            {
                m_numericUpDown.Maximum = (value as IAttribute).ObjectSet.Objects.Count;
            }
            Enabled = value != null;
        }
        #endregion
        #region Overrides
        /// <summary>
        /// The constructor takes the designer's spin box out of Controls, so the first paint builds
        /// a new one, copies layout, bounds, places, step and value into it, hooks its ValueChanged
        /// and adds it. Later paints find it present and do nothing, and any settings made before
        /// the first paint live on the detached box and are carried over here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if(!Controls.Contains(m_numericUpDown))
            {
                NumericUpDownEx numericUpDown = new NumericUpDownEx();
                numericUpDown.Anchor = m_numericUpDown.Anchor;
                numericUpDown.Location = m_numericUpDown.Location;
                numericUpDown.Margin = m_numericUpDown.Margin;
                numericUpDown.Name = m_numericUpDown.Name;
                numericUpDown.Size = m_numericUpDown.Size;
                numericUpDown.TabIndex = m_numericUpDown.TabIndex;
                // Bounds, places and step are copied before Value, so the value is set against the
                // final range.
                numericUpDown.Minimum = m_numericUpDown.Minimum;
                numericUpDown.Maximum = m_numericUpDown.Maximum;
                numericUpDown.DecimalPlaces = m_numericUpDown.DecimalPlaces;
                numericUpDown.Increment = m_numericUpDown.Increment;
                numericUpDown.Value = m_numericUpDown.Value;
                numericUpDown.ValueChanged += OnNumericUpDownValueChanged;
                m_numericUpDown = numericUpDown;
                Controls.Add(m_numericUpDown);
            }
        }
        /// <summary>
        /// When decimal places are not fixed, they follow the digits after the point in the
        /// invariant-culture text: 2.50 gives 2 places and a step of 0.01 (unless the step is
        /// fixed), and 3 gives 0 places and a step of 1. Subscribers are then told through
        /// ValueChanged.
        /// </summary>
        private void OnNumericUpDownValueChanged(object sender, EventArgs e)
        {
            if (!m_keepDecimalPlaces)
            {
                string stringValue = m_numericUpDown.Value.ToString(CultureInfo.InvariantCulture);
                if (stringValue.Contains("."))
                {
                    string decimals = stringValue.Substring(stringValue.IndexOf('.') + 1/* '.' counts 1*/);
                    m_numericUpDown.DecimalPlaces = decimals.Length;
                }
                else
                {
                    m_numericUpDown.DecimalPlaces = 0;
                }
                if (!m_keepIncrement)
                {
                    m_numericUpDown.Increment = Convert.ToDecimal(global::System.Math.Pow(10, -m_numericUpDown.DecimalPlaces));
                }
            }
            if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region NumberArgumentEditor(Constructor)
        /// <summary>
        /// numberType decides whether the decimal places may change: Int32, Int64 and UInt64 are
        /// locked to 0, and any other type lets OnNumericUpDownValueChanged adjust them.
        /// </summary>
        public NumberArgumentEditor(Type numberType)
        {
            InitializeComponent();
            // Detached so that OnPaint can swap in a copy that has its ValueChanged handler.
            Controls.Remove(m_numericUpDown);
            // All 96 mantissa bits set at scale 0 give the largest-magnitude decimals, so the box
            // starts with the widest range until SetMethod or a dependency handler narrows it.
            m_numericUpDown.Minimum = new decimal(-1, -1, -1, true, 0);
            m_numericUpDown.Maximum = new decimal(-1, -1, -1, false, 0);
            m_keepDecimalPlaces = false;
            m_keepIncrement = false;
            if (numberType == typeof(Int32) ||
                numberType == typeof(UInt64) ||
                numberType == typeof(Int64))
            {
                m_numericUpDown.DecimalPlaces = 0;
                m_keepDecimalPlaces = true;
            }
        }
        #endregion

        #region Designer Code
        private void InitializeComponent()
        {
            this.m_numericUpDown = new global::System.Windows.Forms.NumericUpDownEx();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // m_numericUpDown
            // 
            this.m_numericUpDown.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_numericUpDown.Location = new global::System.Drawing.Point(0, 0);
            this.m_numericUpDown.Margin = new global::System.Windows.Forms.Padding(0);
            this.m_numericUpDown.Name = "m_numericUpDown";
            this.m_numericUpDown.Size = new global::System.Drawing.Size(138, 20);
            this.m_numericUpDown.TabIndex = 0;
            // 
            // NumberArgumentEditor
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_numericUpDown);
            this.Name = "NumberArgumentEditor";
            this.Size = new global::System.Drawing.Size(140, 20);
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDown)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
