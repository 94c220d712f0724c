using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Jaltevio.System;

namespace Jaltevio.Windows
{
	/// <summary>
	/// A drop-down list whose items may carry check boxes and whose text filters the list.
	/// The items are read from <see cref="Items"/> each time the list drops down, so a live
	/// collection (dictionary values, an image collection) shows its current content.
	/// </summary>
	public class SmartComboBox : UserControl
	{
		#region Types

		public enum FilterModeEnum
		{
			None,
			fmContains
		}

		#endregion

		#region Fields

		protected WeakMulticastDelegate m_selectedValueChanged = new WeakMulticastDelegate();

		private readonly TextBox m_textBox = new TextBox();
		private readonly Button m_button = new Button();
		private readonly CheckedListBox m_listBox = new CheckedListBox();
		private readonly ToolStripDropDown m_dropDown = new ToolStripDropDown();
		private readonly List<Delegate> m_strongHandlers = new List<Delegate>();
		private readonly List<object> m_checkedItems = new List<object>();
		private dynamic m_items = new List<object>();
		private object m_selectedItem;
		private string m_displayMember = "";
		private string m_emptySelectionText = "";
		private ComboBoxStyle m_dropDownStyle = ComboBoxStyle.DropDown;
		private bool m_hasCheckBoxes;
		private bool m_filling;
		private bool m_settingText;

		#endregion

		#region Construction

		public SmartComboBox()
		{
			m_button.Dock = DockStyle.Right;
			m_button.Width = 18;
			m_button.Text = "\u25BE";
			m_button.TabStop = false;
			m_button.Click += (s, e) => ShowDropDown(false);

			m_textBox.Dock = DockStyle.Fill;
			m_textBox.TextChanged += OnTextBoxTextChanged;
			m_textBox.KeyDown += (s, e) => { if (e.KeyCode == Keys.Down) ShowDropDown(false); };

			m_listBox.BorderStyle = BorderStyle.None;
			m_listBox.IntegralHeight = false;
			m_listBox.ItemCheck += OnListBoxItemCheck;
			m_listBox.MouseClick += OnListBoxMouseClick;

			var host = new ToolStripControlHost(m_listBox) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false };
			m_dropDown.Padding = Padding.Empty;
			m_dropDown.Items.Add(host);

			Controls.Add(m_textBox);
			Controls.Add(m_button);
			Height = m_textBox.PreferredHeight;
		}

		#endregion

		#region Events

		public event EventHandler SelectedValueChanged
		{
			add
			{
				m_selectedValueChanged.Add(value);
				if (!UseWeakReferences)
					m_strongHandlers.Add(value);
			}
			remove
			{
				m_selectedValueChanged.Remove(value);
				m_strongHandlers.Remove(value);
			}
		}

		/// <summary>
		/// Raised after an item was checked or unchecked; <see cref="CheckedItems"/> holds the new state.
		/// </summary>
		public event ItemCheckEventHandler ItemCheck;

		#endregion

		#region Properties

		/// <summary>
		/// The items listed: any enumerable; the default is a list that <c>Items.Add</c> fills.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public dynamic Items
		{
			get { return m_items; }
			set
			{
				m_items = value ?? new List<object>();
				m_checkedItems.Clear();
				m_selectedItem = null;
				UpdateText();
			}
		}

		[Browsable(false)]
		public ListBox ListBox
		{
			get { return m_listBox; }
		}

		[Browsable(false)]
		public ICollection<object> CheckedItems
		{
			get
			{
				// In the order of Items, so combined values do not depend on the clicking order.
				var checkedItems = new List<object>();
				foreach (object item in ItemList())
				{
					if (m_checkedItems.Contains(item))
						checkedItems.Add(item);
				}
				return checkedItems;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SelectedItem
		{
			get { return m_selectedItem; }
			set
			{
				if (Equals(m_selectedItem, value))
					return;
				m_selectedItem = value;
				UpdateText();
				m_selectedValueChanged.Invoke(this, EventArgs.Empty);
			}
		}

		public bool CaseSensitive { get; set; }

		public bool CheckOnClick
		{
			get { return m_listBox.CheckOnClick; }
			set { m_listBox.CheckOnClick = value; }
		}

		/// <summary>
		/// Name of the item property shown; items without it show their ToString.
		/// </summary>
		public string DisplayMember
		{
			get { return m_displayMember; }
			set { m_displayMember = value ?? ""; UpdateText(); }
		}

		/// <summary>Maximum drop-down height in pixels; 0 lets the list take its full height.</summary>
		public int DropDownMaximumHeight { get; set; }

		/// <summary>Maximum drop-down width in pixels; 0 lets the list take its widest item.</summary>
		public int DropDownMaximumWidth { get; set; }

		public ComboBoxStyle DropDownStyle
		{
			get { return m_dropDownStyle; }
			set { m_dropDownStyle = value; m_textBox.ReadOnly = value == ComboBoxStyle.DropDownList; }
		}

		/// <summary>Text shown when nothing is selected or checked.</summary>
		public string EmptySelectionText
		{
			get { return m_emptySelectionText; }
			set { m_emptySelectionText = value ?? ""; UpdateText(); }
		}

		public FilterModeEnum FilterMode { get; set; }

		public bool HasCheckBoxes
		{
			get { return m_hasCheckBoxes; }
			set { m_hasCheckBoxes = value; UpdateText(); }
		}

		public bool HorizontalScrollbar
		{
			get { return m_listBox.HorizontalScrollbar; }
			set { m_listBox.HorizontalScrollbar = value; }
		}

		public bool Sorted { get; set; }

		/// <summary>
		/// When false, the SelectedValueChanged handlers are also held strongly, so a subscriber
		/// that nothing else references keeps receiving the event.
		/// </summary>
		public bool UseWeakReferences { get; set; } = true;

		#endregion

		#region Methods

		public void SetItemChecked(int index, bool value)
		{
			var items = ItemList();
			object item = items[index];
			bool isChecked = m_checkedItems.Contains(item);
			if (isChecked == value)
				return;
			if (value)
				m_checkedItems.Add(item);
			else
				m_checkedItems.Remove(item);
			UpdateText();
			if (ItemCheck != null)
				ItemCheck(this, new ItemCheckEventArgs(index, value ? CheckState.Checked : CheckState.Unchecked, isChecked ? CheckState.Checked : CheckState.Unchecked));
		}

		private List<object> ItemList()
		{
			var items = new List<object>();
			if (m_items is IEnumerable enumerable)
			{
				foreach (object item in enumerable)
					items.Add(item);
			}
			return items;
		}

		private string GetItemText(object item)
		{
			if (item == null)
				return "";
			if (m_displayMember.Length > 0)
			{
				PropertyInfo property = item.GetType().GetProperty(m_displayMember);
				if (property != null && property.GetIndexParameters().Length == 0)
					return Convert.ToString(property.GetValue(item, null));
			}
			return item.ToString();
		}

		private void UpdateText()
		{
			string text;
			if (m_hasCheckBoxes)
			{
				var texts = new List<string>();
				foreach (object item in CheckedItems)
					texts.Add(GetItemText(item));
				text = texts.Count > 0 ? string.Join(", ", texts) : m_emptySelectionText;
			}
			else
				text = m_selectedItem != null ? GetItemText(m_selectedItem) : m_emptySelectionText;

			m_settingText = true;
			m_textBox.Text = text;
			m_settingText = false;
		}

		private bool Matches(string itemText, string filter)
		{
			if (FilterMode == FilterModeEnum.None || string.IsNullOrEmpty(filter))
				return true;
			return itemText.IndexOf(filter, CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) >= 0;
		}

		private void ShowDropDown(bool filtered)
		{
			string filter = filtered ? m_textBox.Text : null;
			var shown = new List<KeyValuePair<string, object>>();
			foreach (object item in ItemList())
			{
				string itemText = GetItemText(item);
				if (Matches(itemText, filter))
					shown.Add(new KeyValuePair<string, object>(itemText, item));
			}
			if (Sorted)
				shown.Sort((a, b) => string.Compare(a.Key, b.Key, CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase));

			m_filling = true;
			m_listBox.BeginUpdate();
			m_listBox.Items.Clear();
			m_listBox.DisplayMember = "";
			foreach (var entry in shown)
			{
				int index = m_listBox.Items.Add(new Entry(entry.Key, entry.Value));
				if (m_hasCheckBoxes && m_checkedItems.Contains(entry.Value))
					m_listBox.SetItemChecked(index, true);
			}
			m_listBox.EndUpdate();
			m_filling = false;

			int itemHeight = m_listBox.ItemHeight;
			int height = global::System.Math.Max(1, shown.Count) * itemHeight + 4;
			if (DropDownMaximumHeight > 0)
				height = global::System.Math.Min(height, DropDownMaximumHeight);
			int width = Width;
			if (DropDownMaximumWidth > 0)
				width = global::System.Math.Min(width, DropDownMaximumWidth);
			m_listBox.Size = new Size(width, height);
			m_dropDown.Items[0].Size = m_listBox.Size;

			if (!m_dropDown.Visible && IsHandleCreated)
				m_dropDown.Show(this, new Point(0, Height));
		}

		private void OnTextBoxTextChanged(object sender, EventArgs e)
		{
			if (m_settingText || m_dropDownStyle == ComboBoxStyle.DropDownList)
				return;
			ShowDropDown(FilterMode != FilterModeEnum.None);
			m_textBox.Focus();
		}

		private void OnListBoxItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (m_filling || !m_hasCheckBoxes)
				return;
			object item = ((Entry)m_listBox.Items[e.Index]).Value;
			int index = ItemList().IndexOf(item);
			bool value = e.NewValue == CheckState.Checked;
			// The list box changes its own state after this event; only our state is set here.
			BeginInvokeIfCreated(() => SetItemChecked(index, value));
		}

		private void BeginInvokeIfCreated(Action action)
		{
			if (IsHandleCreated)
				BeginInvoke(action);
			else
				action();
		}

		private void OnListBoxMouseClick(object sender, global::System.Windows.Forms.MouseEventArgs e)
		{
			if (m_hasCheckBoxes)
				return;
			int index = m_listBox.IndexFromPoint(e.Location);
			if (index < 0)
				return;
			m_dropDown.Close();
			SelectedItem = ((Entry)m_listBox.Items[index]).Value;
		}

		#endregion

		#region Entry

		/// <summary>
		/// One listed item with its text; the item itself is its Value.
		/// </summary>
		private class Entry
		{
			private readonly string m_text;

			public Entry(string text, object value)
			{
				m_text = text;
				Value = value;
			}

			public object Value { get; }

			public override string ToString()
			{
				return m_text;
			}
		}

		#endregion
	}
}
