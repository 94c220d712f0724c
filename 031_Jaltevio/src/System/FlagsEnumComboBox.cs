/*
 * Check-box combo box that lists the values of a Flags enum and exposes the checked ones as one
 * combined enum value. Setting Type rejects enums without FlagsAttribute, then builds one item per
 * value with GetItemString and drops items whose text is empty, so GetItemString must be assigned
 * first. Checking an item invokes m_selectedValueChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using System.Security.Permissions;

using Jaltevio.Windows;

namespace Jaltevio.System
{
	public class FlagsEnumComboBox : SmartComboBox
	{
		#region Fields

		/// <summary>
		/// Text provider that each item is created with.
		/// </summary>
		public EnumComboBox.GetItemStringDelegate GetItemString;

		private Type m_type;
		private List<EnumComboBox.Item> m_items = new List<EnumComboBox.Item>();

		#endregion

		#region Methods

		public FlagsEnumComboBox()
		{
			HasCheckBoxes = true;

			ItemCheck += OnItemCheck;
		}

		private void OnItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (m_selectedValueChanged != null) m_selectedValueChanged.Invoke(this, EventArgs.Empty);
		}

		#endregion

		#region Properties

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Type Type
		{
			get
			{
				return m_type;
			}
			set
			{
				if (m_type == value) return;
				// Throws when the type lacks FlagsAttribute, before any field changes.
				object[] attributes = value.GetCustomAttributes(typeof(FlagsAttribute), false);
				if (attributes.Length == 0)
				{
					throw new Exception(string.Format("FlagsEnumComboBox.Enum type {0} is not tagged as 'Flags'".LocalizedString(), value.FullName));
				}
				m_type = value;
				m_items = new List<EnumComboBox.Item>();
				foreach (var item in Enum.GetValues(m_type))
				{
					var itemValue = new EnumComboBox.Item(GetItemString, item);
					if (string.IsNullOrEmpty(itemValue.ToString())) continue;
					m_items.Add(itemValue);
				}
				// SelectedValue's setter indexes m_items by the same positions it passes to
				// SetItemChecked.
				Items = m_items;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SelectedValue
		{
			get
			{
				// ORs the checked items' integer values, so checked 1 and 4 give 5, then converts
				// the result back to the enum type; with nothing checked it yields the enum's zero
				// value.
				int selectedValue = 0;
				foreach (EnumComboBox.Item item in CheckedItems)
				{
					selectedValue |= (int)Convert.ChangeType(item.Value, typeof(int));
				}
				return Enum.ToObject(m_type, selectedValue);
			}
			// Checks every item whose bits are all in the value, so a value of 5 checks items 1
			// and 4 but not 2 or 6. A zero-valued item is never checked.
			set
			{
				int intValue = (int)Convert.ChangeType(value, typeof(int));

				for (int i = 0; i < m_items.Count; i++)
				{
					int itemInt = (int)Convert.ChangeType(m_items[i].Value, typeof(int));
					bool check = (itemInt != 0 && (intValue & itemInt) == itemInt);
					SetItemChecked(i, check);
				}
			}
		}

		#endregion
	}
}
