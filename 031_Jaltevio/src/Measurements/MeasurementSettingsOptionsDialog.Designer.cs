namespace Jaltevio.Measurements
{
    using System = global::System;

    partial class MeasurementSettingsOptionsDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasurementSettingsOptionsDialog));
            this.m_comboBoxPositioningMode = new Jaltevio.System.EnumComboBox();
            this.m_labelPositioningMode = new System.Windows.Forms.Label();
            this.m_numericUpDownMultiplerFactor = new Jaltevio.System.AutoDecimalPlacesNumericUpDown();
            this.m_checkBoxMultiplierFactor = new System.Windows.Forms.CheckBox();
            this.m_labelFormat = new System.Windows.Forms.Label();
            this.m_textBoxUnit = new System.Windows.Forms.TextBox();
            this.m_labelUnit = new System.Windows.Forms.Label();
            this.m_comboBoxAlignment = new Jaltevio.System.FlagsEnumComboBox();
            this.m_labelTextAlignment = new System.Windows.Forms.Label();
            this.m_comboBoxDisplayStyle = new Jaltevio.System.EnumComboBox();
            this.m_labelDisplayStyle = new System.Windows.Forms.Label();
            this.m_buttonOK = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_tabPageDisplayOptions = new System.Windows.Forms.TabPage();
            this.m_comboBoxFormat = new System.Windows.Forms.ComboBox();
            this.m_tabPageProcessingOptions = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownMultiplerFactor)).BeginInit();
            this.m_tabControl.SuspendLayout();
            this.m_tabPageDisplayOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_comboBoxPositioningMode
            // 
            this.m_comboBoxPositioningMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxPositioningMode.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxPositioningMode, "m_comboBoxPositioningMode");
            this.m_comboBoxPositioningMode.Name = "m_comboBoxPositioningMode";
            this.m_comboBoxPositioningMode.Type = null;
            // 
            // m_labelPositioningMode
            // 
            resources.ApplyResources(this.m_labelPositioningMode, "m_labelPositioningMode");
            this.m_labelPositioningMode.Name = "m_labelPositioningMode";
            // 
            // m_numericUpDownMultiplerFactor
            // 
            resources.ApplyResources(this.m_numericUpDownMultiplerFactor, "m_numericUpDownMultiplerFactor");
            this.m_numericUpDownMultiplerFactor.IntegralIncrement = 1;
            this.m_numericUpDownMultiplerFactor.MaxDecimalPlaces = -1;
            this.m_numericUpDownMultiplerFactor.MinDecimalPlaces = 0;
            this.m_numericUpDownMultiplerFactor.Name = "m_numericUpDownMultiplerFactor";
            this.m_numericUpDownMultiplerFactor.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // m_checkBoxMultiplierFactor
            // 
            resources.ApplyResources(this.m_checkBoxMultiplierFactor, "m_checkBoxMultiplierFactor");
            this.m_checkBoxMultiplierFactor.Name = "m_checkBoxMultiplierFactor";
            this.m_checkBoxMultiplierFactor.UseVisualStyleBackColor = true;
            this.m_checkBoxMultiplierFactor.CheckedChanged += new System.EventHandler(this.OnCheckBoxMultiplierFactorCheckedChanged);
            // 
            // m_labelFormat
            // 
            resources.ApplyResources(this.m_labelFormat, "m_labelFormat");
            this.m_labelFormat.Name = "m_labelFormat";
            // 
            // m_textBoxUnit
            // 
            resources.ApplyResources(this.m_textBoxUnit, "m_textBoxUnit");
            this.m_textBoxUnit.Name = "m_textBoxUnit";
            // 
            // m_labelUnit
            // 
            resources.ApplyResources(this.m_labelUnit, "m_labelUnit");
            this.m_labelUnit.Name = "m_labelUnit";
            // 
            // m_comboBoxAlignment
            // 
            this.m_comboBoxAlignment.CaseSensitive = false;
            this.m_comboBoxAlignment.CheckOnClick = true;
            this.m_comboBoxAlignment.DisplayMember = "";
            this.m_comboBoxAlignment.DropDownMaximumHeight = 0;
            this.m_comboBoxAlignment.DropDownMaximumWidth = 0;
            this.m_comboBoxAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxAlignment.EmptySelectionText = "";
            this.m_comboBoxAlignment.FilterMode = Jaltevio.Windows.SmartComboBox.FilterModeEnum.fmContains;
            this.m_comboBoxAlignment.HasCheckBoxes = true;
            this.m_comboBoxAlignment.HorizontalScrollbar = false;
            resources.ApplyResources(this.m_comboBoxAlignment, "m_comboBoxAlignment");
            this.m_comboBoxAlignment.Name = "m_comboBoxAlignment";
            this.m_comboBoxAlignment.Sorted = false;
            this.m_comboBoxAlignment.UseWeakReferences = false;
            // 
            // m_labelTextAlignment
            // 
            resources.ApplyResources(this.m_labelTextAlignment, "m_labelTextAlignment");
            this.m_labelTextAlignment.Name = "m_labelTextAlignment";
            // 
            // m_comboBoxDisplayStyle
            // 
            this.m_comboBoxDisplayStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxDisplayStyle.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxDisplayStyle, "m_comboBoxDisplayStyle");
            this.m_comboBoxDisplayStyle.Name = "m_comboBoxDisplayStyle";
            this.m_comboBoxDisplayStyle.Type = null;
            // 
            // m_labelDisplayStyle
            // 
            resources.ApplyResources(this.m_labelDisplayStyle, "m_labelDisplayStyle");
            this.m_labelDisplayStyle.Name = "m_labelDisplayStyle";
            // 
            // m_buttonOK
            // 
            resources.ApplyResources(this.m_buttonOK, "m_buttonOK");
            this.m_buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.UseVisualStyleBackColor = true;
            this.m_buttonOK.Click += new System.EventHandler(this.OnButtonOKClick);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // m_tabControl
            // 
            resources.ApplyResources(this.m_tabControl, "m_tabControl");
            this.m_tabControl.Controls.Add(this.m_tabPageDisplayOptions);
            this.m_tabControl.Controls.Add(this.m_tabPageProcessingOptions);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            // 
            // m_tabPageDisplayOptions
            // 
            this.m_tabPageDisplayOptions.Controls.Add(this.m_comboBoxFormat);
            this.m_tabPageDisplayOptions.Controls.Add(this.m_labelDisplayStyle);
            this.m_tabPageDisplayOptions.Controls.Add(this.m_comboBoxDisplayStyle);
            this.m_tabPageDisplayOptions.Controls.Add(this.m_labelTextAlignment);
            this.m_tabPageDisplayOptions.Controls.Add(this.m_comboBoxPositioningMode);
            this.m_tabPageDisplayOptions.Controls.Add(this.m_comboBoxAlignment);
            this.m_tabPageDisplayOptions.Controls.Add(this.m_labelPositioningMode);
            this.m_tabPageDisplayOptions.Controls.Add(this.m_labelUnit);
            this.m_tabPageDisplayOptions.Controls.Add(this.m_numericUpDownMultiplerFactor);
            this.m_tabPageDisplayOptions.Controls.Add(this.m_textBoxUnit);
            this.m_tabPageDisplayOptions.Controls.Add(this.m_checkBoxMultiplierFactor);
            this.m_tabPageDisplayOptions.Controls.Add(this.m_labelFormat);
            resources.ApplyResources(this.m_tabPageDisplayOptions, "m_tabPageDisplayOptions");
            this.m_tabPageDisplayOptions.Name = "m_tabPageDisplayOptions";
            this.m_tabPageDisplayOptions.UseVisualStyleBackColor = true;
            // 
            // m_comboBoxFormat
            // 
            this.m_comboBoxFormat.FormattingEnabled = true;
            this.m_comboBoxFormat.Items.AddRange(new object[] {
            resources.GetString("m_comboBoxFormat.Items"),
            resources.GetString("m_comboBoxFormat.Items1"),
            resources.GetString("m_comboBoxFormat.Items2"),
            resources.GetString("m_comboBoxFormat.Items3"),
            resources.GetString("m_comboBoxFormat.Items4"),
            resources.GetString("m_comboBoxFormat.Items5"),
            resources.GetString("m_comboBoxFormat.Items6"),
            resources.GetString("m_comboBoxFormat.Items7"),
            resources.GetString("m_comboBoxFormat.Items8"),
            resources.GetString("m_comboBoxFormat.Items9"),
            resources.GetString("m_comboBoxFormat.Items10"),
            resources.GetString("m_comboBoxFormat.Items11"),
            resources.GetString("m_comboBoxFormat.Items12"),
            resources.GetString("m_comboBoxFormat.Items13"),
            resources.GetString("m_comboBoxFormat.Items14"),
            resources.GetString("m_comboBoxFormat.Items15"),
            resources.GetString("m_comboBoxFormat.Items16"),
            resources.GetString("m_comboBoxFormat.Items17"),
            resources.GetString("m_comboBoxFormat.Items18"),
            resources.GetString("m_comboBoxFormat.Items19")});
            resources.ApplyResources(this.m_comboBoxFormat, "m_comboBoxFormat");
            this.m_comboBoxFormat.Name = "m_comboBoxFormat";
            // 
            // m_tabPageProcessingOptions
            // 
            resources.ApplyResources(this.m_tabPageProcessingOptions, "m_tabPageProcessingOptions");
            this.m_tabPageProcessingOptions.Name = "m_tabPageProcessingOptions";
            this.m_tabPageProcessingOptions.UseVisualStyleBackColor = true;
            // 
            // MeasurementSettingsOptionsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_tabControl);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MeasurementSettingsOptionsDialog";
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDownMultiplerFactor)).EndInit();
            this.m_tabControl.ResumeLayout(false);
            this.m_tabPageDisplayOptions.ResumeLayout(false);
            this.m_tabPageDisplayOptions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal Jaltevio.System.EnumComboBox m_comboBoxPositioningMode;
        private System.Windows.Forms.Label m_labelPositioningMode;
        internal Jaltevio.System.AutoDecimalPlacesNumericUpDown m_numericUpDownMultiplerFactor;
        internal System.Windows.Forms.CheckBox m_checkBoxMultiplierFactor;
        private System.Windows.Forms.Label m_labelFormat;
        internal System.Windows.Forms.TextBox m_textBoxUnit;
        private System.Windows.Forms.Label m_labelUnit;
        internal Jaltevio.System.FlagsEnumComboBox m_comboBoxAlignment;
        private System.Windows.Forms.Label m_labelTextAlignment;
        internal Jaltevio.System.EnumComboBox m_comboBoxDisplayStyle;
        private System.Windows.Forms.Label m_labelDisplayStyle;
        private System.Windows.Forms.Button m_buttonOK;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.TabControl m_tabControl;
        private System.Windows.Forms.TabPage m_tabPageDisplayOptions;
        private System.Windows.Forms.TabPage m_tabPageProcessingOptions;
        internal System.Windows.Forms.ComboBox m_comboBoxFormat;
    }
}
