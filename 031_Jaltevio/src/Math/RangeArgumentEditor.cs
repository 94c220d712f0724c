/*
 * Edits an IRange or IRangeD argument with two numeric up-downs, one for the minimum and one for
 * the maximum. SetMethod reads the RangeAttribute for this argument to find fixed limits and an
 * optional bounds-provider argument, then creates a value of the parameter's type from the
 * up-downs. When the bounds provider yields an image, any limit the attribute leaves open comes
 * from the image's data-type range, and the values come from its exact range. Each edit is written
 * into the value object, the other end is read back from it, and ValueChanged is raised.
 */
using Jaltevio.Images;
using Jaltevio.System;
using Jaltevio.System.Functions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jaltevio.Math
{
	[global::Jaltevio.System.Editor(typeof(IRange))]
	[global::Jaltevio.System.Editor(typeof(IRangeD))]
	public class RangeArgumentEditor : UserControl, IArgumentEditor
	{
		/// <summary>
		/// Holds an IRange, an IRangeD or null.
		/// </summary>
		private object m_value;
		private RangeAttribute m_rangeAttribute;
		private WeakMulticastDelegate m_valueChanged;
		private AutoDecimalPlacesNumericUpDown m_numericUpDownMin;
		private AutoDecimalPlacesNumericUpDown m_numericUpDownMax;
		private global::System.ComponentModel.IContainer components = null;

		public RangeArgumentEditor()
		{
			InitializeComponent();
			m_numericUpDownMin.ValueChanged += new EventHandler(OnNumericUpDownValueChanged);
			m_numericUpDownMax.ValueChanged += new EventHandler(OnNumericUpDownValueChanged);
		}

		#region IArgumentEditor Members

		public event EventHandler ValueChanged
		{
			add
			{
				if (m_valueChanged == null) m_valueChanged = new WeakMulticastDelegate();
				m_valueChanged.Add(value);
			}
			remove
			{
				if (m_valueChanged != null) m_valueChanged.Remove(value);
			}
		}

		public object Value
		{
			get { return m_value; }
			set
			{
				if (value == Value) return;
				// The value is assumed to raise property events; any other object throws
				// InvalidCastException here.
				if (m_value != null)
				{
					((IPropertyChangeEvents)m_value).PropertyChanged -= new PropertyChangedEventHandler(this.OnValuePropertyChanged);
				}
				// A non-null value of any other type leaves m_value as it was.
				if (value is IRange)
				{
					m_value = (IRange)value;
				}
				else if (value is IRangeD || value == null)
				{
					m_value = (IRangeD)value;
				}
				if (m_value != null)
				{
					((IPropertyChangeEvents)m_value).PropertyChanged += new PropertyChangedEventHandler(this.OnValuePropertyChanged);
				}
				if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
			}
		}

		public void SetMethod(FunctionView.Method method, int argIndex)
		{
			int boundsArgIndex = -1;
			object[] attributes = method.MethodInfo.GetCustomAttributes(typeof(RangeAttribute), false);
			// The first attribute matching this argument is used.
			foreach (RangeAttribute attribute in attributes)
			{
				if (attribute.ArgumentIndex == argIndex)
				{
					m_rangeAttribute = attribute;
					boundsArgIndex = attribute.BoundsProviderArgumentIndex;
					break;
				}
			}
			if (boundsArgIndex != -1)
			{
				method.Editor(boundsArgIndex).ValueChanged += new EventHandler(OnBoundsProviderValueChanged);
			}
			if (m_rangeAttribute != null)
			{
				if (m_rangeAttribute.m_minimum != null)
				{
					// work around: cannot set sequentially, see implementation
					m_numericUpDownMin.Minimum = m_numericUpDownMax.Minimum = (decimal)m_rangeAttribute.Minimum;
				}
				if (m_rangeAttribute.m_maximum != null)
				{
					// work around: cannot set sequentially, see implementation
					m_numericUpDownMin.Maximum = m_numericUpDownMax.Maximum = (decimal)m_rangeAttribute.Maximum;
				}
			}

			// TYPE SAFETY
			if (method.Parameters[argIndex].ParameterType == typeof(IRange))
			{
				// Assigned to the field directly, so no ValueChanged is raised here; the
				// decimal-to-long casts truncate fractions.
				m_value = new Math.Range((long)m_numericUpDownMin.Value, (long)m_numericUpDownMax.Value);
			}
			else if (method.Parameters[argIndex].ParameterType == typeof(IRangeD))
			{
				m_value = new Math.RangeD((double)m_numericUpDownMin.Value, (double)m_numericUpDownMax.Value);
			}

			// With a bounds provider, the editor stays disabled until that provider yields a
			// value.
			Enabled = boundsArgIndex < 0;
		}
		#endregion

		private void OnValuePropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Subscribed only when a matching attribute was found, so m_rangeAttribute is non-null
		/// here.
		/// </summary>
		private void OnBoundsProviderValueChanged(object sender, EventArgs e)
		{
			object value = (sender as IArgumentEditor).Value;
			if (value is IImage)
			{
				RangeEstimator rangeEstimator = new DataTypeRangeEstimator();
				IIntervalD dataTypeRange = rangeEstimator.GetRange(value);

				// Data-type limits are clamped to decimal's range, because casting a larger double
				// to decimal throws OverflowException: a range of ±1.8e308 becomes about ±7.9e28.
				double dMin = (double)decimal.MinValue;
				double dMax = (double)decimal.MaxValue;
				if (m_rangeAttribute.m_minimum == null)
				{
					// work around: cannot set sequentially, see implementation
					m_numericUpDownMin.Minimum = m_numericUpDownMax.Minimum = (decimal)global::System.Math.Max(dMin, dataTypeRange[0].Minimum);
				}
				if (m_rangeAttribute.m_maximum == null)
				{
					// work around: cannot set sequentially, see implementation
					m_numericUpDownMin.Maximum = m_numericUpDownMax.Maximum = (decimal)global::System.Math.Min(dMax, dataTypeRange[0].Maximum);
				}

				RangeEstimator exactRangeEstimator = new ExactRangeEstimator();
				IIntervalD exactRange = exactRangeEstimator.GetRange(value);
				// Band 0's exact range is clamped into the limits: an exact 12..300 with limits
				// 0..255 gives 12..255. Each assignment can trigger OnNumericUpDownValueChanged.
				m_numericUpDownMin.Value = (decimal)global::System.Math.Max((double)m_numericUpDownMin.Minimum, global::System.Math.Min((double)m_numericUpDownMin.Maximum, exactRange[0].Minimum));
				m_numericUpDownMax.Value = (decimal)global::System.Math.Max((double)m_numericUpDownMax.Minimum, global::System.Math.Min((double)m_numericUpDownMax.Maximum, exactRange[0].Maximum));
			}
			// A non-null value that is not an image enables the editor without changing limits.
			Enabled = value != null;
		}

		private void OnNumericUpDownValueChanged(object sender, EventArgs e)
		{
			// Tag 0 marks the minimum box and Tag 1 the maximum box, as set in
			// InitializeComponent.
			if ((int)(sender as Control).Tag == 0)
			{
				if (m_value is IRange)
				{
					(m_value as IRange).Minimum = (long)((sender as NumericUpDownEx).Value);
					// Assigning the other box's Value re-enters this handler only if that value
					// actually changes.
					m_numericUpDownMax.Value = (decimal)(m_value as IRange).Maximum; // protect from Minimum value above max
				}
				else if (m_value is IRangeD)
				{
					(m_value as IRangeD).Minimum = (double)((sender as NumericUpDownEx).Value);
					m_numericUpDownMax.Value = (decimal)(m_value as IRangeD).Maximum; // protect from Minimum value above max
				}
			}
			else if ((int)(sender as Control).Tag == 1)
			{
				if (m_value is IRange)
				{
					(m_value as IRange).Maximum = (long)((sender as NumericUpDownEx).Value);
					m_numericUpDownMin.Value = (decimal)(m_value as IRange).Minimum; // protect from Maximum value below min
				}
				else if (m_value is IRangeD)
				{
					(m_value as IRangeD).Maximum = (double)((sender as NumericUpDownEx).Value);
					m_numericUpDownMin.Value = (decimal)(m_value as IRangeD).Minimum; // protect from Maximum value below min
				}
			}
			// Raised after every box change, including each nested call caused by reading back the
			// other end.
			if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both boxes start with limits 0..255, with the maximum box at 255.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_numericUpDownMin = new AutoDecimalPlacesNumericUpDown();
			this.m_numericUpDownMax = new AutoDecimalPlacesNumericUpDown();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownMin)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownMax)).BeginInit();
			this.SuspendLayout();
			// 
			// m_numericUpDownMin
			// 
			this.m_numericUpDownMin.Location = new global::System.Drawing.Point(1, 0);
			this.m_numericUpDownMin.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.m_numericUpDownMin.Name = "m_numericUpDownMin";
			this.m_numericUpDownMin.Size = new global::System.Drawing.Size(68, 20);
			this.m_numericUpDownMin.TabIndex = 0;
			this.m_numericUpDownMin.Tag = 0;
			// 
			// m_numericUpDownMax
			// 
			this.m_numericUpDownMax.Location = new global::System.Drawing.Point(73, 0);
			this.m_numericUpDownMax.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.m_numericUpDownMax.Name = "m_numericUpDownMax";
			this.m_numericUpDownMax.Size = new global::System.Drawing.Size(68, 20);
			this.m_numericUpDownMax.TabIndex = 1;
			this.m_numericUpDownMax.Tag = 1;
			this.m_numericUpDownMax.Value = new decimal(new int[] { 255, 0, 0, 0 });
			// 
			// RangeDEditor
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_numericUpDownMax);
			this.Controls.Add(this.m_numericUpDownMin);
			this.Name = "RangeDEditor";
			this.Size = new global::System.Drawing.Size(150, 20);
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownMin)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownMax)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
