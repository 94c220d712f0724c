namespace Jaltevio.PointClouds
{
    partial class NewPointCloudOptionsDialog
    {
        private global::System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(NewPointCloudOptionsDialog));
            this.m_textBoxName = new global::System.Windows.Forms.TextBox();
            this.m_errorProvider = new global::System.Windows.Forms.ErrorProvider(this.components);
            this.m_checkBoxName = new global::System.Windows.Forms.CheckBox();
            this.m_buttonCancel = new global::System.Windows.Forms.Button();
            this.m_buttonOK = new global::System.Windows.Forms.Button();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_textBoxName
            // 
            resources.ApplyResources(this.m_textBoxName, "m_textBoxName");
            this.m_textBoxName.Name = "m_textBoxName";
            this.m_textBoxName.TextChanged += new global::System.EventHandler(this.OnTextBoxNameTextChanged);
            // 
            // m_errorProvider
            // 
            this.m_errorProvider.ContainerControl = this;
            // 
            // m_checkBoxName
            // 
            resources.ApplyResources(this.m_checkBoxName, "m_checkBoxName");
            this.m_checkBoxName.Name = "m_checkBoxName";
            this.m_checkBoxName.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxNameCheckedChanged);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // m_buttonOK
            // 
            resources.ApplyResources(this.m_buttonOK, "m_buttonOK");
            this.m_buttonOK.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.UseVisualStyleBackColor = true;
            // 
            // NewPointCloudOptionsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_textBoxName);
            this.Controls.Add(this.m_checkBoxName);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewObjectSetOptionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((global::System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private global::System.Windows.Forms.TextBox m_textBoxName;
        private global::System.Windows.Forms.ErrorProvider m_errorProvider;
        private global::System.Windows.Forms.CheckBox m_checkBoxName;
        private global::System.Windows.Forms.Button m_buttonCancel;
        private global::System.Windows.Forms.Button m_buttonOK;
    }
}
