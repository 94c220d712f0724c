namespace Aphelion4.Controls
{
    partial class FilterThresholdView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterThresholdView));
            this.filterCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.sizeNumericUpDown = new System.Windows.Forms.NumericUpDownEx();
            this.label2 = new System.Windows.Forms.Label();
            this.thresholdCheckBox = new System.Windows.Forms.CheckBox();
            this.filterTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.thresholdAutoPanel = new System.Windows.Forms.Panel();
            this.thresholdAutoCheckBox = new System.Windows.Forms.CheckBox();
            this.selectLightRadioButton = new System.Windows.Forms.RadioButton();
            this.selectDarkRadioButton = new System.Windows.Forms.RadioButton();
            this.trackBarPanel = new System.Windows.Forms.Panel();
            this.filterComboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.sizeNumericUpDown)).BeginInit();
            this.filterTableLayoutPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.thresholdAutoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // filterCheckBox
            // 
            resources.ApplyResources(this.filterCheckBox, "filterCheckBox");
            this.filterCheckBox.Name = "filterCheckBox";
            this.filterCheckBox.UseVisualStyleBackColor = true;
            this.filterCheckBox.CheckedChanged += new System.EventHandler(this.filterCheckBox_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // sizeNumericUpDown
            // 
            resources.ApplyResources(this.sizeNumericUpDown, "sizeNumericUpDown");
            this.sizeNumericUpDown.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.sizeNumericUpDown.Maximum = new decimal(new int[] {
            201,
            0,
            0,
            0});
            this.sizeNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sizeNumericUpDown.Name = "sizeNumericUpDown";
            this.sizeNumericUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.sizeNumericUpDown.ValueChanged += new System.EventHandler(this.sizeNumericUpDown_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // thresholdCheckBox
            // 
            resources.ApplyResources(this.thresholdCheckBox, "thresholdCheckBox");
            this.thresholdCheckBox.Checked = true;
            this.thresholdCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.thresholdCheckBox.Name = "thresholdCheckBox";
            this.thresholdCheckBox.UseVisualStyleBackColor = true;
            this.thresholdCheckBox.CheckedChanged += new System.EventHandler(this.thresholdCheckBox_CheckedChanged);
            // 
            // filterTableLayoutPanel
            // 
            resources.ApplyResources(this.filterTableLayoutPanel, "filterTableLayoutPanel");
            this.filterTableLayoutPanel.Controls.Add(this.label2, 2, 0);
            this.filterTableLayoutPanel.Controls.Add(this.label1, 0, 0);
            this.filterTableLayoutPanel.Controls.Add(this.sizeNumericUpDown, 1, 0);
            this.filterTableLayoutPanel.Name = "filterTableLayoutPanel";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.thresholdAutoPanel);
            this.panel1.Controls.Add(this.trackBarPanel);
            this.panel1.Controls.Add(this.filterComboBox);
            this.panel1.Controls.Add(this.thresholdCheckBox);
            this.panel1.Controls.Add(this.filterCheckBox);
            this.panel1.Controls.Add(this.filterTableLayoutPanel);
            this.panel1.Name = "panel1";
            // 
            // thresholdAutoPanel
            // 
            this.thresholdAutoPanel.Controls.Add(this.thresholdAutoCheckBox);
            this.thresholdAutoPanel.Controls.Add(this.selectLightRadioButton);
            this.thresholdAutoPanel.Controls.Add(this.selectDarkRadioButton);
            resources.ApplyResources(this.thresholdAutoPanel, "thresholdAutoPanel");
            this.thresholdAutoPanel.Name = "thresholdAutoPanel";
            // 
            // thresholdAutoCheckBox
            // 
            resources.ApplyResources(this.thresholdAutoCheckBox, "thresholdAutoCheckBox");
            this.thresholdAutoCheckBox.Name = "thresholdAutoCheckBox";
            this.thresholdAutoCheckBox.UseVisualStyleBackColor = true;
            this.thresholdAutoCheckBox.CheckedChanged += new System.EventHandler(this.thresholdAutoCheckBox_CheckedChanged);
            // 
            // selectLightRadioButton
            // 
            resources.ApplyResources(this.selectLightRadioButton, "selectLightRadioButton");
            this.selectLightRadioButton.Name = "selectLightRadioButton";
            this.selectLightRadioButton.UseVisualStyleBackColor = true;
            this.selectLightRadioButton.CheckedChanged += new System.EventHandler(this.selectDarkOrLightRadioButton_CheckedChanged);
            // 
            // selectDarkRadioButton
            // 
            resources.ApplyResources(this.selectDarkRadioButton, "selectDarkRadioButton");
            this.selectDarkRadioButton.Checked = true;
            this.selectDarkRadioButton.Name = "selectDarkRadioButton";
            this.selectDarkRadioButton.TabStop = true;
            this.selectDarkRadioButton.UseVisualStyleBackColor = true;
            this.selectDarkRadioButton.CheckedChanged += new System.EventHandler(this.selectDarkOrLightRadioButton_CheckedChanged);
            // 
            // trackBarPanel
            // 
            resources.ApplyResources(this.trackBarPanel, "trackBarPanel");
            this.trackBarPanel.Name = "trackBarPanel";
            // 
            // filterComboBox
            // 
            this.filterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filterComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.filterComboBox, "filterComboBox");
            this.filterComboBox.Name = "filterComboBox";
            this.filterComboBox.SelectedIndexChanged += new System.EventHandler(this.filterComboBox_SelectedIndexChanged);
            // 
            // FilterThresholdView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "FilterThresholdView";
            ((System.ComponentModel.ISupportInitialize)(this.sizeNumericUpDown)).EndInit();
            this.filterTableLayoutPanel.ResumeLayout(false);
            this.filterTableLayoutPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.thresholdAutoPanel.ResumeLayout(false);
            this.thresholdAutoPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.CheckBox filterCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDownEx sizeNumericUpDown;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox thresholdCheckBox;
        private System.Windows.Forms.TableLayoutPanel filterTableLayoutPanel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox filterComboBox;
        private System.Windows.Forms.Panel trackBarPanel;
        private System.Windows.Forms.CheckBox thresholdAutoCheckBox;
        private System.Windows.Forms.RadioButton selectDarkRadioButton;
        private System.Windows.Forms.RadioButton selectLightRadioButton;
        private System.Windows.Forms.Panel thresholdAutoPanel;
        #endregion
    }
}
