/*
 * Shows an argument value as read-only text beside a "..." button. The button opens a lazily
 * created EditForm whose PropertyGrid edits the value object in place, and each grid change
 * refreshes the text from the object's ToString. Assigning Value updates the text and raises
 * ValueChanged, and SetMethod records the parameter name used as the form's title.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;

using Jaltevio.Windows;
using Jaltevio.System.Functions;
using Jaltevio.System.Collections;

namespace Jaltevio.System
{
	public class PropertyGridArgumentEditor : UserControl, IArgumentEditor
	{
		object m_value;
		EditForm m_editForm;
		string m_parameterName;
		private WeakMulticastDelegate m_valueChanged;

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
				// Reference comparison: two separately boxed equal numbers count as a change.
				if (value == m_value) return;

				m_value = value;
				m_textBox.Text = (m_value == null) ? "" : m_value.ToString();

				if (m_valueChanged != null)
					m_valueChanged.Invoke(this, EventArgs.Empty);
			}
		}
		public void SetMethod(Functions.FunctionView.Method method, int argIndex)
		{
			// Must run before the edit form is first created, since the title is copied only at
			// creation.
			m_parameterName = method.ParameterNames[argIndex];
		}

		public global::System.Windows.Forms.PropertyGrid PropertyGrid
		{
			get
			{
				// Reading this property creates the edit form if it does not exist yet.
				return GetEditForm.m_propertyGrid;
			}
		}

		private global::System.ComponentModel.IContainer components = null;
		private TextBox m_textBox;
        private Button m_buttonEdit;

		private class EditForm : Form
		{
			#region private stuff

			private PropertyGridArgumentEditor m_owner;

			#endregion

			public object SelectedObject
			{
				set
				{
					m_propertyGrid.SelectedObject = value;
				}
			}

			internal PropertyGrid m_propertyGrid = new PropertyGrid();

			public EditForm(PropertyGridArgumentEditor owner)
			{
				m_owner = owner;

				FormBorderStyle = FormBorderStyle.SizableToolWindow;
				StartPosition = FormStartPosition.CenterParent;
				Size = new Size(300, 400);

				m_propertyGrid.Dock = DockStyle.Fill;
				m_propertyGrid.PropertyValueChanged += OnPropertyGridPropertyValueChanged;
				Controls.Add(m_propertyGrid);
			}

			private void OnPropertyGridPropertyValueChanged(object s, PropertyValueChangedEventArgs e)
			{
				// Edits change the object in place, so only the text is refreshed and ValueChanged
				// is not raised.
				m_owner.m_textBox.Text = (m_owner.m_value == null) ? "" : m_owner.m_value.ToString();
			}
		}

		#region Designer Code

		public PropertyGridArgumentEditor(Type parameterType)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		private EditForm GetEditForm
		{
			get
			{
				if (m_editForm == null)
				{
					m_editForm = new EditForm(this);
					m_editForm.Text = m_parameterName;
				}

				return m_editForm;
			}
		}

		private void OnButtonEditClick(object sender, global::System.EventArgs e)
		{
			// The grid's selection is cleared once the dialog closes.
			GetEditForm.SelectedObject = Value;
			GetEditForm.ShowDialog(this);
			GetEditForm.SelectedObject = null;

			// Only the first showing is centred on the parent; afterwards the reused form opens
			// where it was last placed.
			GetEditForm.StartPosition = FormStartPosition.Manual;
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
            this.m_textBox = new global::System.Windows.Forms.TextBox();
            this.m_buttonEdit = new global::System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_textBox
            // 
            this.m_textBox.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_textBox.Location = new global::System.Drawing.Point(0, 0);
            this.m_textBox.Margin = new global::System.Windows.Forms.Padding(0);
            this.m_textBox.Name = "m_textBox";
            this.m_textBox.ReadOnly = true;
            this.m_textBox.Size = new global::System.Drawing.Size(143, 20);
            this.m_textBox.TabIndex = 0;
            // 
            // m_buttonEdit
            // 
            this.m_buttonEdit.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_buttonEdit.Location = new global::System.Drawing.Point(146, -1);
            this.m_buttonEdit.Name = "m_buttonEdit";
            this.m_buttonEdit.Size = new global::System.Drawing.Size(24, 21);
            this.m_buttonEdit.TabIndex = 1;
            this.m_buttonEdit.Text = "...";
            this.m_buttonEdit.UseVisualStyleBackColor = true;
            this.m_buttonEdit.Click += new global::System.EventHandler(this.OnButtonEditClick);
            // 
            // PropertyGridArgumentEditor
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_buttonEdit);
            this.Controls.Add(this.m_textBox);
            this.Name = "PropertyGridArgumentEditor";
            this.Size = new global::System.Drawing.Size(169, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
