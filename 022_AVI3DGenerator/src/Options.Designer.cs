namespace AVI3DGenerator
{
    partial class Options
    {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_nUDRevolutions = new System.Windows.Forms.NumericUpDown();
            this.m_labelRevolutions = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_textDuration = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_buttonNextStep = new System.Windows.Forms.Button();
            this.m_buttonPreviousStep = new System.Windows.Forms.Button();
            this.m_labelNextStep = new System.Windows.Forms.Label();
            this.m_labelCurrentStep = new System.Windows.Forms.Label();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_buttonOK = new System.Windows.Forms.Button();
            this.m_panelStepEdition = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.m_nUDRevolutions)).BeginInit();
            this.m_panelStepEdition.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_nUDRevolutions
            // 
            this.m_nUDRevolutions.Location = new System.Drawing.Point(109, 122);
            this.m_nUDRevolutions.Name = "m_nUDRevolutions";
            this.m_nUDRevolutions.Size = new System.Drawing.Size(39, 20);
            this.m_nUDRevolutions.TabIndex = 2;
            this.m_nUDRevolutions.ValueChanged += new System.EventHandler(this.OnNUDRevolutions_ValueChanged);
            // 
            // m_labelRevolutions
            // 
            this.m_labelRevolutions.AutoSize = true;
            this.m_labelRevolutions.BackColor = System.Drawing.SystemColors.Control;
            this.m_labelRevolutions.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_labelRevolutions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_labelRevolutions.Location = new System.Drawing.Point(13, 124);
            this.m_labelRevolutions.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_labelRevolutions.Name = "m_labelRevolutions";
            this.m_labelRevolutions.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_labelRevolutions.Size = new System.Drawing.Size(63, 13);
            this.m_labelRevolutions.TabIndex = 47;
            this.m_labelRevolutions.Text = "Revolutions";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(154, 166);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(12, 13);
            this.label2.TabIndex = 45;
            this.label2.Text = "s";
            // 
            // m_textDuration
            // 
            this.m_textDuration.Location = new System.Drawing.Point(109, 163);
            this.m_textDuration.Name = "m_textDuration";
            this.m_textDuration.Size = new System.Drawing.Size(39, 20);
            this.m_textDuration.TabIndex = 3;
            this.m_textDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_textDuration.TextChanged += new System.EventHandler(this.OnTextDuration_TextChanged);
            this.m_textDuration.GotFocus += new System.EventHandler(this.OnTextDuration_GotFocus);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 166);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 43;
            this.label1.Text = "Duration";
            // 
            // m_buttonNextStep
            // 
            this.m_buttonNextStep.BackColor = System.Drawing.SystemColors.Control;
            this.m_buttonNextStep.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_buttonNextStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_buttonNextStep.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_buttonNextStep.Location = new System.Drawing.Point(53, 15);
            this.m_buttonNextStep.Name = "m_buttonNextStep";
            this.m_buttonNextStep.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_buttonNextStep.Size = new System.Drawing.Size(31, 31);
            this.m_buttonNextStep.TabIndex = 1;
            this.m_buttonNextStep.Text = ">";
            this.m_toolTip.SetToolTip(this.m_buttonNextStep, "Next Step");
            this.m_buttonNextStep.UseVisualStyleBackColor = false;
            this.m_buttonNextStep.Click += new System.EventHandler(this.OnButtonNextStep_Click);
            // 
            // m_buttonPreviousStep
            // 
            this.m_buttonPreviousStep.BackColor = System.Drawing.SystemColors.Control;
            this.m_buttonPreviousStep.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_buttonPreviousStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_buttonPreviousStep.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_buttonPreviousStep.Location = new System.Drawing.Point(16, 15);
            this.m_buttonPreviousStep.Name = "m_buttonPreviousStep";
            this.m_buttonPreviousStep.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_buttonPreviousStep.Size = new System.Drawing.Size(31, 31);
            this.m_buttonPreviousStep.TabIndex = 0;
            this.m_buttonPreviousStep.Text = "<";
            this.m_toolTip.SetToolTip(this.m_buttonPreviousStep, "Previous Step");
            this.m_buttonPreviousStep.UseVisualStyleBackColor = false;
            this.m_buttonPreviousStep.Click += new System.EventHandler(this.OnButtonPreviousStep_Click);
            // 
            // m_labelNextStep
            // 
            this.m_labelNextStep.BackColor = System.Drawing.SystemColors.Control;
            this.m_labelNextStep.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_labelNextStep.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_labelNextStep.Location = new System.Drawing.Point(190, 49);
            this.m_labelNextStep.Name = "m_labelNextStep";
            this.m_labelNextStep.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_labelNextStep.Size = new System.Drawing.Size(53, 17);
            this.m_labelNextStep.TabIndex = 41;
            this.m_labelNextStep.Text = "Step  ( )";
            this.m_labelNextStep.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_labelCurrentStep
            // 
            this.m_labelCurrentStep.BackColor = System.Drawing.SystemColors.Control;
            this.m_labelCurrentStep.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_labelCurrentStep.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_labelCurrentStep.Location = new System.Drawing.Point(106, 49);
            this.m_labelCurrentStep.Name = "m_labelCurrentStep";
            this.m_labelCurrentStep.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_labelCurrentStep.Size = new System.Drawing.Size(53, 17);
            this.m_labelCurrentStep.TabIndex = 42;
            this.m_labelCurrentStep.Text = "Step  ( )";
            this.m_labelCurrentStep.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_buttonOK
            // 
            this.m_buttonOK.BackColor = System.Drawing.SystemColors.Control;
            this.m_buttonOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_buttonOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_buttonOK.Location = new System.Drawing.Point(108, 223);
            this.m_buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_buttonOK.Size = new System.Drawing.Size(92, 26);
            this.m_buttonOK.TabIndex = 35;
            this.m_buttonOK.Text = "OK";
            this.m_buttonOK.UseVisualStyleBackColor = false;
            // 
            // m_panelStepEdition
            // 
            this.m_panelStepEdition.Controls.Add(this.m_buttonNextStep);
            this.m_panelStepEdition.Controls.Add(this.m_nUDRevolutions);
            this.m_panelStepEdition.Controls.Add(this.m_buttonPreviousStep);
            this.m_panelStepEdition.Controls.Add(this.m_labelNextStep);
            this.m_panelStepEdition.Controls.Add(this.m_labelRevolutions);
            this.m_panelStepEdition.Controls.Add(this.label1);
            this.m_panelStepEdition.Controls.Add(this.label2);
            this.m_panelStepEdition.Controls.Add(this.m_labelCurrentStep);
            this.m_panelStepEdition.Controls.Add(this.m_textDuration);
            this.m_panelStepEdition.Location = new System.Drawing.Point(0, 0);
            this.m_panelStepEdition.Name = "m_panelStepEdition";
            this.m_panelStepEdition.Size = new System.Drawing.Size(308, 192);
            this.m_panelStepEdition.TabIndex = 48;
            // 
            // Options
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 267);
            this.Controls.Add(this.m_panelStepEdition);
            this.Controls.Add(this.m_buttonOK);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(336, 306);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(336, 306);
            this.Name = "Options";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Step editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnOptions_FormClosing);
            this.Shown += new System.EventHandler(this.OnOptions_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.m_nUDRevolutions)).EndInit();
            this.m_panelStepEdition.ResumeLayout(false);
            this.m_panelStepEdition.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Button m_buttonPreviousStep;
        public System.Windows.Forms.Button m_buttonNextStep;
        public System.Windows.Forms.Label m_labelCurrentStep;
        public System.Windows.Forms.Label m_labelNextStep;
        private System.Windows.Forms.ToolTip m_toolTip;
        private System.Windows.Forms.TextBox m_textDuration;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.Button m_buttonOK;
        internal System.Windows.Forms.NumericUpDown m_nUDRevolutions;
        public System.Windows.Forms.Label m_labelRevolutions;
        private System.Windows.Forms.Panel m_panelStepEdition;


    }
}
