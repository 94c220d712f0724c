/*
 * Provides an argument editor for IMatrixD parameters: a combo of project matrix names plus an
 * edit button that opens a shared MatrixEditorWindow as a modal dialog. The editor starts
 * disabled. SetMethod finds the argument that supplies axes through AxesProviderAttribute and
 * enables the editor while that argument's editor holds a non-null value. SetMethod also wires the
 * edit button, so it must be called before the button responds. Changing the selection copies it
 * into the window, sets Value, and raises ValueChanged.
 */
using System;
using System.Windows.Forms;
using Jaltevio.System;
using Jaltevio.System.Functions;
using System.Collections.Generic;
using Jaltevio.Math;
using Jaltevio.Geometry;

namespace Aphelion4.Editors
{
	//----------------------------------------------------------------------
	[Editor(typeof(IMatrixD))]
	public class MatrixArgumentEditor : UserControl, IArgumentEditor
	{
		MatrixEditorWindow m_matrixEditorWindow = new MatrixEditorWindow();
		//----------------------------------------------------------------------
		public MatrixArgumentEditor()
		{
			InitializeComponent();

			m_comboBoxMatrixName.Items.Clear();
			foreach (MatrixD matrix in Application.Project.Matrices)
			{
				m_comboBoxMatrixName.Items.Add(ExtendedPropertiesHelper.Name[matrix].LocalizedString);
			}
			if (Application.Project.Matrices.Count > 0)
			{
				m_comboBoxMatrixName.SelectedIndex = 0;
			}
			else
			{
				m_comboBoxMatrixName.SelectedIndex = -1;
			}
			this.Enabled = false;
		}

		//----------------------------------------------------------------------
		public event EventHandler ValueChanged
		{
			// The delegate list is created on first subscription, and removing a handler before
			// any has been added does nothing.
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

		//----------------------------------------------------------------------
		public object Value
		{
			get { return m_value; }
			// The cast throws InvalidCastException for a value that is not an IMatrixD, while null
			// is accepted.
			set { m_value = (IMatrixD)value; }
		}

		//----------------------------------------------------------------------
		public void SetMethod(FunctionView.Method method, int argIndex)
		{
			int axesArgIndex = -1;
			object[] attributes = method.MethodInfo.GetCustomAttributes(typeof(AxesProviderAttribute), false);
			// If several attributes name this argument, the last one found decides the axes
			// argument.
			foreach (AxesProviderAttribute a in attributes)
			{
				if (a.ArgumentIndex == argIndex)
				{
					axesArgIndex = a.AxesProviderArgumentIndex;
				}
			}
			if (axesArgIndex != -1)
			{
				IArgumentEditor e = method.Editor(axesArgIndex);
				e.ValueChanged += OnAxesEditorValueChanged;
			}
			m_buttonMatrixEdit.Click += OnButtonMatrixEdit_Click;

		}
		private void OnAxesEditorValueChanged(object sender, EventArgs e)
		{
			object value = (sender as IArgumentEditor).Value;
			this.Enabled = value != null;
		}

		/// <summary>
		/// After the dialog closes, the combo is rebuilt from the window's own combo in the same
		/// order. Its selected index can therefore be copied across as is, which raises the
		/// selection handler when the index changes.
		/// </summary>
		private void OnButtonMatrixEdit_Click(object sender, EventArgs e)
		{
			m_matrixEditorWindow.ShowDialog();
			m_matrixEditorWindow.StartPosition = FormStartPosition.Manual;
			// Update the combobox
			m_comboBoxMatrixName.Items.Clear();
			for (int i = 0; i < m_matrixEditorWindow.GetMatrixCombo().Items.Count; i++)
			{
				string matrixName = m_matrixEditorWindow.GetMatrixCombo().GetItemText(m_matrixEditorWindow.GetMatrixCombo().Items[i]);
				m_comboBoxMatrixName.Items.Add(matrixName);
			}
			m_comboBoxMatrixName.SelectedIndex = m_matrixEditorWindow.GetMatrixCombo().SelectedIndex;
			if (m_comboBoxMatrixName.SelectedIndex >= 0)
			{
				m_value = m_matrixEditorWindow.GetMatrix(m_comboBoxMatrixName.Text);
			}
			else
			{
				m_value = null;
				m_matrixEditorWindow.CreateNewKernelView();
			}
			Value = m_matrixEditorWindow.GetMatrix(m_comboBoxMatrixName.Text);
		}

		private void OnComboBoxMatrixName_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Keeping the window's combo on the same index makes the next dialog open on the
			// matrix chosen here.
			m_matrixEditorWindow.GetMatrixCombo().SelectedIndex = m_comboBoxMatrixName.SelectedIndex;	// update with combo box
			if (m_comboBoxMatrixName.SelectedIndex >= 0)
			{
				m_value = m_matrixEditorWindow.GetMatrix(m_comboBoxMatrixName.Text);
				m_matrixEditorWindow.ShowMatrix(m_matrixEditorWindow.GetMatrix(m_comboBoxMatrixName.Text));
			}
			else
			{
				m_value = null;
				m_matrixEditorWindow.CreateNewKernelView();
			}
			// ValueChanged is raised only from here, including when the edit dialog changes the
			// selection.
			if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
		}

		#region windows form designer generated code
		//-------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
            base.Dispose(disposing);
		}

		//-------------------------------------------------------------------
		#region Window Form Designer
		private void InitializeComponent()
		{
            this.m_buttonMatrixEdit = new System.Windows.Forms.Button();
            this.m_comboBoxMatrixName = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // m_buttonMatrixEdit
            // 
            this.m_buttonMatrixEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_buttonMatrixEdit.Image = global::Aphelion4.Properties.Resources.edit;
            this.m_buttonMatrixEdit.Location = new System.Drawing.Point(143, 0);
            this.m_buttonMatrixEdit.Name = "m_buttonMatrixEdit";
            this.m_buttonMatrixEdit.Size = new System.Drawing.Size(25, 23);
            this.m_buttonMatrixEdit.TabIndex = 0;
            this.m_buttonMatrixEdit.UseVisualStyleBackColor = true;
            // 
            // m_comboBoxMatrixName
            // 
            this.m_comboBoxMatrixName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboBoxMatrixName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxMatrixName.FormattingEnabled = true;
            this.m_comboBoxMatrixName.Location = new System.Drawing.Point(0, 0);
            this.m_comboBoxMatrixName.Name = "m_comboBoxMatrixName";
            this.m_comboBoxMatrixName.Size = new System.Drawing.Size(141, 21);
            this.m_comboBoxMatrixName.TabIndex = 20;
            this.m_comboBoxMatrixName.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxMatrixName_SelectedIndexChanged);
            // 
            // MatrixArgumentEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_comboBoxMatrixName);
            this.Controls.Add(this.m_buttonMatrixEdit);
            this.Name = "MatrixArgumentEditor";
            this.Size = new System.Drawing.Size(170, 26);
            this.ResumeLayout(false);

        }
		#endregion

		#endregion

		#region ATTRIBUTE
		//-------------------------------------------------------------------
		private IMatrixD m_value = null;
		private WeakMulticastDelegate m_valueChanged = null;

		private System.ComponentModel.IContainer components = null;
		private Button m_buttonMatrixEdit;
		private ComboBox m_comboBoxMatrixName;

		#endregion
	}

}
