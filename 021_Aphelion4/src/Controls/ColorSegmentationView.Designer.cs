namespace Aphelion4.Controls
{
    partial class ColorSegmentationView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorSegmentationView));
            this.filterComboBox = new System.Windows.Forms.ComboBox();
            this.filterCheckBox = new System.Windows.Forms.CheckBox();
            this.filterPixelLabel = new System.Windows.Forms.Label();
            this.filterSizeLabel = new System.Windows.Forms.Label();
            this.filterSizeNumericUpDown = new System.Windows.Forms.NumericUpDownEx();
            this.colorSpaceComboBox = new System.Windows.Forms.ComboBox();
            this.colorSpaceLabel = new System.Windows.Forms.Label();
            this.segMethodLabel = new System.Windows.Forms.Label();
            this.segMethodComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.floatTBPanel = new System.Windows.Forms.Panel();
            this.colorButton = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.segOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.filterSizeNumericUpDown)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // filterComboBox
            // 
            this.filterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filterComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.filterComboBox, "filterComboBox");
            this.filterComboBox.Name = "filterComboBox";
            this.filterComboBox.SelectedValueChanged += new System.EventHandler(this.filterComboBox_SelectedValueChanged);
            // 
            // filterCheckBox
            // 
            resources.ApplyResources(this.filterCheckBox, "filterCheckBox");
            this.filterCheckBox.Name = "filterCheckBox";
            this.filterCheckBox.UseVisualStyleBackColor = true;
            this.filterCheckBox.CheckedChanged += new System.EventHandler(this.filterCheckBox_CheckedChanged);
            // 
            // filterPixelLabel
            // 
            resources.ApplyResources(this.filterPixelLabel, "filterPixelLabel");
            this.filterPixelLabel.Name = "filterPixelLabel";
            // 
            // filterSizeLabel
            // 
            resources.ApplyResources(this.filterSizeLabel, "filterSizeLabel");
            this.filterSizeLabel.Name = "filterSizeLabel";
            // 
            // filterSizeNumericUpDown
            // 
            this.filterSizeNumericUpDown.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            resources.ApplyResources(this.filterSizeNumericUpDown, "filterSizeNumericUpDown");
            this.filterSizeNumericUpDown.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.filterSizeNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.filterSizeNumericUpDown.Name = "filterSizeNumericUpDown";
            this.filterSizeNumericUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.filterSizeNumericUpDown.ValueChanged += new System.EventHandler(this.filterSizeNumericUpDown_ValueChanged);
            // 
            // colorSpaceComboBox
            // 
            this.colorSpaceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorSpaceComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.colorSpaceComboBox, "colorSpaceComboBox");
            this.colorSpaceComboBox.Name = "colorSpaceComboBox";
            this.colorSpaceComboBox.SelectedValueChanged += new System.EventHandler(this.colorSpaceComboBox_SelectedValueChanged);
            // 
            // colorSpaceLabel
            // 
            resources.ApplyResources(this.colorSpaceLabel, "colorSpaceLabel");
            this.colorSpaceLabel.Name = "colorSpaceLabel";
            // 
            // segMethodLabel
            // 
            resources.ApplyResources(this.segMethodLabel, "segMethodLabel");
            this.segMethodLabel.Name = "segMethodLabel";
            // 
            // segMethodComboBox
            // 
            resources.ApplyResources(this.segMethodComboBox, "segMethodComboBox");
            this.segMethodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.segMethodComboBox.FormattingEnabled = true;
            this.segMethodComboBox.Name = "segMethodComboBox";
            this.segMethodComboBox.SelectedValueChanged += new System.EventHandler(this.segMethodComboBox_SelectedValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // floatTBPanel
            // 
            resources.ApplyResources(this.floatTBPanel, "floatTBPanel");
            this.floatTBPanel.Name = "floatTBPanel";
            // 
            // colorButton
            // 
            resources.ApplyResources(this.colorButton, "colorButton");
            this.colorButton.Name = "colorButton";
            this.colorButton.UseVisualStyleBackColor = true;
            this.colorButton.Click += new System.EventHandler(this.colorButton_Click);
            // 
            // segOptionsGroupBox
            // 
            resources.ApplyResources(this.segOptionsGroupBox, "segOptionsGroupBox");
            this.segOptionsGroupBox.Name = "segOptionsGroupBox";
            this.segOptionsGroupBox.TabStop = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.filterCheckBox);
            this.panel1.Controls.Add(this.segOptionsGroupBox);
            this.panel1.Controls.Add(this.colorButton);
            this.panel1.Controls.Add(this.filterSizeLabel);
            this.panel1.Controls.Add(this.floatTBPanel);
            this.panel1.Controls.Add(this.filterSizeNumericUpDown);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.filterPixelLabel);
            this.panel1.Controls.Add(this.segMethodComboBox);
            this.panel1.Controls.Add(this.colorSpaceLabel);
            this.panel1.Controls.Add(this.segMethodLabel);
            this.panel1.Controls.Add(this.colorSpaceComboBox);
            this.panel1.Controls.Add(this.filterComboBox);
            this.panel1.Name = "panel1";
            // 
            // ColorSegmentationView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ColorSegmentationView";
            ((System.ComponentModel.ISupportInitialize)(this.filterSizeNumericUpDown)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox filterComboBox;
        private System.Windows.Forms.CheckBox filterCheckBox;
        private System.Windows.Forms.Label filterPixelLabel;
        private System.Windows.Forms.Label filterSizeLabel;
        private System.Windows.Forms.NumericUpDownEx filterSizeNumericUpDown;
        private System.Windows.Forms.ComboBox colorSpaceComboBox;
        private System.Windows.Forms.Label colorSpaceLabel;
        private System.Windows.Forms.Label segMethodLabel;
        private System.Windows.Forms.ComboBox segMethodComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel floatTBPanel;
        private System.Windows.Forms.Button colorButton;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.GroupBox segOptionsGroupBox;
        private System.Windows.Forms.Panel panel1;
    }
}
