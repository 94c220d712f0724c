namespace Jaltevio.PointClouds
{
    partial class PointCloudsViewerPropertiesView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(PointCloudsViewerPropertiesView));
            this.m_labelPointSize = new global::System.Windows.Forms.Label();
            this.m_floatTrackbarPointSize = new global::Jaltevio.System.FloatTrackbar();
            this.m_numericUpDownPointSize = new global::Jaltevio.System.AutoDecimalPlacesNumericUpDown();
            this.m_buttonColor = new global::System.Windows.Forms.Button();
            this.m_labelColor = new global::System.Windows.Forms.Label();
            this.m_colorDialog = new global::System.Windows.Forms.ColorDialog();
            this.m_panelColor = new global::System.Windows.Forms.Panel();
            this.m_radioUniqueColor = new global::System.Windows.Forms.RadioButton();
            this.m_radioUsePointData = new global::System.Windows.Forms.RadioButton();
            this.m_panelShader = new global::System.Windows.Forms.Panel();
            this.m_labelShaderCode = new global::System.Windows.Forms.Label();
            this.m_textShaderCode = new global::System.Windows.Forms.TextBox();
            this.m_comboShader = new global::Jaltevio.System.EnumerableComboBox();
            this.m_labelShader = new global::System.Windows.Forms.Label();
            this.m_buttonDelete = new global::System.Windows.Forms.Button();
            this.m_buttonNew = new global::System.Windows.Forms.Button();
            this.m_buttonAttach = new global::System.Windows.Forms.Button();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownPointSize)).BeginInit();
            this.m_panelColor.SuspendLayout();
            this.m_panelShader.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_labelPointSize
            // 
            resources.ApplyResources(this.m_labelPointSize, "m_labelPointSize");
            this.m_labelPointSize.Name = "m_labelPointSize";
            // 
            // m_floatTrackbarPointSize
            // 
            resources.ApplyResources(this.m_floatTrackbarPointSize, "m_floatTrackbarPointSize");
            this.m_floatTrackbarPointSize.AutoSet = true;
            this.m_floatTrackbarPointSize.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.m_floatTrackbarPointSize.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_floatTrackbarPointSize.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_floatTrackbarPointSize.IsInteger = false;
            this.m_floatTrackbarPointSize.LargeChange = 1D;
            this.m_floatTrackbarPointSize.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_floatTrackbarPointSize.LargeTickFrequency = 1D;
            this.m_floatTrackbarPointSize.Maximum = 10D;
            this.m_floatTrackbarPointSize.Minimum = 0D;
            this.m_floatTrackbarPointSize.Name = "m_floatTrackbarPointSize";
            this.m_floatTrackbarPointSize.RoundToSmallChangeMultiples = true;
            this.m_floatTrackbarPointSize.SmallChange = 0.1D;
            this.m_floatTrackbarPointSize.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_floatTrackbarPointSize.SmallTickFrequency = 0.2D;
            this.m_floatTrackbarPointSize.TickAlignment = global::Jaltevio.System.TickAlignmentEnum.taMultiples;
            this.m_floatTrackbarPointSize.Value = 0D;
            // 
            // m_numericUpDownPointSize
            // 
            resources.ApplyResources(this.m_numericUpDownPointSize, "m_numericUpDownPointSize");
            this.m_numericUpDownPointSize.IntegralIncrement = 1;
            this.m_numericUpDownPointSize.MaxDecimalPlaces = -1;
            this.m_numericUpDownPointSize.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numericUpDownPointSize.MinDecimalPlaces = 0;
            this.m_numericUpDownPointSize.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numericUpDownPointSize.Name = "m_numericUpDownPointSize";
            this.m_numericUpDownPointSize.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // m_buttonColor
            // 
            resources.ApplyResources(this.m_buttonColor, "m_buttonColor");
            this.m_buttonColor.Name = "m_buttonColor";
            this.m_buttonColor.UseVisualStyleBackColor = true;
            this.m_buttonColor.Click += new global::System.EventHandler(this.OnButtonColorClick);
            // 
            // m_labelColor
            // 
            resources.ApplyResources(this.m_labelColor, "m_labelColor");
            this.m_labelColor.Name = "m_labelColor";
            // 
            // m_panelColor
            // 
            this.m_panelColor.Controls.Add(this.m_radioUniqueColor);
            this.m_panelColor.Controls.Add(this.m_radioUsePointData);
            this.m_panelColor.Controls.Add(this.m_buttonColor);
            resources.ApplyResources(this.m_panelColor, "m_panelColor");
            this.m_panelColor.Name = "m_panelColor";
            // 
            // m_radioUniqueColor
            // 
            resources.ApplyResources(this.m_radioUniqueColor, "m_radioUniqueColor");
            this.m_radioUniqueColor.Name = "m_radioUniqueColor";
            this.m_radioUniqueColor.TabStop = true;
            this.m_radioUniqueColor.UseVisualStyleBackColor = true;
            this.m_radioUniqueColor.CheckedChanged += new global::System.EventHandler(this.OnRadioUniqueColor_CheckedChanged);
            // 
            // m_radioUsePointData
            // 
            resources.ApplyResources(this.m_radioUsePointData, "m_radioUsePointData");
            this.m_radioUsePointData.Name = "m_radioUsePointData";
            this.m_radioUsePointData.TabStop = true;
            this.m_radioUsePointData.UseVisualStyleBackColor = true;
            this.m_radioUsePointData.CheckedChanged += new global::System.EventHandler(this.OnRadioUsePointData_CheckedChanged);
            // 
            // m_panelShader
            // 
            resources.ApplyResources(this.m_panelShader, "m_panelShader");
            this.m_panelShader.Controls.Add(this.m_labelShaderCode);
            this.m_panelShader.Controls.Add(this.m_textShaderCode);
            this.m_panelShader.Controls.Add(this.m_comboShader);
            this.m_panelShader.Controls.Add(this.m_labelShader);
            this.m_panelShader.Controls.Add(this.m_buttonDelete);
            this.m_panelShader.Controls.Add(this.m_buttonNew);
            this.m_panelShader.Controls.Add(this.m_buttonAttach);
            this.m_panelShader.Name = "m_panelShader";
            // 
            // m_labelShaderCode
            // 
            resources.ApplyResources(this.m_labelShaderCode, "m_labelShaderCode");
            this.m_labelShaderCode.Name = "m_labelShaderCode";
            // 
            // m_textShaderCode
            // 
            resources.ApplyResources(this.m_textShaderCode, "m_textShaderCode");
            this.m_textShaderCode.Name = "m_textShaderCode";
            this.m_textShaderCode.ScrollBars = global::System.Windows.Forms.ScrollBars.Vertical;
            this.m_textShaderCode.TextChanged += new global::System.EventHandler(this.OnTextShaderCode_TextChanged);
            // 
            // m_comboShader
            // 
            resources.ApplyResources(this.m_comboShader, "m_comboShader");
            this.m_comboShader.AutoPopulate = true;
            this.m_comboShader.AutoSelectFirstItem = true;
            this.m_comboShader.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboShader.Enumerable = null;
            this.m_comboShader.FormattingEnabled = true;
            this.m_comboShader.Name = "m_comboShader";
            this.m_comboShader.SelectedIndexChanged += new global::System.EventHandler(this.OnComboShaderSelectedIndexChanged);
            // 
            // m_labelShader
            // 
            resources.ApplyResources(this.m_labelShader, "m_labelShader");
            this.m_labelShader.Name = "m_labelShader";
            // 
            // m_buttonDelete
            // 
            resources.ApplyResources(this.m_buttonDelete, "m_buttonDelete");
            this.m_buttonDelete.Image = global::Jaltevio.Properties.Resources.Object_Delete;
            this.m_buttonDelete.Name = "m_buttonDelete";
            this.m_buttonDelete.UseVisualStyleBackColor = true;
            this.m_buttonDelete.Click += new global::System.EventHandler(this.OnButtonDelete);
            // 
            // m_buttonNew
            // 
            resources.ApplyResources(this.m_buttonNew, "m_buttonNew");
            this.m_buttonNew.Image = global::Jaltevio.Properties.Resources.Object_New;
            this.m_buttonNew.Name = "m_buttonNew";
            this.m_buttonNew.UseVisualStyleBackColor = true;
            this.m_buttonNew.Click += new global::System.EventHandler(this.OnButtonNew);
            // 
            // m_buttonAttach
            // 
            resources.ApplyResources(this.m_buttonAttach, "m_buttonAttach");
            this.m_buttonAttach.Image = global::Jaltevio.Properties.Resources.Paperclip;
            this.m_buttonAttach.Name = "m_buttonAttach";
            this.m_buttonAttach.UseVisualStyleBackColor = true;
            // 
            // PointCloudsViewerPropertiesView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_panelShader);
            this.Controls.Add(this.m_panelColor);
            this.Controls.Add(this.m_labelColor);
            this.Controls.Add(this.m_numericUpDownPointSize);
            this.Controls.Add(this.m_floatTrackbarPointSize);
            this.Controls.Add(this.m_labelPointSize);
            this.Name = "PointCloudsViewerPropertiesView";
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownPointSize)).EndInit();
            this.m_panelColor.ResumeLayout(false);
            this.m_panelColor.PerformLayout();
            this.m_panelShader.ResumeLayout(false);
            this.m_panelShader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private global::System.Windows.Forms.Label m_labelPointSize;
        private global::Jaltevio.System.FloatTrackbar m_floatTrackbarPointSize;
        private global::Jaltevio.System.AutoDecimalPlacesNumericUpDown m_numericUpDownPointSize;
        private global::System.Windows.Forms.Button m_buttonColor;
        private global::System.Windows.Forms.Label m_labelColor;
        private global::System.Windows.Forms.ColorDialog m_colorDialog;
        private global::System.Windows.Forms.Panel m_panelColor;
        private global::System.Windows.Forms.RadioButton m_radioUniqueColor;
        private global::System.Windows.Forms.RadioButton m_radioUsePointData;
        private global::System.Windows.Forms.Panel m_panelShader;
        private global::Jaltevio.System.EnumerableComboBox m_comboShader;
        private global::System.Windows.Forms.Label m_labelShader;
        private global::System.Windows.Forms.Button m_buttonDelete;
        private global::System.Windows.Forms.Button m_buttonNew;
        private global::System.Windows.Forms.Button m_buttonAttach;
        private global::System.Windows.Forms.TextBox m_textShaderCode;
        private global::System.Windows.Forms.Label m_labelShaderCode;
    }
}
