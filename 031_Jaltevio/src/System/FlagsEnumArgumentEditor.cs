/*
 * Argument editor for a Flags enum, shown as a check-box combo. Each item's text is a localized
 * string keyed by the value's full type name and value name; without a translation, the plain name
 * is used with the enum prefix stripped. SetMethod may restrict the offered values from an
 * EnumAttribute, then hands the type to the combo box. The combo box builds its items through the
 * text delegate, so the restriction is in place before any item exists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Jaltevio.System.Functions;
using Jaltevio.System.Localization;

namespace Jaltevio.System
{
	public partial class FlagsEnumArgumentEditor : UserControl, IArgumentEditor
	{
		#region Fields

		private Type m_enumType;
		private string m_enumPrefix;
		private WeakMulticastDelegate m_valueChanged;
		/// <summary>
		/// Null means every value is offered; SetMethod fills it from the matching EnumAttribute.
		/// </summary>
		private List<int> m_allowedValues;
		
		#endregion

		#region Events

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

		#endregion

		#region Methods

		public FlagsEnumArgumentEditor(Type enumType)
		{
			InitializeComponent();

			m_enumType = enumType;
			m_enumPrefix = EnumArgumentEditor.EnumPrefix(enumType);
			m_comboBox.GetItemString = delegate(object item)
			{
				// Values outside the allowed list get null text.
				if (m_allowedValues != null && !m_allowedValues.Contains(Convert.ToInt32(item))) return null;

				string itemString = (item.GetType().FullName + "." + item.ToString()).LocalizedString(TranslationOptionsEnum.toNoDefault);
				if (itemString == null)
				{
					itemString = item.ToString();
					// With prefix "ab", "abRed" shows as "Red"; a name no longer than the prefix
					// stays whole.
					if (itemString.Length > m_enumPrefix.Length && itemString.Substring(0, m_enumPrefix.Length) == m_enumPrefix)
					{
						itemString = itemString.Substring(m_enumPrefix.Length, itemString.Length - m_enumPrefix.Length);
					}
				}
				return itemString;
			};
			m_comboBox.SelectedValueChanged += OnComboBoxSelectedValueChanged;
		}

		private void OnComboBoxSelectedValueChanged(object sender, EventArgs e)
		{
			if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Only the first EnumAttribute whose ArgumentIndex matches is used; when none matches,
		/// m_allowedValues keeps its earlier value.
		/// </summary>
		public void SetMethod(FunctionView.Method method, int argIndex)
		{
			object[] attributes = method.MethodInfo.GetCustomAttributes(typeof(EnumAttribute), false);
			if (attributes.Length > 0)
			{
				foreach(EnumAttribute attribute in attributes)
				{
					if (attribute.ArgumentIndex == argIndex)
					{
						m_allowedValues = new List<int>();
						foreach (int value in attribute.AllowedValues)
						{
							m_allowedValues.Add(value);
						}
						break;
					}
				}
			}

			// Set last, since the combo box builds its items when Type changes and consults
			// m_allowedValues through GetItemString; setting the same type again does not rebuild
			// them.
			m_comboBox.Type = m_enumType;
		}

		#endregion

		#region Properties

		public object Value
		{
			get
			{
				return m_comboBox.SelectedValue;
			}
			set
			{
				if (value == Value) return;
				m_comboBox.SelectedValue = value;
			}
		}

		#endregion
	}
}
