namespace Aphelion4.Controls
{
    partial class BandSelectionView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BandSelectionView));
            this.label1 = new System.Windows.Forms.Label();
            this.band1RadioButton = new System.Windows.Forms.RadioButton();
            this.band2RadioButton = new System.Windows.Forms.RadioButton();
            this.band3RadioButton = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.multiBandComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.singleBandPanel = new System.Windows.Forms.Panel();
            this.colorSpaceComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.singleBandPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // band1RadioButton
            // 
            resources.ApplyResources(this.band1RadioButton, "band1RadioButton");
            this.band1RadioButton.Name = "band1RadioButton";
            this.band1RadioButton.TabStop = true;
            this.band1RadioButton.Tag = "0";
            this.band1RadioButton.UseVisualStyleBackColor = true;
            this.band1RadioButton.CheckedChanged += new System.EventHandler(this.selectedBand_CheckedChanged);
            // 
            // band2RadioButton
            // 
            resources.ApplyResources(this.band2RadioButton, "band2RadioButton");
            this.band2RadioButton.Name = "band2RadioButton";
            this.band2RadioButton.TabStop = true;
            this.band2RadioButton.Tag = "1";
            this.band2RadioButton.UseVisualStyleBackColor = true;
            this.band2RadioButton.CheckedChanged += new System.EventHandler(this.selectedBand_CheckedChanged);
            // 
            // band3RadioButton
            // 
            resources.ApplyResources(this.band3RadioButton, "band3RadioButton");
            this.band3RadioButton.Name = "band3RadioButton";
            this.band3RadioButton.TabStop = true;
            this.band3RadioButton.Tag = "2";
            this.band3RadioButton.UseVisualStyleBackColor = true;
            this.band3RadioButton.CheckedChanged += new System.EventHandler(this.selectedBand_CheckedChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.multiBandComboBox);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.singleBandPanel);
            this.panel1.Name = "panel1";
            // 
            // multiBandComboBox
            // 
            this.multiBandComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.multiBandComboBox.FormattingEnabled = true;
            this.multiBandComboBox.Items.AddRange(new object[] {
            resources.GetString("multiBandComboBox.Items"),
            resources.GetString("multiBandComboBox.Items1")});
            resources.ApplyResources(this.multiBandComboBox, "multiBandComboBox");
            this.multiBandComboBox.Name = "multiBandComboBox";
            this.multiBandComboBox.SelectionChangeCommitted += new System.EventHandler(this.multiBandComboBox_SelectionChangeCommitted);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // singleBandPanel
            // 
            this.singleBandPanel.Controls.Add(this.colorSpaceComboBox);
            this.singleBandPanel.Controls.Add(this.label2);
            this.singleBandPanel.Controls.Add(this.label1);
            this.singleBandPanel.Controls.Add(this.band3RadioButton);
            this.singleBandPanel.Controls.Add(this.band1RadioButton);
            this.singleBandPanel.Controls.Add(this.band2RadioButton);
            resources.ApplyResources(this.singleBandPanel, "singleBandPanel");
            this.singleBandPanel.Name = "singleBandPanel";
            // 
            // colorSpaceComboBox
            // 
            this.colorSpaceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorSpaceComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.colorSpaceComboBox, "colorSpaceComboBox");
            this.colorSpaceComboBox.Name = "colorSpaceComboBox";
            this.colorSpaceComboBox.SelectedValueChanged += new System.EventHandler(this.colorSpaceComboBox_SelectedValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // BandSelectionView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "BandSelectionView";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.singleBandPanel.ResumeLayout(false);
            this.singleBandPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton band1RadioButton;
        private System.Windows.Forms.RadioButton band2RadioButton;
        private System.Windows.Forms.RadioButton band3RadioButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel singleBandPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox colorSpaceComboBox;
        private System.Windows.Forms.ComboBox multiBandComboBox;
        private System.Windows.Forms.Label label3;
    }
}
