namespace Aphelion4.Editors
{
    partial class KernelArgumentEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.m_buttonKernelEdit = new System.Windows.Forms.Button();
            this.m_comboBoxKernelName = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // buttonKernelEdit
            // 
            this.m_buttonKernelEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_buttonKernelEdit.Image = global::Aphelion4.Properties.Resources.edit;
            this.m_buttonKernelEdit.Location = new System.Drawing.Point(143, 0);
            this.m_buttonKernelEdit.Name = "m_buttonKernelEdit";
            this.m_buttonKernelEdit.Size = new System.Drawing.Size(25, 23);
            this.m_buttonKernelEdit.TabIndex = 0;
            this.m_buttonKernelEdit.UseVisualStyleBackColor = true;
            // 
            // comboBoxKernelName
            // 
            this.m_comboBoxKernelName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboBoxKernelName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxKernelName.FormattingEnabled = true;
            this.m_comboBoxKernelName.Location = new System.Drawing.Point(0, 0);
            this.m_comboBoxKernelName.Name = "m_comboBoxKernelName";
            this.m_comboBoxKernelName.Size = new System.Drawing.Size(141, 21);
            this.m_comboBoxKernelName.TabIndex = 19;
            this.m_comboBoxKernelName.SelectedIndexChanged += new System.EventHandler(this.OnKernelNameSelectedIndexChanged);
            // 
            // KernelArgumentEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_comboBoxKernelName);
            this.Controls.Add(this.m_buttonKernelEdit);
            this.Name = "KernelArgumentEditor";
            this.Size = new System.Drawing.Size(170, 26);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button m_buttonKernelEdit;
        private System.Windows.Forms.ComboBox m_comboBoxKernelName;
    }
}
