namespace Jaltevio.Images.Filtering.Kriging
{
    partial class FunctionCollectionEditorView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
            this.m_buttonDelete = new global::System.Windows.Forms.Button();
            this.m_comboBoxFunction = new Jaltevio.System.EnumComboBox();
            this.m_buttonAdd = new global::System.Windows.Forms.Button();
            this.m_tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.ColumnCount = 3;
            this.m_tableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 27F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 27F));
            this.m_tableLayoutPanel.Controls.Add(this.m_buttonAdd, 2, 0);
            this.m_tableLayoutPanel.Controls.Add(m_comboBoxFunction, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_buttonDelete, 1, 0);
            this.m_tableLayoutPanel.Location = new global::System.Drawing.Point(0, 0);
            this.m_tableLayoutPanel.Margin = new global::System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 1;
            this.m_tableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Size = new global::System.Drawing.Size(163, 27);
            this.m_tableLayoutPanel.TabIndex = 0;
            // 
            // m_buttonDelete
            // 
            this.m_buttonDelete.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.m_buttonDelete.Location = new global::System.Drawing.Point(138, 2);
            this.m_buttonDelete.Margin = new global::System.Windows.Forms.Padding(2);
            this.m_buttonDelete.Name = "m_buttonDelete";
            this.m_buttonDelete.Size = new global::System.Drawing.Size(23, 23);
            this.m_buttonDelete.TabIndex = 3;
            this.m_buttonDelete.Text = "-";
            this.m_buttonDelete.UseVisualStyleBackColor = true;
            this.m_buttonDelete.Click += new global::System.EventHandler(OnButtonDeleteClick);
            // 
            // m_comboBoxFunction
            // 
            this.m_comboBoxFunction.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.m_comboBoxFunction.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxFunction.FormattingEnabled = true;
            this.m_comboBoxFunction.Location = new global::System.Drawing.Point(2, 3);
            this.m_comboBoxFunction.Margin = new global::System.Windows.Forms.Padding(2);
            this.m_comboBoxFunction.Name = "m_comboBoxFunction";
            this.m_comboBoxFunction.Size = new global::System.Drawing.Size(105, 21);
            this.m_comboBoxFunction.TabIndex = 2;
            this.m_comboBoxFunction.Type = null;
            // 
            // m_buttonAdd
            // 
            this.m_buttonAdd.Anchor = global::System.Windows.Forms.AnchorStyles.None;
            this.m_buttonAdd.Location = new global::System.Drawing.Point(111, 2);
            this.m_buttonAdd.Margin = new global::System.Windows.Forms.Padding(2);
            this.m_buttonAdd.Name = "m_buttonAdd";
            this.m_buttonAdd.Size = new global::System.Drawing.Size(23, 23);
            this.m_buttonAdd.TabIndex = 1;
            this.m_buttonAdd.Text = "+";
            this.m_buttonAdd.UseVisualStyleBackColor = true;
            this.m_buttonAdd.Click += new global::System.EventHandler(OnButtonAddClick);
            // 
            // FunctionCollectionEditorView
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "FunctionCollectionEditorView";
            this.Size = new global::System.Drawing.Size(163, 27);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
