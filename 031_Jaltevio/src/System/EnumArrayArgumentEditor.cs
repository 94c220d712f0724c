/*
 * A checkbox drop-down editor for an array of enum values, whose entries reuse
 * EnumArgumentEditor.Item and skip values with an empty caption. Each check change rebuilds a
 * typed array from the checked entries and assigns it to Value. Assigning Value checks exactly the
 * entries found in the array, with the check handler detached, and always raises ValueChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Jaltevio.System.Functions;
using Jaltevio.System.Collections;
using Jaltevio.Windows;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{
	public class EnumArrayArgumentEditor : UserControl, IArgumentEditor
	{
		private Type m_enumType;
		private Type m_arrayType;

		#region private stuff

		Array m_value;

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
				// Anything that is not an array becomes null, which leaves every entry unchecked.
				m_value = value as Array;

				// Checks the array's members so the drop-down shows the value; the handler is off
				// meanwhile, so checking does not assign a value of its own.
				m_checkBoxComboBox.ItemCheck -= OnCheckBoxItemCheck;
				for (int i = 0; i < m_checkBoxComboBox.Items.Count; i++)
					m_checkBoxComboBox.SetItemChecked(i, m_value != null && Array.IndexOf(m_value, ((EnumArgumentEditor.Item)m_checkBoxComboBox.Items[i]).Value) >= 0);
				m_checkBoxComboBox.ItemCheck += OnCheckBoxItemCheck;

				// Raised on every assignment, even when the array has not changed.
				if (m_valueChanged != null)
					m_valueChanged.Invoke(this, EventArgs.Empty);
			}
		}

		public void SetMethod(FunctionView.Method method, int argIndex)
		{
		}

		private global::System.ComponentModel.IContainer components = null;
		private Jaltevio.Windows.SmartComboBox m_checkBoxComboBox;

		#region Designer Code

		public EnumArrayArgumentEditor(Type enumType)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			m_enumType = enumType;
			// For an enum type FooEnum this is FooEnum[], so the rebuilt value is a typed array
			// instead of object[].
			m_arrayType = enumType.MakeArrayType();

			foreach (object value in Enum.GetValues(enumType))
			{
				EnumArgumentEditor.Item item = new EnumArgumentEditor.Item(value);

				if (item.ToString() == "")
					continue;

				m_checkBoxComboBox.Items.Add(item);
			}

			m_checkBoxComboBox.ItemCheck += OnCheckBoxItemCheck;
		}

		private void OnCheckBoxItemCheck(object sender, ItemCheckEventArgs e)
		{
			List<object> items = new List<object>();

			foreach (EnumArgumentEditor.Item t in m_checkBoxComboBox.CheckedItems)
			{
				items.Add(t.Value);
			}

			// Built through the array type's constructor that takes a length, so two checked
			// entries give a FooEnum[] of length 2.
			Array result = m_arrayType.GetConstructor(new Type[] { typeof(int) }).Invoke(new object[] { items.Count }) as Array;
			for (int i = 0; i < items.Count; i++)
			{
				result.SetValue(items[i], i);
			}

			// No checked entries give null, not an empty array.
			Value = (items.Count > 0) ? result : null;
		}
		#endregion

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

		#region Designer Code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_checkBoxComboBox = new Jaltevio.Windows.SmartComboBox();
            this.SuspendLayout();
            // 
            // m_checkBoxComboBox
            // 
            this.m_checkBoxComboBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_checkBoxComboBox.Location = new global::System.Drawing.Point(0, 0);
            this.m_checkBoxComboBox.Name = "m_checkBoxComboBox";
            this.m_checkBoxComboBox.Size = new global::System.Drawing.Size(113, 21);
            this.m_checkBoxComboBox.HasCheckBoxes = true;
            this.m_checkBoxComboBox.CheckOnClick = true;
            this.m_checkBoxComboBox.TabIndex = 0;
            // 
            // EnumArrayArgumentEditor
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_checkBoxComboBox);
            this.Name = "EnumArrayEditor";
            this.Size = new global::System.Drawing.Size(113, 21);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
