/*
 * A two-radio-button control for editing a bool argument, whose Value is the Checked state of the
 * "true" button. The button captions are either a localized pair picked from m_labels by
 * BooleanEditorLabels or caller-supplied custom texts. Listeners added through ValueChanged are
 * kept in a WeakMulticastDelegate and invoked whenever the "true" button changes state, whether
 * the user clicks or Value is assigned.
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
	[Editor(typeof(bool))]
	public class BooleanArgumentEditor : UserControl, IArgumentEditor
	{
		/// <summary>
		/// Stored as pairs: an enum ordinal n takes the true caption at index 2n and the false
		/// caption at 2n+1, so ordinal 1 uses indices 2 and 3.
		/// </summary>
		private static string[] m_labels = new string[] { "True", "False", "Yes", "No", "On", "Off" };

		#region private stuff

		private BooleanEditorLabelsEnum m_booleanEditorLabels;

		private WeakMulticastDelegate m_valueChanged;

		#endregion

		public event EventHandler ValueChanged
		{
			add
			{
				// The delegate list is created on the first subscription; removing from an editor
				// without listeners does nothing.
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
				return m_radioButtonTrue.Checked;
			}
			set
			{
				// The cast throws for anything that is not a bool; both buttons are set so neither
				// depends on grouping.
				m_radioButtonTrue.Checked = (bool)value;
				m_radioButtonFalse.Checked = !m_radioButtonTrue.Checked;
			}
		}

		public void SetMethod(Functions.FunctionView.Method method, int argIndex)
		{
		}

		public BooleanEditorLabelsEnum BooleanEditorLabels
		{
			get
			{
				return m_booleanEditorLabels;
			}
			set
			{
				m_booleanEditorLabels = value;
				// belCustom leaves the captions untouched so the LIString constructor can set them
				// afterwards.
				if (m_booleanEditorLabels != BooleanEditorLabelsEnum.belCustom)
				{
					m_radioButtonTrue.Text = Library.LocalizedString(String.Format("BooleanEditorLabelsEnum.{0}", m_labels[2*(int)m_booleanEditorLabels]));
					m_radioButtonFalse.Text = Library.LocalizedString(String.Format("BooleanEditorLabelsEnum.{0}", m_labels[2*(int)m_booleanEditorLabels + 1]));
				}
			}
		}

		private global::System.ComponentModel.IContainer components = null;
		private TableLayoutPanel m_tableLayoutPanel;
		private RadioButton m_radioButtonTrue;
		private RadioButton m_radioButtonFalse;

		#region Designer Code

		public BooleanArgumentEditor(BooleanEditorLabelsEnum booleanEditorLabels)
		{
			InitializeComponent();

			BooleanEditorLabels = booleanEditorLabels;
			// Only the "true" button is watched: it changes state on every switch, so each switch
			// raises one notification.
			m_radioButtonTrue.CheckedChanged += OnRadioButtonCheckedChanged;
		}

		private void OnRadioButtonCheckedChanged(object sender, EventArgs e)
		{
			if (m_valueChanged != null)
				m_valueChanged.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Chains to belCustom so the label setter does not overwrite the custom captions.
		/// </summary>
		public BooleanArgumentEditor(LIString trueLabel, LIString falseLabel)
			: this(BooleanEditorLabelsEnum.belCustom)
		{
			m_radioButtonTrue.Text = trueLabel.LocalizedString;
			m_radioButtonFalse.Text = falseLabel.LocalizedString;
		}

		public BooleanArgumentEditor()
			: this(BooleanEditorLabelsEnum.belYesNo)
		{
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
            this.m_tableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
            this.m_radioButtonFalse = new global::System.Windows.Forms.RadioButton();
            this.m_radioButtonTrue = new global::System.Windows.Forms.RadioButton();
            this.m_tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.AutoSize = true;
            this.m_tableLayoutPanel.ColumnCount = 2;
            this.m_tableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanel.Controls.Add(this.m_radioButtonFalse, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_radioButtonTrue, 0, 0);
            this.m_tableLayoutPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanel.Location = new global::System.Drawing.Point(0, 0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 1;
            this.m_tableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.Size = new global::System.Drawing.Size(140, 26);
            this.m_tableLayoutPanel.TabIndex = 2;
            // 
            // m_radioButtonFalse
            // 
            this.m_radioButtonFalse.AutoSize = true;
            this.m_radioButtonFalse.Location = new global::System.Drawing.Point(56, 3);
            this.m_radioButtonFalse.Name = "m_radioButtonFalse";
            this.m_radioButtonFalse.Size = new global::System.Drawing.Size(50, 17);
            this.m_radioButtonFalse.TabIndex = 2;
            this.m_radioButtonFalse.Text = "False";
            this.m_radioButtonFalse.UseVisualStyleBackColor = true;
            // 
            // m_radioButtonTrue
            // 
            this.m_radioButtonTrue.AutoSize = true;
            this.m_radioButtonTrue.Checked = true;
            this.m_radioButtonTrue.Location = new global::System.Drawing.Point(3, 3);
            this.m_radioButtonTrue.Name = "m_radioButtonTrue";
            this.m_radioButtonTrue.Size = new global::System.Drawing.Size(47, 17);
            this.m_radioButtonTrue.TabIndex = 1;
            this.m_radioButtonTrue.TabStop = true;
            this.m_radioButtonTrue.Text = "True";
            this.m_radioButtonTrue.UseVisualStyleBackColor = true;
            // 
            // BooleanArgumentEditor
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "BooleanEditor";
            this.Size = new global::System.Drawing.Size(140, 26);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
