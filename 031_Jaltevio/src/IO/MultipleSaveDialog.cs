/*
 * Shows a modal list of saveable items and reports which button the user pressed and which rows
 * are still checked. Show fills the grid through the Saveables setter, then blocks in ShowDialog
 * until a button handler stores m_answer and closes the form. After that it reads the check-box
 * column back into a new collection. Each item gets exactly one row, with a checked box, a
 * localized name, a localized type label and a file name.
 */
using System;
using System.Windows.Forms;

namespace Jaltevio.IO
{
    public class MultipleSaveDialog : Form
    {
        /// <summary>
        /// When saveables is null, the form is never shown: the result is sdrCancel and selected
        /// stays null. Otherwise selected is a new collection, which can be empty.
        /// </summary>
        public SaveDialogResultEnum Show(IWin32Window owner, ISaveableCollection saveables, out SaveableCollection selected, out bool useSuggestedFileName)
        {
            SaveDialogResultEnum result = SaveDialogResultEnum.sdrCancel;
			selected = null;
			useSuggestedFileName = false;

			if (saveables == null)
			{
				return result;
			}
			Saveables = saveables;

            // The answer read afterwards is whatever a button handler last stored in m_answer,
            // which starts as sdrCancel.
            ShowDialog (owner);

            result = m_answer;
			useSuggestedFileName = m_checkBoxUseSuggested.Checked;

			selected = new SaveableCollection();
			// Grid row i maps to saveables[i] because the setter adds one row per item in
			// enumeration order, and users cannot add or delete rows. For example, three items
			// with the second unchecked select items 0 and 2.
			for (int i = 0; i < m_dataGridView.Rows.Count; i++)
			{
				if ((bool)m_dataGridView[0, i].Value)
				{
					selected.Add(saveables[i]);
				}
			}

			return result;
		}

		#region fields and properties
		private ISaveableCollection m_saveables = null;

		private SaveDialogResultEnum m_answer = SaveDialogResultEnum.sdrCancel;

		private global::System.Windows.Forms.Label m_label;
		private global::System.Windows.Forms.CheckBox m_checkBoxUseSuggested;
		private global::System.Windows.Forms.Button m_buttonCancel;
		private global::System.Windows.Forms.Button m_buttonDontSave;
		private global::System.Windows.Forms.Button m_buttonSave;
		private global::System.Windows.Forms.DataGridView m_dataGridView;
		private global::System.Windows.Forms.DataGridViewCheckBoxColumn m_column1;
		private global::System.Windows.Forms.DataGridViewTextBoxColumn m_column2;
		private global::System.Windows.Forms.DataGridViewTextBoxColumn m_column3;
		private global::System.Windows.Forms.DataGridViewTextBoxColumn m_column4;
		private global::System.Windows.Forms.FlowLayoutPanel m_flowLayoutPanel;

		private ISaveableCollection Saveables
		{
			get
			{
				return m_saveables;
			}

			set
			{
				m_saveables = value;

				// Clearing first keeps row indexes aligned with the new collection when the setter
				// runs again.
				m_dataGridView.Rows.Clear();
				foreach (ISaveable saveable in m_saveables)
				{
					// Пример словосочетания: Результаты моделирования Output1
					Jaltevio.System.LIString localizedName = Jaltevio.System.ExtendedPropertiesHelper.Name[saveable];
                    string name = localizedName != null ? localizedName.LocalizedString : "";

					// Пример словосочетания: ТРЕНАЖЕРНЫЙ КОМПЛЕКС
					// Пример словосочетания: ПРОЕКТ
					// Пример словосочетания: РЕЗУЛЬТАТЫ МОДЕЛИРОВАНИЯ
					string typeName = GetTypeName(saveable);

					string fileName = saveable.FileName;
					int index;
					// An existing file name is shown in bold in column 3. An empty one is replaced
					// by the suggested file name in the regular font.
					if (!string.IsNullOrEmpty(fileName))
					{
						index = m_dataGridView.Rows.Add (new object[] { true, name, typeName, fileName });

						global::System.Drawing.Font defaultStyleFont = m_dataGridView[3, index].Style.Font;
						// A cell style font is null unless set on that cell, so the form font
						// becomes the base for the bold font.
						if (defaultStyleFont == null) defaultStyleFont = this.Font;
						global::System.Drawing.Font boldStyleFont = new global::System.Drawing.Font (defaultStyleFont, global::System.Drawing.FontStyle.Bold);

						m_dataGridView[3, index].Style.Font = boldStyleFont;
					}
					else
					{
						fileName = saveable.SuggestedFileName;
						index = m_dataGridView.Rows.Add(new object[] { true, name, typeName, fileName });
					}
				}
			}
		}
		#endregion

		#region method handlers
        /// <summary>
        /// Each button handler only records its answer and closes the form; Show picks the answer
        /// up after ShowDialog returns.
        /// </summary>
        private void OnButtonSaveClick(object sender, EventArgs e)
        {
			m_answer = SaveDialogResultEnum.sdrSave;
			Close ();
        }

        private void OnButtonDontSaveClick(object sender, EventArgs e)
        {
			m_answer = SaveDialogResultEnum.sdrDontSave;
			Close ();
        }

        private void OnButtonCancelClick(object sender, EventArgs e)
        {
			m_answer = SaveDialogResultEnum.sdrCancel;
			Close ();
        }
		#endregion

		#region method helpers
		private string GetTypeName(ISaveable saveable)
		{
			// For a SaveableExtender, the wrapped value's type is used instead of the extender's
			// own type.
			Type type = (saveable is SaveableExtender) ?
                (saveable as SaveableExtender).Value.GetType() 
                : saveable.GetType();
			// The resource key is the fixed prefix MultipleSaveDialog.TypeName. followed by the
			// type's full name.
			return Library.LocalizedString (String.Format ("MultipleSaveDialog.TypeName.{0}", type.FullName));
		}
		#endregion

		#region Windows Form Designer generated code
        private global::System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The grid must exist before the Saveables setter runs, so the controls are built here.
        /// </summary>
        public MultipleSaveDialog()
        {
            InitializeComponent ();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) 
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(MultipleSaveDialog));
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
            this.m_label = new global::System.Windows.Forms.Label();
            this.m_checkBoxUseSuggested = new global::System.Windows.Forms.CheckBox();
            this.m_buttonCancel = new global::System.Windows.Forms.Button();
            this.m_buttonDontSave = new global::System.Windows.Forms.Button();
            this.m_buttonSave = new global::System.Windows.Forms.Button();
            this.m_dataGridView = new global::System.Windows.Forms.DataGridView();
            this.m_column1 = new global::System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.m_column2 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_column3 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_column4 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_flowLayoutPanel = new global::System.Windows.Forms.FlowLayoutPanel();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_dataGridView)).BeginInit();
            this.m_flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_label
            // 
            resources.ApplyResources(this.m_label, "m_label");
            this.m_label.Name = "m_label";
            // 
            // m_checkBoxUseSuggested
            // 
            resources.ApplyResources(this.m_checkBoxUseSuggested, "m_checkBoxUseSuggested");
            this.m_checkBoxUseSuggested.Name = "m_checkBoxUseSuggested";
            this.m_checkBoxUseSuggested.UseVisualStyleBackColor = true;
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            this.m_buttonCancel.Click += new global::System.EventHandler(this.OnButtonCancelClick);
            // 
            // m_buttonDontSave
            // 
            resources.ApplyResources(this.m_buttonDontSave, "m_buttonDontSave");
            this.m_buttonDontSave.Name = "m_buttonDontSave";
            this.m_buttonDontSave.UseVisualStyleBackColor = true;
            this.m_buttonDontSave.Click += new global::System.EventHandler(this.OnButtonDontSaveClick);
            // 
            // m_buttonSave
            // 
            resources.ApplyResources(this.m_buttonSave, "m_buttonSave");
            this.m_buttonSave.Name = "m_buttonSave";
            this.m_buttonSave.UseVisualStyleBackColor = true;
            this.m_buttonSave.Click += new global::System.EventHandler(this.OnButtonSaveClick);
            // 
            // m_dataGridView
            // 
            this.m_dataGridView.AllowUserToAddRows = false;
            this.m_dataGridView.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.m_dataGridView, "m_dataGridView");
            this.m_dataGridView.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dataGridView.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[] {
            this.m_column1,
            this.m_column2,
            this.m_column3,
            this.m_column4});
            dataGridViewCellStyle1.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.m_dataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.m_dataGridView.Name = "m_dataGridView";
            this.m_dataGridView.RowHeadersVisible = false;
            // 
            // m_column1
            // 
            this.m_column1.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.m_column1, "m_column1");
            this.m_column1.Name = "m_column1";
            // 
            // m_column2
            // 
            this.m_column2.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.m_column2, "m_column2");
            this.m_column2.Name = "m_column2";
            this.m_column2.ReadOnly = true;
            // 
            // m_column3
            // 
            this.m_column3.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.m_column3, "m_column3");
            this.m_column3.Name = "m_column3";
            this.m_column3.ReadOnly = true;
            // 
            // m_column4
            // 
            this.m_column4.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.m_column4, "m_column4");
            this.m_column4.Name = "m_column4";
            this.m_column4.ReadOnly = true;
            // 
            // m_flowLayoutPanel
            // 
            resources.ApplyResources(this.m_flowLayoutPanel, "m_flowLayoutPanel");
            this.m_flowLayoutPanel.Controls.Add(this.m_buttonSave);
            this.m_flowLayoutPanel.Controls.Add(this.m_buttonDontSave);
            this.m_flowLayoutPanel.Controls.Add(this.m_buttonCancel);
            this.m_flowLayoutPanel.Name = "m_flowLayoutPanel";
            // 
            // MultipleSaveDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.m_flowLayoutPanel);
            this.Controls.Add(this.m_dataGridView);
            this.Controls.Add(this.m_checkBoxUseSuggested);
            this.Controls.Add(this.m_label);
            this.Name = "MultipleSaveDialog";
            this.ShowInTaskbar = false;
            ((global::System.ComponentModel.ISupportInitialize)(this.m_dataGridView)).EndInit();
            this.m_flowLayoutPanel.ResumeLayout(false);
            this.m_flowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
		#endregion
	}
}
