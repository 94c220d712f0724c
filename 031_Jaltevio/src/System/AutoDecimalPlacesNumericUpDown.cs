/*
 * A numeric up-down that sets its DecimalPlaces from the digits after the separator in the text or
 * value it receives, clamped between MinDecimalPlaces and MaxDecimalPlaces, and keeps Increment at
 * one unit of the last shown digit, or IntegralIncrement when there are no decimals. The Value,
 * Minimum and Maximum setters and both step buttons pass the relevant number through
 * UpdateDecimalPlaces before the base class acts, and typed text reaches it through OnTextChanged.
 * While UpdateDecimalPlaces rewrites the text, m_skipEvent is held true so OnTextChanged does not
 * run it again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jaltevio.System
{
	public class AutoDecimalPlacesNumericUpDown : NumericUpDownEx
	{
		private int m_integralIncrement = 1;
		private bool m_skipEvent = false;

		private int m_minDecimalPlaces = 0;
		/// <summary>
		/// A negative value means no upper bound, because UpdateDecimalPlaces applies the maximum
		/// only when it is zero or more.
		/// </summary>
		private int m_maxDecimalPlaces = -1;

		#region overlapped properties

		[Category("Behavior")]
		public new decimal Value
		{
			set
			{
				if (value == base.Value)
					return;

				// Decimal keeps its scale in ToString, so 2.50m gives "2.50" and two decimal
				// places, even though the last digit is zero.
				UpdateDecimalPlaces(value.ToString());

				base.Value = value;
			}
			get
			{
				return base.Value;
			}
		}

		[Category("Behavior")]
		public new decimal Minimum
		{
			set
			{
				if (value == base.Minimum)
					return;

				// The digits of the new minimum are used only when the current value lies below
				// it.
				if (Value < value)
				{
					UpdateDecimalPlaces(value.ToString());
				}

				base.Minimum = value;
			}
			get
			{
				return base.Minimum;
			}
		}

		[Category("Behavior")]
		public new decimal Maximum
		{
			set
			{
				if (value == base.Maximum)
					return;

				if (Value > value)
				{
					UpdateDecimalPlaces(value.ToString());
				}

				base.Maximum = value;
			}
			get
			{
				return base.Maximum;
			}
		}

		[Category("Behavior")]
		public int IntegralIncrement
		{
			set
			{
				m_integralIncrement = value;
			}
			get
			{
				return m_integralIncrement;
			}
		}

		[Category("Behavior")]
		public new int DecimalPlaces
		{
			set
			{
				base.DecimalPlaces = value;
				// For example, DecimalPlaces 2 gives an Increment of 0.01.
				Increment = (DecimalPlaces == 0) ? m_integralIncrement : PowerOf10(DecimalPlaces);
			}
			get
			{
				return base.DecimalPlaces;
			}
		}

		[Category("Behavior")]
		public int MinDecimalPlaces
		{
			set
			{
				m_minDecimalPlaces = value;
				// Recomputes the digits of the current text under the new bound.
				UpdateDecimalPlaces(this.Text);
			}
			get
			{
				return m_minDecimalPlaces;
			}
		}

		[Category("Behavior")]
		public int MaxDecimalPlaces
		{
			set
			{
				m_maxDecimalPlaces = value;
				UpdateDecimalPlaces(this.Text);
			}
			get
			{
				return m_maxDecimalPlaces;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private new decimal Increment
		{
			set
			{
				base.Increment = value;
			}
			get
			{
				return base.Increment;
			}
		}

		#endregion

		#region overlapped events

		public override void UpButton()
		{
			// When a step would pass Maximum, the digits come from Maximum first. Example: Value
			// 9, Maximum 9.75 and no decimals gives two places and Increment 0.01 before the base
			// step runs.
			if (Value < Maximum && Value + Increment > Maximum)
			{
				UpdateDecimalPlaces(Maximum.ToString());
			}

			base.UpButton();
		}

		public override void DownButton()
		{
			if (Value > Minimum && Value - Increment < Minimum)
			{
				UpdateDecimalPlaces(Minimum.ToString());
			}

			base.DownButton();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (m_skipEvent)
				return;

			UpdateDecimalPlaces(this.Text);

			base.OnTextChanged (e);
		}

		#endregion

		private void UpdateDecimalPlaces(string text)
		{
			// Commas count as the separator too, and only the first separator counts: "3,125"
			// yields 3 decimal places.
			int dotIndex = text.Replace(",", ".").IndexOf(".");
			int decimalPlaces = dotIndex == -1 ? 0 : text.Substring(dotIndex + 1).Length;

			if (m_maxDecimalPlaces >= 0)
				decimalPlaces = global::System.Math.Min(decimalPlaces, m_maxDecimalPlaces);

			decimalPlaces = global::System.Math.Max(decimalPlaces, m_minDecimalPlaces);

			// An unchanged digit count returns here, so the text is left alone.
			if (decimalPlaces == DecimalPlaces)
				return;

			// m_skipEvent is true inside this block, so the Text assignment below does not
			// re-enter through OnTextChanged.
			using (new PropertyRestore(this, typeof(AutoDecimalPlacesNumericUpDown), "m_skipEvent", true))
			{
				Increment = (decimalPlaces == 0) ? m_integralIncrement : PowerOf10(decimalPlaces);
				DecimalPlaces = decimalPlaces;

				decimal decimalValue;
				// Only text that parses as a decimal is written back; other input is not
				// reassigned.
				bool isDecimal = decimal.TryParse(text, out decimalValue);
				if (isDecimal)
				{
					this.Text = text;
				}
			}
		}

		private decimal PowerOf10(int minusExponent)
		{
			// Divides one by ten once per step, so 3 gives 0.001; zero or a negative count gives
			// 1.
			decimal result = decimal.One;

			for (int i = 0; i < minusExponent; i++)
				result = result / (new decimal(10));

			return result;
		}
	}
}
