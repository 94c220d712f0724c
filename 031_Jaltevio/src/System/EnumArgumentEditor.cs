/*
 * A drop-down list editor for a single enum argument. Each entry is an Item whose text is a
 * localized name or, failing that, the value's name with a lowercase prefix derived from the enum
 * type removed. UpdateComboBox fills the list from Enum.GetValues, keeps only values allowed by a
 * matching EnumAttribute on the method given to SetMethod, drops entries with empty text, then
 * reselects the current Value. Picking an entry assigns Value, which raises ValueChanged;
 * assigning Value selects the matching entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Jaltevio.System.Functions;
using Jaltevio.System.Collections;
using Jaltevio.Windows;

namespace Jaltevio.System
{
	public class EnumArgumentEditor : UserControl, IArgumentEditor
	{
		internal class Item
		{
			private object m_value;
			private string m_enumPrefix;

			public object Value
			{
				get
				{
					return m_value;
				}
			}

			public Item(object value)
			{
				m_value = value;
				m_enumPrefix = EnumArgumentEditor.EnumPrefix(value.GetType());
			}

			public override string ToString()
			{
				// The lookup key is the enum's full type name, a dot and the value name; the
				// plain-name fallback below runs when the lookup returns null.
				string result = Library.LocalizedString(String.Format("{0}.{1}", m_value.GetType().FullName, m_value.ToString()), Localization.TranslationOptionsEnum.toNoDefault);

				if (null == result)
				{
					result = m_value.ToString();

					// Example: for type ColorModeEnum the prefix is "cm", so "cmRed" shows as
					// "Red"; a name no longer than the prefix is kept whole.
					if (result.Length > m_enumPrefix.Length && result.Substring(0, m_enumPrefix.Length) == m_enumPrefix)
					{
						result = result.Substring(m_enumPrefix.Length, result.Length - m_enumPrefix.Length);
					}
				}

				return result;
			}
		}

		#region private stuff

		object m_value;

		Type m_enumType;
		/// <summary>
		/// Null means every enum value is allowed.
		/// </summary>
		List<int> m_allowedValues;

		private WeakMulticastDelegate m_valueChanged;

		#endregion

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

		public object Value
		{
			get
			{
				return m_value;
			}
			set
			{
				// Equal values return early without reselecting or raising the event; null is
				// tested separately because Equals cannot be called on it.
				if (value == null && m_value == null)
					return;

				if (value != null && value.Equals(m_value))
					return;

				m_value = value;
				// FindItem returns null when the value is not listed, which clears the selection.
				m_comboBox.SelectedItem = FindItem(value, m_comboBox, false);

				if (m_valueChanged != null)
					m_valueChanged.Invoke(this, EventArgs.Empty);
			}
		}

		public void SetMethod(FunctionView.Method method, int argIndex)
		{
			object[] methodAttributes = method.MethodInfo.GetCustomAttributes(typeof(EnumAttribute), false);
			if (methodAttributes.Length > 0)
			{
				foreach (EnumAttribute attribute in methodAttributes)
				{
					// The first attribute whose ArgumentIndex matches wins; when none matches, the
					// list stays as it was.
					if (attribute.ArgumentIndex == argIndex)
					{
						m_allowedValues = new List<int>();
						// Allowed values are ints, compared with Convert.ToInt32 of each enum
						// value in UpdateComboBox.
						foreach (int allowedValue in attribute.AllowedValues)
						{
							m_allowedValues.Add(allowedValue);
						}

						UpdateComboBox();

						break;
					}
				}
			}
		}

		private global::System.ComponentModel.IContainer components = null;
		protected ComboBox m_comboBox;

		#region Designer Code

		public EnumArgumentEditor(Type enumType)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			m_enumType = enumType;
			UpdateComboBox();
		}

		private void OnComboBoxSelectedValueChanged(object sender, EventArgs e)
		{
			Item selected = m_comboBox.SelectedItem as Item;
			if (selected == null)
				return;

			// The setter reselects the same item, and its equality check stops any repeat
			// notification.
			Value = selected.Value;
		}

		private void UpdateComboBox()
		{
			m_comboBox.Items.Clear();

			foreach (object value in Enum.GetValues(m_enumType))
			{
				if (m_allowedValues != null && !m_allowedValues.Contains(Convert.ToInt32(value)))
					continue;

				Item item = new Item(value);

				// An empty caption hides that value from the list.
				if (string.IsNullOrEmpty(item.ToString()))
					continue;

				m_comboBox.Items.Add(item);
			}

			// While Value is still null no item matches, so nothing is selected.
			m_comboBox.SelectedItem = FindItem(Value, m_comboBox, false);
		}

		internal static Item FindItem(object value, ComboBox comboBox, bool throwIfNotFound)
		{
			foreach (Item t in comboBox.Items)
			{
				if (t.Value.Equals(value))
					return t;
			}

			if (throwIfNotFound)
			{
				throw new Exception(String.Format(Library.LocalizedString("Invalid enum value {0}"), value));
			}
			else
				return null;
		}

		internal static Item FindItem(object value, ComboBox comboBox)
		{
			return FindItem(value, comboBox, true);
		}

		internal static string EnumPrefix(Type enumType)
		{
			string typeName = enumType.Name;
			// The "Enum" suffix is stripped only from names longer than four characters.
			if (typeName.Length > 4 && typeName.Substring(typeName.Length - 4, 4) == "Enum")
				typeName = typeName.Substring(0, typeName.Length - 4);

			string result = "";
			
			// Keeps the uppercase letters and lowercases them: "BooleanEditorLabelsEnum" becomes
			// "BooleanEditorLabels", then "BEL", then "bel".
			for (int i = 0; i < typeName.Length; i++)
			{
				if (Char.IsUpper(typeName[i]))
					result += typeName[i];
			}

			return result.ToLower();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_comboBox = new global::System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // m_comboBox
            // 
            this.m_comboBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_comboBox.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBox.FormattingEnabled = true;
            this.m_comboBox.Location = new global::System.Drawing.Point(0, 0);
            this.m_comboBox.Margin = new global::System.Windows.Forms.Padding(0);
            this.m_comboBox.Name = "m_comboBox";
            this.m_comboBox.Size = new global::System.Drawing.Size(120, 21);
            this.m_comboBox.TabIndex = 0;
            this.m_comboBox.SelectedValueChanged += new global::System.EventHandler(this.OnComboBoxSelectedValueChanged);
            // 
            // EnumArgumentEditor
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_comboBox);
            this.Name = "EnumArgumentEditor";
            this.Size = new global::System.Drawing.Size(120, 21);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
