namespace Jaltevio.Scripting
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Windows.Forms;

    public partial class FindDialog : Form
    {
        private global::System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FindDialog));
            this.m_checkBoxMatchWholeWord = new global::System.Windows.Forms.CheckBox();
            this.m_buttonClose = new global::System.Windows.Forms.Button();
            this.m_buttonFind = new global::System.Windows.Forms.Button();
            this.m_checkBoxSearchUp = new global::System.Windows.Forms.CheckBox();
            this.m_checkBoxMatchCase = new global::System.Windows.Forms.CheckBox();
            this.m_comboBoxSearchString = new global::System.Windows.Forms.ComboBox();
            this.m_labelSearchString = new global::System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_checkBoxMatchWholeWord
            // 
            this.m_checkBoxMatchWholeWord.AccessibleDescription = null;
            this.m_checkBoxMatchWholeWord.AccessibleName = null;
            resources.ApplyResources(this.m_checkBoxMatchWholeWord, "m_checkBoxMatchWholeWord");
            this.m_checkBoxMatchWholeWord.BackgroundImage = null;
            this.m_checkBoxMatchWholeWord.Font = null;
            this.m_checkBoxMatchWholeWord.Name = "m_checkBoxMatchWholeWord";
            this.m_checkBoxMatchWholeWord.UseVisualStyleBackColor = true;
            // 
            // m_buttonClose
            // 
            this.m_buttonClose.AccessibleDescription = null;
            this.m_buttonClose.AccessibleName = null;
            resources.ApplyResources(this.m_buttonClose, "m_buttonClose");
            this.m_buttonClose.BackgroundImage = null;
            this.m_buttonClose.DialogResult = DialogResult.OK;
            this.m_buttonClose.Font = null;
            this.m_buttonClose.Name = "m_buttonClose";
            this.m_buttonClose.UseVisualStyleBackColor = true;
            // 
            // m_buttonFind
            // 
            this.m_buttonFind.AccessibleDescription = null;
            this.m_buttonFind.AccessibleName = null;
            resources.ApplyResources(this.m_buttonFind, "m_buttonFind");
            this.m_buttonFind.BackgroundImage = null;
            this.m_buttonFind.Font = null;
            this.m_buttonFind.Name = "m_buttonFind";
            this.m_buttonFind.UseVisualStyleBackColor = true;
            // 
            // m_checkBoxSearchUp
            // 
            this.m_checkBoxSearchUp.AccessibleDescription = null;
            this.m_checkBoxSearchUp.AccessibleName = null;
            resources.ApplyResources(this.m_checkBoxSearchUp, "m_checkBoxSearchUp");
            this.m_checkBoxSearchUp.BackgroundImage = null;
            this.m_checkBoxSearchUp.Font = null;
            this.m_checkBoxSearchUp.Name = "m_checkBoxSearchUp";
            this.m_checkBoxSearchUp.UseVisualStyleBackColor = true;
            // 
            // m_checkBoxMatchCase
            // 
            this.m_checkBoxMatchCase.AccessibleDescription = null;
            this.m_checkBoxMatchCase.AccessibleName = null;
            resources.ApplyResources(this.m_checkBoxMatchCase, "m_checkBoxMatchCase");
            this.m_checkBoxMatchCase.BackgroundImage = null;
            this.m_checkBoxMatchCase.Font = null;
            this.m_checkBoxMatchCase.Name = "m_checkBoxMatchCase";
            this.m_checkBoxMatchCase.UseVisualStyleBackColor = true;
            // 
            // m_comboBoxSearchString
            // 
            this.m_comboBoxSearchString.AccessibleDescription = null;
            this.m_comboBoxSearchString.AccessibleName = null;
            resources.ApplyResources(this.m_comboBoxSearchString, "m_comboBoxSearchString");
            this.m_comboBoxSearchString.BackgroundImage = null;
            this.m_comboBoxSearchString.Font = null;
            this.m_comboBoxSearchString.FormattingEnabled = true;
            this.m_comboBoxSearchString.Name = "m_comboBoxSearchString";
            // 
            // m_labelSearchString
            // 
            this.m_labelSearchString.AccessibleDescription = null;
            this.m_labelSearchString.AccessibleName = null;
            resources.ApplyResources(this.m_labelSearchString, "m_labelSearchString");
            this.m_labelSearchString.Font = null;
            this.m_labelSearchString.Name = "m_labelSearchString";
            // 
            // FindDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.m_buttonClose;
            this.Controls.Add(this.m_checkBoxMatchWholeWord);
            this.Controls.Add(this.m_buttonClose);
            this.Controls.Add(this.m_buttonFind);
            this.Controls.Add(this.m_checkBoxSearchUp);
            this.Controls.Add(this.m_checkBoxMatchCase);
            this.Controls.Add(this.m_comboBoxSearchString);
            this.Controls.Add(this.m_labelSearchString);
            this.Font = null;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindDialog";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private CheckBox m_checkBoxMatchWholeWord;
        private Button m_buttonClose;
        private Button m_buttonFind;
        private CheckBox m_checkBoxSearchUp;
        private CheckBox m_checkBoxMatchCase;
        private ComboBox m_comboBoxSearchString;
        private Label m_labelSearchString;
    }
}
