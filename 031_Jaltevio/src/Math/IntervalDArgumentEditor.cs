/*
 * Edits an interval-valued argument one band at a time: a combo box picks the band and a range
 * trackbar edits that band's part of the value. SetMethod reads the IntervalAttribute for this
 * argument to find which other argument supplies the bounds, and listens to that argument's
 * editor. When that editor yields an image, UpdateAll subscribes to the image, rebuilds the band
 * list, and measures the image with Functions.Range into m_interval, whose entries become the
 * trackbar limits. Value changes, and in-place changes of the value object, are passed to weakly
 * held ValueChanged subscribers, including this control's own OnValueChanged.
 */
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Images.Measurements;
using Jaltevio.System;
using Jaltevio.System.Functions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jaltevio.Math
{
	[global::Jaltevio.System.Editor(typeof(IIntervalD))]
	public class IntervalDArgumentEditor : global::System.Windows.Forms.UserControl, IArgumentEditor
	{
		#region Instance variables

		private IIntervalD m_value = new IntervalD(0);
		private WeakMulticastDelegate m_valueChanged;
		private FunctionView.Method m_method;
		/// <summary>
		/// -1 means no bounds-provider argument; SetMethod sets it from the matching
		/// IntervalAttribute.
		/// </summary>
		private int m_boundsProviderArgIndex = -1;
		/// <summary>
		/// Holds the image currently subscribed to, so HandleBoundsProviderEvents can later
		/// unsubscribe from that same object.
		/// </summary>
		private WeakReference m_boundsProvider = new WeakReference(null);
		private IRangeD m_dummyRange = new RangeD();
		/// <summary>
		/// UpdateBounds wraps its Value assignment in a PropertyRestore on this field with true, so
		/// OnValueChanged does not push that value into the trackbar.
		/// </summary>
		private bool m_skipEvent = false;
		/// <summary>
		/// Designer position, restored after a single-band image moved the trackbar to the top.
		/// </summary>
		private int m_rangeTrackbarTop;
		/// <summary>
		/// Measured range of the current image, indexed by band; it supplies the trackbar limits.
		/// </summary>
		private IIntervalD m_interval;
		private global::System.ComponentModel.IContainer components = null;
		private global::System.Windows.Forms.ComboBox m_comboBoxBand;
		private RangeTrackbarWithText m_rangeTrackbar;

		#endregion

		#region Constructors

		public IntervalDArgumentEditor()
		{
			InitializeComponent();

			// Captured before UpdateControls can move the trackbar.
			m_rangeTrackbarTop = m_rangeTrackbar.Top;
			this.ValueChanged += new EventHandler(OnValueChanged);
			// Stays disabled until the bounds provider yields a non-null value.
			Enabled = false;
		}

		#endregion
		#region Methods

		/// <summary>
		/// On reselection the bounds provider's editor is replayed through OnBoundsProviderChanged;
		/// on deselection the image subscription is dropped so image changes stop reaching this
		/// editor.
		/// </summary>
		private void OnMethodPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Selected")
			{
				if (m_method.Selected)
				{
					if (m_boundsProviderArgIndex != -1)
						OnBoundsProviderChanged(m_method.Editor(m_boundsProviderArgIndex), null);
				}
				else
				{
					HandleBoundsProviderEvents(false);
				}
			}
		}

		private void OnValuePropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
		}

		private void OnValueChanged(object sender, EventArgs e)
		{
			if (m_skipEvent) return;
			m_rangeTrackbar.Value = m_value[SelectedBand];
		}

		/// <summary>
		/// The sender must be an IArgumentEditor; a non-null value that is not an image enables the
		/// control but keeps the old bounds.
		/// </summary>
		private void OnBoundsProviderChanged(object sender, EventArgs e)
		{
			Enabled = (sender as IArgumentEditor).Value != null;

			IImage image = (sender as IArgumentEditor).Value as IImage;
			if (image == null) return;
			UpdateAll(image);
		}

		/// <summary>
		/// "Bitmap" can change band count and format, so everything is rebuilt; "Value" only
		/// re-measures the bounds and reapplies them.
		/// </summary>
		private void OnBoundsProviderPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Bitmap")
			{
				UpdateAll(sender as IImage);
			}
			else if (e.PropertyName == "Value")
			{
				UpdateBounds(sender as IImage);
				OnComboBoxBandSelectedIndexChanged(null, null);
			}
		}

		/// <summary>
		/// Clearing the trackbar value first keeps the old value from clashing with the new limits.
		/// Example: limits move from 0..255 to 1000..2000, so Minimum 1000 is set while Maximum is
		/// still 255, then Maximum 2000, then Minimum 1000 again.
		/// </summary>
		private void OnComboBoxBandSelectedIndexChanged(object sender, EventArgs e)
		{
			m_rangeTrackbar.Value = m_dummyRange;
			m_rangeTrackbar.Minimum = m_interval[SelectedBand].Minimum;
			m_rangeTrackbar.Maximum = m_interval[SelectedBand].Maximum;
			m_rangeTrackbar.Minimum = m_interval[SelectedBand].Minimum; // this is not a bug! any new minimum takes effect only when previous min is less or equal maximum
			m_rangeTrackbar.Value = m_value[SelectedBand];

			// Raised even when the value object is unchanged, so listeners refresh for the newly
			// shown band.
			if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Unsubscribing must come before Target is replaced, or the handler would stay attached to
		/// the previous image.
		/// </summary>
		private void UpdateAll(IImage image)
		{
			// remove handlers
			HandleBoundsProviderEvents(false);
			m_boundsProvider.Target = image;
			// add handlers
			HandleBoundsProviderEvents(true);

			// Saved before UpdateControls clears the items and resets the selection.
			int oldSelectedIndex = m_comboBoxBand.SelectedIndex;
			int bandCount = Jaltevio.Geometry.Helper.BandCount(image.Size);
			UpdateControls(bandCount, image.Format);
			// Bounds are measured before the selection is set, so the SelectedIndexChanged handler
			// finds m_interval ready.
			UpdateBounds(image);
			// Clamps the old selection to the new band count: old index 3 with 2 bands gives
			// Min(1, 3) = 1, and an old -1 gives 0.
			m_comboBoxBand.SelectedIndex = global::System.Math.Max(0, global::System.Math.Min(bandCount - 1, oldSelectedIndex));
		}

		private void UpdateBounds(IImage image)
		{
			Jaltevio.Images.Measurements.Functions.Range(image, out m_interval);
			// When the dimension differs, the value is reset to a clone of the measured interval;
			// the trackbar is refreshed later by the band handler, not by OnValueChanged.
			if (m_interval.Dimension != m_value.Dimension)
			{
				using (new PropertyRestore(this, "m_skipEvent", true))
				{
					this.Value = (m_interval as ICloneable).Clone();
				}
			}
		}

		/// <summary>
		/// Nothing happens if the image has been collected or raises no property events.
		/// </summary>
		private void HandleBoundsProviderEvents(bool handle)
		{
			IPropertyChangeEvents propertyChangeEvents = m_boundsProvider.Target as IPropertyChangeEvents;
			if (propertyChangeEvents != null)
			{
				if (handle)
				{
					propertyChangeEvents.PropertyChanged += new PropertyChangedEventHandler(OnBoundsProviderPropertyChanged);
				}
				else
				{
					propertyChangeEvents.PropertyChanged -= new PropertyChangedEventHandler(OnBoundsProviderPropertyChanged);
				}
			}
		}

		private int SelectedBand
		{
			// -1 (no selection yet) falls back to band 0.
			get { return (m_comboBoxBand.SelectedIndex >= 0 ? m_comboBoxBand.SelectedIndex : 0); }
		}

		private void UpdateControls(int bandCount, IFormat format)
		{
			m_comboBoxBand.Items.Clear();
			// Integer stepping is used when the image's numeric type comes before ntFloat in the
			// enum.
			m_rangeTrackbar.IsInteger = (int)format.NumericType < (int)NumericTypeEnum.ntFloat;

			// One band: a single empty item keeps SelectedIndex 0 valid while the combo is hidden
			// and the trackbar moves up.
			if (bandCount == 1)
			{
				m_comboBoxBand.Items.Add("");
				m_comboBoxBand.Visible = false;
				m_rangeTrackbar.Top = 0;
			}
			else
			{
				if (format is IFixedBandFormat)
				{
					// With fixed band formats the item count comes from BandNames, not from
					// bandCount.
					foreach (LIString name in (format as IFixedBandFormat).BandNames)
						m_comboBoxBand.Items.Add(name.LocalizedString);
				}
				else
				{
					for (int i = 0; i < bandCount; i++)
						m_comboBoxBand.Items.Add(string.Format(Library.LocalizedString("IntervalDArgumentEditor.Band #{0}"), i));
				}

				m_comboBoxBand.Visible = true;
				m_rangeTrackbar.Top = m_rangeTrackbarTop;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_comboBoxBand = new global::System.Windows.Forms.ComboBox();
			this.m_rangeTrackbar = new RangeTrackbarWithText();
			this.SuspendLayout();
			// 
			// m_comboBoxBand
			// 
			this.m_comboBoxBand.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxBand.FormattingEnabled = true;
			this.m_comboBoxBand.Location = new global::System.Drawing.Point(0, 0);
			this.m_comboBoxBand.Name = "m_comboBoxBand";
			this.m_comboBoxBand.Size = new global::System.Drawing.Size(86, 21);
			this.m_comboBoxBand.TabIndex = 2;
			this.m_comboBoxBand.SelectedIndexChanged += new EventHandler(this.OnComboBoxBandSelectedIndexChanged);
			// 
			// m_rangeTrackbar
			// 
			this.m_rangeTrackbar.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_rangeTrackbar.IsInteger = false;
			this.m_rangeTrackbar.Location = new global::System.Drawing.Point(1, 26);
			this.m_rangeTrackbar.MinimumSize = new global::System.Drawing.Size(50, 0);
			this.m_rangeTrackbar.MinimumTrackbarWidth = 50;
			this.m_rangeTrackbar.Name = "m_rangeTrackbar";
			this.m_rangeTrackbar.Size = new global::System.Drawing.Size(158, 42);
			this.m_rangeTrackbar.TabIndex = 3;
			this.m_rangeTrackbar.Align = false;
			this.m_rangeTrackbar.ValidateOnTextChanged = false;
			// 
			// IntervalDArgumentEditor
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = false;
			this.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.m_rangeTrackbar);
			this.Controls.Add(this.m_comboBoxBand);
			this.Name = "IntervalDArgumentEditor";
			this.Size = new global::System.Drawing.Size(159, 71);
			this.ResumeLayout(false);
		}

		#endregion

		#region IArgumentEditor Members

		public event EventHandler ValueChanged
		{
			add
			{
				// Created lazily on the first subscription.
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
				// Reference comparison: assigning the same object raises no event.
				if (m_value == value) return;
				if (m_value is IPropertyChangeEvents)
				{
					(m_value as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnValuePropertyChanged);
				}
				// A value that is not an IIntervalD throws InvalidCastException here; null is
				// accepted.
				m_value = (IIntervalD)value;
				if (m_value is IPropertyChangeEvents)
				{
					(m_value as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnValuePropertyChanged);
				}
				if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
			}
		}

		public void SetMethod(FunctionView.Method method, int argIndex)
		{
			object[] attributes = method.MethodInfo.GetCustomAttributes(typeof(IntervalAttribute), false);
			// No break: if several attributes match this argument, the last one wins.
			foreach (IntervalAttribute attribute in attributes)
			{
				if (attribute.ArgumentIndex == argIndex)
				{
					m_boundsProviderArgIndex = attribute.BoundsProviderArgumentIndex;
				}
			}
			if (m_boundsProviderArgIndex != -1)
			{
				method.Editor(m_boundsProviderArgIndex).ValueChanged += new EventHandler(OnBoundsProviderChanged);
			}

			m_method = method;
			method.PropertyChanged += new PropertyChangedEventHandler(OnMethodPropertyChanged);
		}

		#endregion
	}
}
