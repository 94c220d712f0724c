/*
 * Lets the user pick how a viewable maps image values to screen values: either the viewable's
 * default (no map) or a chosen linear, logarithmic, gamma or modulo map. The viewable's
 * ImageToScreenMap property is read and written by reflection. UpdateControls copies the
 * viewable's current map into the radio buttons and combo box. The radio button, combo and gamma
 * spinner handlers build a new map from the selection and write it back. UpdateControlStates
 * enables the function and gamma inputs from whatever map the viewable then holds. While
 * SuspendUpdate is true the control stops following the viewable's Invalidated event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Jaltevio.System;
using Jaltevio.Windows;

namespace Jaltevio.Images
{
	public class ImageToScreenMapSelectionView : UserControl,
		ISuspendUpdate, IPropertyChangeEvents
	{
		public enum ModeEnum
		{
			mDefault,
			mLinear,
			mLogarithmic,
			mGamma,
			mModulo
		}
	
		#region Members
	
		/// <summary>
		/// Last gamma accepted by the Gamma setter, starting at 1.0; it is the fallback when a
		/// non-positive gamma is assigned.
		/// </summary>
		private double m_gamma = 1.0;

		/// <summary>
		/// Only the IViewable constructor sets this, and every member that reads or writes the map
		/// goes through it.
		/// </summary>
		private IViewable m_viewable;

		/// <summary>
		/// Both weak delegate lists are created on the first add, so raising code must check for
		/// null.
		/// </summary>
		private WeakMulticastDelegate m_propertyChanging = null;
		private WeakMulticastDelegate m_propertyChanged = null;
		private bool m_suspendUpdate = false;

		private global::System.Windows.Forms.RadioButton m_radioButtonOverrideDefault;
		private global::System.Windows.Forms.RadioButton m_radioButtonUseDefault;
		private global::System.Windows.Forms.Label m_labelFunction;
		private Jaltevio.System.EnumComboBox m_comboBoxFunction;
		private global::System.Windows.Forms.Label m_labelGamma;
		private Jaltevio.System.AutoDecimalPlacesNumericUpDown m_numericUpDownGamma;
		private global::System.ComponentModel.IContainer components = null;

		#endregion

		#region Properties

		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			remove
			{
				if (m_propertyChanging != null) m_propertyChanging.Remove(value);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
				m_propertyChanged.Add(value);
			}
			remove
			{
				if (m_propertyChanged != null) m_propertyChanged.Remove(value);
			}
		}

		/// <summary>
		/// Suspending unsubscribes from the viewable's Invalidated event. Resuming resubscribes and
		/// calls UpdateControls at once, so changes made to the map while suspended still show.
		/// Setting the same value twice is ignored, which keeps the handler from being attached
		/// twice.
		/// </summary>
		public bool SuspendUpdate
		{
			get { return m_suspendUpdate; }
			set
			{
				if (m_suspendUpdate == value) return;

				m_suspendUpdate = value;
				if (m_suspendUpdate)
				{
					m_viewable.Invalidated -= new Jaltevio.Windows.InvalidateEventHandler(OnViewableInvalidated);
				}
				else
				{
					m_viewable.Invalidated += new Jaltevio.Windows.InvalidateEventHandler(OnViewableInvalidated);
					UpdateControls();
				}
			}
		}

		/// <summary>
		/// Reads mDefault whenever "use default" is checked, regardless of the combo. Otherwise it
		/// returns the combo's value. Setting a non-default mode checks the override button and
		/// selects that value in the combo. Those control changes fire the handlers, which write a
		/// matching map to the viewable.
		/// </summary>
		public ModeEnum Mode
		{
			get
			{
				return m_radioButtonUseDefault.Checked ? ModeEnum.mDefault : (ModeEnum)m_comboBoxFunction.SelectedValue;
			}
			set
			{
				m_radioButtonUseDefault.Checked = (value == ModeEnum.mDefault);
				m_radioButtonOverrideDefault.Checked = !m_radioButtonUseDefault.Checked;
				if (m_radioButtonOverrideDefault.Checked)
				{
					m_comboBoxFunction.SelectedValue = value;
				}
			}
		}

		public double Gamma
		{
			get { return (double)m_numericUpDownGamma.Value; }
			set
			{
				// A value of zero or below reassigns the last good gamma. For example, with
				// m_gamma 1.5, Gamma = -2 puts 1.5 back into the spinner.
				if (value <= 0.0) Gamma = m_gamma;
				else
				{
					m_numericUpDownGamma.Value = (decimal)value;
					m_gamma = value;

					// Only when the combo is in gamma mode is the viewable's current map also
					// updated in place, without creating a new map.
					if (Mode == ModeEnum.mGamma) (GetImageToScreenMap() as GammaImageToScreenMap).Gamma = m_gamma;
				}
			}
		}

		#endregion

		#region Construction/Destruction

		public ImageToScreenMapSelectionView()
		{
			InitializeComponent();
		}

		public ImageToScreenMapSelectionView(IViewable viewable) : this()
		{
			m_viewable = viewable;

			// The combo needs its enum type before UpdateControls can select a ModeEnum value in
			// it.
			m_comboBoxFunction.Type = typeof(ModeEnum);

			// This initial sync runs before the handlers below are attached, so setting the
			// controls from the viewable does not write a new map back to it.
			UpdateControls();

			m_radioButtonOverrideDefault.CheckedChanged += new EventHandler(OnRadioButtonOverrideDefaultCheckedChanged);
			m_comboBoxFunction.SelectedIndexChanged += new EventHandler(OnComboBoxFunctionSelectedIndexChanged);
			m_numericUpDownGamma.ValueChanged += new EventHandler(OnNumericUpDownGammaValueChanged);
			m_viewable.Invalidated += new Jaltevio.Windows.InvalidateEventHandler(OnViewableInvalidated);
		}

		#endregion

		#region Eventhandler

		/// <summary>
		/// Toggling the radio pair rebuilds the map from the current selection. Switching to
		/// default writes null, which returns the viewable to its own mapping.
		/// </summary>
		private void OnRadioButtonOverrideDefaultCheckedChanged(object sender, EventArgs e)
		{
			SetImageToScreenMap(GetSelectedImageToScreenMap());
		}

		private void OnComboBoxFunctionSelectedIndexChanged(object sender, EventArgs e)
		{
			SetImageToScreenMap(GetSelectedImageToScreenMap());
		}

		/// <summary>
		/// Goes through the Gamma property so that a non-positive value is rejected and an active
		/// gamma map follows the spinner. Then listeners are told that Gamma changed.
		/// </summary>
		private void OnNumericUpDownGammaValueChanged(object sender, EventArgs e)
		{
			Gamma = (double)m_numericUpDownGamma.Value;
			if (m_propertyChanged != null) m_propertyChanged.Invoke(this, new PropertyChangedEventArgs("Gamma", 0));
		}

		private void OnViewableInvalidated(object sender, IInvalidateEventArgs e)
		{
			UpdateControls();
		}

		#endregion

		#region Private

		/// <summary>
		/// Moves state from the viewable into the controls, the reverse direction of
		/// SetImageToScreenMap. A null map means "use default", and the combo is then left
		/// unchanged.
		/// </summary>
		private void UpdateControls()
		{
			IImageToScreenMap imageToScreenMap = GetImageToScreenMap();

			m_radioButtonUseDefault.Checked = (imageToScreenMap == null);
			m_radioButtonOverrideDefault.Checked = !m_radioButtonUseDefault.Checked;
			if (imageToScreenMap != null)
			{
				// The selection follows the type of the map the viewable holds, with linear as the
				// fallback for any other map.
				if (imageToScreenMap is LogImageToScreenMap) m_comboBoxFunction.SelectedValue = ModeEnum.mLogarithmic;
				else if (imageToScreenMap is GammaImageToScreenMap) m_comboBoxFunction.SelectedValue = ModeEnum.mGamma;
				else if (imageToScreenMap is ModuloImageToScreenMap) m_comboBoxFunction.SelectedValue = ModeEnum.mModulo;
				else m_comboBoxFunction.SelectedValue = ModeEnum.mLinear;
			}
			UpdateControlStates();
		}

		/// <summary>
		/// Looks up a public instance property named ImageToScreenMap on the viewable's runtime
		/// type. The result is taken with "as", so a null value, or one that is not an
		/// IImageToScreenMap, yields null.
		/// </summary>
		private IImageToScreenMap GetImageToScreenMap()
		{
			return m_viewable.GetType().InvokeMember("ImageToScreenMap", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, m_viewable, null) as IImageToScreenMap;
		}

		/// <summary>
		/// After writing the map, the enabled states are rebuilt from what the viewable now reports
		/// rather than from the map passed in.
		/// </summary>
		private void SetImageToScreenMap(IImageToScreenMap imageToScreenMap)
		{
			m_viewable.GetType().InvokeMember("ImageToScreenMap", BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty,
				null, m_viewable, new object[] { imageToScreenMap });

			UpdateControlStates();
		}

		/// <summary>
		/// Each call creates a new map instance. The gamma map takes the spinner's current value.
		/// Null comes back when "use default" is checked or when the combo shows mDefault.
		/// </summary>
		private IImageToScreenMap GetSelectedImageToScreenMap()
		{
			if (m_radioButtonOverrideDefault.Checked)
			{
				if ((ModeEnum)m_comboBoxFunction.SelectedValue == ModeEnum.mLinear) return new LinearImageToScreenMap();
				if ((ModeEnum)m_comboBoxFunction.SelectedValue == ModeEnum.mLogarithmic) return new LogImageToScreenMap();
				if ((ModeEnum)m_comboBoxFunction.SelectedValue == ModeEnum.mGamma) return new GammaImageToScreenMap((double)m_numericUpDownGamma.Value);
				if ((ModeEnum)m_comboBoxFunction.SelectedValue == ModeEnum.mModulo) return new ModuloImageToScreenMap();
			}
			return null;
		}

		/// <summary>
		/// The function inputs are enabled only while a map is set. The gamma inputs are enabled
		/// only while that map is a gamma map, and the spinner is then loaded with that map's
		/// gamma.
		/// </summary>
		private void UpdateControlStates()
		{
			IImageToScreenMap imageToScreenMap = GetImageToScreenMap();
			GammaImageToScreenMap gammaImageToScreenMap = imageToScreenMap as GammaImageToScreenMap;

			m_radioButtonUseDefault.Checked = (imageToScreenMap == null);
			m_radioButtonOverrideDefault.Checked = !m_radioButtonUseDefault.Checked;

			m_labelFunction.Enabled = (imageToScreenMap != null);
			m_comboBoxFunction.Enabled = (imageToScreenMap != null);
			
			m_labelGamma.Enabled = (gammaImageToScreenMap != null);
			m_numericUpDownGamma.Enabled = (gammaImageToScreenMap != null);
			if (gammaImageToScreenMap != null) m_numericUpDownGamma.Value = (decimal)gammaImageToScreenMap.Gamma;
		}

		#endregion

		#region Disposing
		
		/// <summary>
		/// Releases the designer's component container along with the base control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ImageToScreenMapSelectionView));
			m_radioButtonOverrideDefault = new global::System.Windows.Forms.RadioButton();
			m_radioButtonUseDefault = new global::System.Windows.Forms.RadioButton();
			m_labelFunction = new global::System.Windows.Forms.Label();
			m_comboBoxFunction = new Jaltevio.System.EnumComboBox();
			m_labelGamma = new global::System.Windows.Forms.Label();
			m_numericUpDownGamma = new Jaltevio.System.AutoDecimalPlacesNumericUpDown();
			((global::System.ComponentModel.ISupportInitialize)(m_numericUpDownGamma)).BeginInit();
			SuspendLayout();
			// 
			// m_radioButtonOverrideDefault
			// 
			resources.ApplyResources(m_radioButtonOverrideDefault, "m_radioButtonOverrideDefault");
			m_radioButtonOverrideDefault.Name = "m_radioButtonOverrideDefault";
			m_radioButtonOverrideDefault.TabStop = true;
			m_radioButtonOverrideDefault.UseVisualStyleBackColor = true;
			// 
			// m_radioButtonUseDefault
			// 
			resources.ApplyResources(m_radioButtonUseDefault, "m_radioButtonUseDefault");
			m_radioButtonUseDefault.Name = "m_radioButtonUseDefault";
			m_radioButtonUseDefault.TabStop = true;
			m_radioButtonUseDefault.UseVisualStyleBackColor = true;
			// 
			// m_labelFunction
			// 
			resources.ApplyResources(m_labelFunction, "m_labelFunction");
			m_labelFunction.Name = "m_labelFunction";
			// 
			// m_comboBoxFunction
			// 
			m_comboBoxFunction.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			m_comboBoxFunction.FormattingEnabled = true;
			resources.ApplyResources(m_comboBoxFunction, "m_comboBoxFunction");
			m_comboBoxFunction.Name = "m_comboBoxFunction";
			m_comboBoxFunction.Type = null;
			// 
			// m_labelGamma
			// 
			resources.ApplyResources(m_labelGamma, "m_labelGamma");
			m_labelGamma.Name = "m_labelGamma";
			// 
			// m_numericUpDownGamma
			// 
			m_numericUpDownGamma.IntegralIncrement = 1;
			resources.ApplyResources(m_numericUpDownGamma, "m_numericUpDownGamma");
			m_numericUpDownGamma.MaxDecimalPlaces = -1;
			m_numericUpDownGamma.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			m_numericUpDownGamma.MinDecimalPlaces = 0;
			m_numericUpDownGamma.Name = "m_numericUpDownGamma";
			m_numericUpDownGamma.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// ImageToScreenMapSelectionView
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(m_numericUpDownGamma);
			Controls.Add(m_labelGamma);
			Controls.Add(m_comboBoxFunction);
			Controls.Add(m_labelFunction);
			Controls.Add(m_radioButtonOverrideDefault);
			Controls.Add(m_radioButtonUseDefault);
			Name = "ImageToScreenMapSelectionView";
			((global::System.ComponentModel.ISupportInitialize)(m_numericUpDownGamma)).EndInit();
			ResumeLayout(false);
			PerformLayout();

		}
		#endregion
	}
}
