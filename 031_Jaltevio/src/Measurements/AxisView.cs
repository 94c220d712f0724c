/*
 * Edits one axis setting in a Windows Forms control: a positive number paired with a unit picked
 * from a unit collection. The Units setter fills the combo box and selects its first item, and the
 * combo's SelectedValueChanged handler passes the selection to the Unit setter. Unit and Value
 * changes go through PropertyChangeEventsHelper.Assign with the listener lists, naming SetUnit or
 * SetValue to store the value and update the controls. Typed text is checked on Validating, shown
 * through the ErrorProvider and the Error property, and committed on Validated or when Return is
 * pressed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Jaltevio;
using Jaltevio.System;
using Jaltevio.Geometry;

namespace Jaltevio.Measurements
{
	internal class AxisView : global::System.Windows.Forms.UserControl, IPropertyChangeEvents
	{
		public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// The listener list is created on the first subscription, so removing a handler
				// before any subscription does nothing.
				if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			remove
			{
				if (m_propertyChanging != null) m_propertyChanging.Remove(value);
			}
		}
		public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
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

		WeakMulticastDelegate m_propertyChanging;
		WeakMulticastDelegate m_propertyChanged;

		/// <summary>
		/// Every new AxisView copies these values in its field initializers, so changes made
		/// through the static DefaultValues affect only controls created afterwards.
		/// </summary>
		public class DefaultValuesClass
		{
			public AxisEnum Axis
			{
				get
				{
					return m_axis;
				}
				set
				{
					m_axis = value;
				}
			}
			public IUnitCollection Units
			{
				get
				{
					return m_units;
				}
				set
				{
					m_units = value;
				}
			}
			public IUnit Unit
			{
				get
				{
					return m_unit;
				}
				set
				{
					m_unit = value;
				}
			}
			public double Value
			{
				get
				{
					return m_value;
				}
				set
				{
					m_value = value;
				}
			}

			AxisEnum m_axis = AxisEnum.X;
			IUnitCollection m_units = Globals.Units;
			/// <summary>
			/// The default unit is the first entry of Globals.Units.
			/// </summary>
			IUnit m_unit = Globals.Units[0];
			double m_value = 1.0;
		}
		IUnitCollection m_units = DefaultValues.Units;
		AxisEnum m_axis = DefaultValues.Axis;
		double m_value = DefaultValues.Value;
		IUnit m_unit = DefaultValues.Unit;

		public AxisView()
		{
			this.InitializeComponent();
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IUnitCollection Units
		{
			get
			{
				return m_units;
			}
			set
			{
				// A null collection falls back to the default one, and an empty one throws before
				// any field or control changes.
				if (value == null) value = DefaultValues.Units;
				if (value.Count == 0)
				{
					throw new Jaltevio.System.Exception(Library.LocalizedString("AxisView.Empty Units collection is not allowed"));
				}

				m_units = value;

				m_comboBoxUnit.Items.Clear();
				foreach (IUnit unit in m_units)
				{
					m_comboBoxUnit.Items.Add(unit);
				}
				// Selecting the first item resets the current unit to Units[0] by way of the combo
				// handler.
				m_comboBoxUnit.SelectedItem = m_comboBoxUnit.Items[0];
			}
		}
		public AxisEnum Axis
		{
			get
			{
				return m_axis;
			}
			set
			{
				// Assigning the current axis returns early, and B is rejected before the label
				// changes.
				if (m_axis == value) return;
				if (value == AxisEnum.B)
				{
					throw new Jaltevio.System.Exception(Library.LocalizedString("AxisView.Axis B is not allowed"));
				}

				m_axis = value;

				// Keeps only the first character of the enum name (X, Y, Z or T).
				m_labelAxisName.Text = m_axis.ToString().Substring(0, 1);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IUnit Unit
		{
			get
			{
				return m_unit;
			}
			set
			{
				if (value == null)
				{
					throw new Jaltevio.System.Exception(Library.LocalizedString("AxisView.Null value is not allowed"));
				}
				if (m_units.Contains(value) == false)
				{
					throw new Jaltevio.System.Exception(Library.LocalizedString("AxisView.Invalid unit (not in Units collection)"));
				}

				// The value is checked against m_units first, so a unit must be in the current
				// collection before it can be selected.
				PropertyChangeEventsHelper.Assign(this, "Unit", "SetUnit", value, m_propertyChanging, m_propertyChanged);
			}
		}

		void SetUnit(IUnit value)
		{
			m_unit = value;

			m_comboBoxUnit.SelectedItem = m_unit;

			// The "px" unit disables the text box and forces the value to 1.0 through the Value
			// setter, so listeners see that change too.
			m_textBoxValue.Enabled = (m_unit != Globals.Units["px"]);
			if (m_textBoxValue.Enabled == false) this.Value = 1.0;
		}

		public double Value
		{
			get
			{
				return m_value;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "Value", "SetValue", value, m_propertyChanging, m_propertyChanged);
			}
		}
		void SetValue(double value)
		{
			// Zero and negative values both throw, and nothing is stored.
			if (value <= 0)
			{
				throw new Jaltevio.System.Exception(Library.LocalizedString("AxisView.Negative values are not allowed"));
			}

			m_value = value;

			// The text is rewritten only when it differs from the formatted value; for example, a
			// committed "2.50" becomes "2.5".
			if (m_textBoxValue.Text != m_value.ToString())
			{
				m_textBoxValue.Text = m_value.ToString();

				// The caret is reset only when the user is not editing the box.
				if (m_textBoxValue.Focused == false)
				{
					m_textBoxValue.SelectionStart = 0;
					m_textBoxValue.SelectionLength = 0;
				}
			}
		}

		static DefaultValuesClass m_defaultValues = new DefaultValuesClass();

		public static DefaultValuesClass DefaultValues
		{
			get
			{
				return m_defaultValues;
			}
		}

		#region m_textBoxValue

		private void OnTextBoxValueKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == 27) // ESC
			{
				// ESC reverts the last edit and then clears the undo buffer, so a second ESC has
				// nothing to revert.
				m_textBoxValue.Undo();
				m_textBoxValue.ClearUndo();
				e.Handled = true;
			}
			if (e.KeyChar == 13) // Return
			{
				// Return calls both handlers directly because pressing it does not move focus, so
				// the normal validation events would not fire.
				this.OnTextBoxValueValidating(this, new CancelEventArgs());
				this.OnTextBoxValueValidated(this, new CancelEventArgs());
				e.Handled = true;
			}
		}

		private void OnTextBoxValueValidated(object sender, EventArgs e)
		{
			// The value is committed only when validation left no error message on the text box.
			if (m_errorProvider.GetError(m_textBoxValue) == "")
			{
				this.Value = double.Parse(m_textBoxValue.Text);
			}
		}

		private void OnTextBoxValueValidating(object sender, global::System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// "0" parses but fails the check and gets the positive-value message, while "abc"
				// throws and gets the numeric message; e.Cancel is never set, so focus can still
				// leave the box.
				double val = double.Parse(m_textBoxValue.Text);
				if (val > 0)
				{
					this.SetError(null);
				}
				else
				{
					this.SetError(Library.LocalizedString("AxisView.Positive value expected"));
				}
			}
			catch (global::System.Exception)
			{
				this.SetError(Library.LocalizedString("AxisView.Numeric value expected"));
			}
		}

		#endregion

		#region m_comboBoxUnit

		private void OnComboBoxUnitSelectedValueChanged(object sender, EventArgs e)
		{
			// A selection that is not an IUnit becomes null, and the Unit setter throws on it.
			this.Unit = m_comboBoxUnit.SelectedItem as IUnit;			
		}

		#endregion

		string m_error;

		public string Error
		{
			get
			{
				return m_error;
			}
		}

		void SetError(string value)
		{
			string oldValue = m_error;
			m_error = value;
			m_errorProvider.SetError(m_textBoxValue, m_error);

			// Only PropertyChanged is raised for Error, with the previous message as the old
			// value.
			PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "Error", oldValue);
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed components are released here, and only when disposing is true.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		global::System.Windows.Forms.Label m_labelAxisName;
		global::System.Windows.Forms.Label m_labelResolution;
		global::System.Windows.Forms.TextBox m_textBoxValue;
		global::System.Windows.Forms.ComboBox m_comboBoxUnit;
		global::System.Windows.Forms.ErrorProvider m_errorProvider;

		private global::System.ComponentModel.IContainer components = null;

		void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(Jaltevio.Measurements.AxisView));
			this.m_labelAxisName = new global::System.Windows.Forms.Label();
			this.m_labelResolution = new global::System.Windows.Forms.Label();
			this.m_textBoxValue = new global::System.Windows.Forms.TextBox();
			this.m_comboBoxUnit = new global::System.Windows.Forms.ComboBox();
			this.m_errorProvider = new global::System.Windows.Forms.ErrorProvider(this.components);
			((global::System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// m_labelAxisName
			// 
			this.m_labelAxisName.AccessibleDescription = null;
			this.m_labelAxisName.AccessibleName = null;
			resources.ApplyResources(this.m_labelAxisName, "m_labelAxisName");
			this.m_errorProvider.SetError(this.m_labelAxisName, resources.GetString("m_labelAxisName.Error"));
			this.m_labelAxisName.Font = null;
			this.m_errorProvider.SetIconAlignment(this.m_labelAxisName, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelAxisName.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelAxisName, ((int)(resources.GetObject("m_labelAxisName.IconPadding"))));
			this.m_labelAxisName.Name = "m_labelAxisName";
			// 
			// m_labelResolution
			// 
			this.m_labelResolution.AccessibleDescription = null;
			this.m_labelResolution.AccessibleName = null;
			resources.ApplyResources(this.m_labelResolution, "m_labelResolution");
			this.m_errorProvider.SetError(this.m_labelResolution, resources.GetString("m_labelResolution.Error"));
			this.m_labelResolution.Font = null;
			this.m_errorProvider.SetIconAlignment(this.m_labelResolution, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelResolution.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelResolution, ((int)(resources.GetObject("m_labelResolution.IconPadding"))));
			this.m_labelResolution.Name = "m_labelResolution";
			// 
			// m_textBoxValue
			// 
			this.m_textBoxValue.AccessibleDescription = null;
			this.m_textBoxValue.AccessibleName = null;
			resources.ApplyResources(this.m_textBoxValue, "m_textBoxValue");
			this.m_textBoxValue.BackgroundImage = null;
			this.m_errorProvider.SetError(this.m_textBoxValue, resources.GetString("m_textBoxValue.Error"));
			this.m_textBoxValue.Font = null;
			this.m_errorProvider.SetIconAlignment(this.m_textBoxValue, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_textBoxValue.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_textBoxValue, ((int)(resources.GetObject("m_textBoxValue.IconPadding"))));
			this.m_textBoxValue.MinimumSize = new global::System.Drawing.Size(45, 20);
			this.m_textBoxValue.Name = "m_textBoxValue";
			this.m_textBoxValue.Validated += new global::System.EventHandler(this.OnTextBoxValueValidated);
			this.m_textBoxValue.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.OnTextBoxValueKeyPress);
			this.m_textBoxValue.Validating += new global::System.ComponentModel.CancelEventHandler(this.OnTextBoxValueValidating);
			// 
			// m_comboBoxUnit
			// 
			this.m_comboBoxUnit.AccessibleDescription = null;
			this.m_comboBoxUnit.AccessibleName = null;
			resources.ApplyResources(this.m_comboBoxUnit, "m_comboBoxUnit");
			this.m_comboBoxUnit.BackgroundImage = null;
			this.m_comboBoxUnit.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_errorProvider.SetError(this.m_comboBoxUnit, resources.GetString("m_comboBoxUnit.Error"));
			this.m_comboBoxUnit.Font = null;
			this.m_comboBoxUnit.FormattingEnabled = true;
			this.m_errorProvider.SetIconAlignment(this.m_comboBoxUnit, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_comboBoxUnit.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_comboBoxUnit, ((int)(resources.GetObject("m_comboBoxUnit.IconPadding"))));
			this.m_comboBoxUnit.Name = "m_comboBoxUnit";
			this.m_comboBoxUnit.SelectedValueChanged += new global::System.EventHandler(this.OnComboBoxUnitSelectedValueChanged);
			// 
			// m_errorProvider
			// 
			this.m_errorProvider.ContainerControl = this;
			resources.ApplyResources(this.m_errorProvider, "m_errorProvider");
			// 
			// AxisView
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.m_comboBoxUnit);
			this.Controls.Add(this.m_textBoxValue);
			this.Controls.Add(this.m_labelResolution);
			this.Controls.Add(this.m_labelAxisName);
			this.m_errorProvider.SetError(this, resources.GetString("$this.Error"));
			this.Font = null;
			this.m_errorProvider.SetIconAlignment(this, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.MaximumSize = new global::System.Drawing.Size(0, 27);
			this.MinimumSize = new global::System.Drawing.Size(200, 27);
			this.Name = "AxisView";
			((global::System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
