using Jaltevio.System;

namespace Jaltevio.Drawing
{
    partial class NewPaletteDialog
    {
        /// <summary>
        ///  Variable nécessaire au concepteur.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        ///  Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        ///  le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(NewPaletteDialog));
            this.m_buttonCancel = new global::System.Windows.Forms.Button();
            this.m_buttonOK = new global::System.Windows.Forms.Button();
            this.m_labelName = new global::System.Windows.Forms.Label();
            this.m_textBoxName = new global::System.Windows.Forms.TextBox();
            this.m_labelCopyFrom = new global::System.Windows.Forms.Label();
            this.m_comboBoxCopyFrom = new Jaltevio.System.EnumerableComboBox();
            this.m_errorProvider = new global::System.Windows.Forms.ErrorProvider(this.components);
            ((global::System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
            this.SuspendLayout();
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
            // m_labelName
            // 
            resources.ApplyResources(this.m_labelName, "m_labelName");
            this.m_labelName.Name = "m_labelName";
            // 
            // m_textBoxName
            // 
            resources.ApplyResources(this.m_textBoxName, "m_textBoxName");
            this.m_textBoxName.Name = "m_textBoxName";
            this.m_textBoxName.TextChanged += new global::System.EventHandler(this.OnTextBoxNameTextChanged);
            // 
            // m_labelCopyFrom
            // 
            resources.ApplyResources(this.m_labelCopyFrom, "m_labelCopyFrom");
            this.m_labelCopyFrom.Name = "m_labelCopyFrom";
            // 
            // m_comboBoxCopyFrom
            // 
            resources.ApplyResources(this.m_comboBoxCopyFrom, "m_comboBoxCopyFrom");
            this.m_comboBoxCopyFrom.AutoPopulate = false;
            this.m_comboBoxCopyFrom.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxCopyFrom.Enumerable = null;
            this.m_comboBoxCopyFrom.FormattingEnabled = true;
            this.m_comboBoxCopyFrom.Name = "m_comboBoxCopyFrom";
            // 
            // m_errorProvider
            // 
            this.m_errorProvider.ContainerControl = this;
            // 
            // NewPaletteDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_comboBoxCopyFrom);
            this.Controls.Add(this.m_labelCopyFrom);
            this.Controls.Add(this.m_textBoxName);
            this.Controls.Add(this.m_labelName);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOK);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewPaletteDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((global::System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private global::System.Windows.Forms.Button m_buttonCancel;
        private global::System.Windows.Forms.Button m_buttonOK;
        private global::System.Windows.Forms.Label m_labelName;
        private global::System.Windows.Forms.TextBox m_textBoxName;
        private global::System.Windows.Forms.Label m_labelCopyFrom;
        private EnumerableComboBox m_comboBoxCopyFrom;
        private global::System.Windows.Forms.ErrorProvider m_errorProvider;
    }
}
