namespace DeepLearning
{
    partial class Form1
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
            this.m_changeDetectionModelButton = new System.Windows.Forms.Button();
            this.m_changeClassificationModelButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_openImageButton = new System.Windows.Forms.Button();
            this.m_detectButton = new System.Windows.Forms.Button();
            this.m_classifyButton = new System.Windows.Forms.Button();
            this.m_imageViewPanel = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.m_minimumScoreNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_imageOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_useGpuCheckBox = new System.Windows.Forms.CheckBox();
            this.m_modelOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_elapsedTimeLabel = new System.Windows.Forms.Label();
            this.m_showDetectionModelnfoButton = new System.Windows.Forms.Button();
            this.m_showClassificationModelInfo = new System.Windows.Forms.Button();
            this.m_clearResultsButton = new System.Windows.Forms.Button();
            this.m_detectionModelPathTextBox = new System.Windows.Forms.TextBox();
            this.m_classificationModelPathTextBox = new System.Windows.Forms.TextBox();
            this.m_view_gradCam_button = new System.Windows.Forms.Button();
            this.m_trackBar_heatmap_oppacity = new System.Windows.Forms.TrackBar();
            this.m_view_saliency_button = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_minimumScoreNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBar_heatmap_oppacity)).BeginInit();
            this.SuspendLayout();
            // 
            // m_changeDetectionModelButton
            // 
            this.m_changeDetectionModelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_changeDetectionModelButton.Location = new System.Drawing.Point(607, 14);
            this.m_changeDetectionModelButton.Name = "m_changeDetectionModelButton";
            this.m_changeDetectionModelButton.Size = new System.Drawing.Size(29, 23);
            this.m_changeDetectionModelButton.TabIndex = 0;
            this.m_changeDetectionModelButton.Text = "...";
            this.m_changeDetectionModelButton.UseVisualStyleBackColor = true;
            this.m_changeDetectionModelButton.Click += new System.EventHandler(this.OnChangeDetectionModelButton_Click);
            // 
            // m_changeClassificationModelButton
            // 
            this.m_changeClassificationModelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_changeClassificationModelButton.Location = new System.Drawing.Point(607, 46);
            this.m_changeClassificationModelButton.Name = "m_changeClassificationModelButton";
            this.m_changeClassificationModelButton.Size = new System.Drawing.Size(29, 23);
            this.m_changeClassificationModelButton.TabIndex = 1;
            this.m_changeClassificationModelButton.Text = "...";
            this.m_changeClassificationModelButton.UseVisualStyleBackColor = true;
            this.m_changeClassificationModelButton.Click += new System.EventHandler(this.OnChangeClassificationModelButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Detection model:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Classification model:";
            // 
            // m_openImageButton
            // 
            this.m_openImageButton.AutoSize = true;
            this.m_openImageButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_openImageButton.Location = new System.Drawing.Point(15, 79);
            this.m_openImageButton.Name = "m_openImageButton";
            this.m_openImageButton.Size = new System.Drawing.Size(110, 28);
            this.m_openImageButton.TabIndex = 4;
            this.m_openImageButton.Text = "Open image...";
            this.m_openImageButton.UseVisualStyleBackColor = true;
            this.m_openImageButton.Click += new System.EventHandler(this.OnOpenImageButton_Click);
            // 
            // m_detectButton
            // 
            this.m_detectButton.AutoSize = true;
            this.m_detectButton.Enabled = false;
            this.m_detectButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_detectButton.Location = new System.Drawing.Point(129, 79);
            this.m_detectButton.Name = "m_detectButton";
            this.m_detectButton.Size = new System.Drawing.Size(101, 28);
            this.m_detectButton.TabIndex = 5;
            this.m_detectButton.Text = "Detect";
            this.m_detectButton.UseVisualStyleBackColor = true;
            this.m_detectButton.Click += new System.EventHandler(this.OnDetectButton_Click);
            // 
            // m_classifyButton
            // 
            this.m_classifyButton.AutoSize = true;
            this.m_classifyButton.Enabled = false;
            this.m_classifyButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_classifyButton.Location = new System.Drawing.Point(234, 79);
            this.m_classifyButton.Name = "m_classifyButton";
            this.m_classifyButton.Size = new System.Drawing.Size(101, 28);
            this.m_classifyButton.TabIndex = 6;
            this.m_classifyButton.Text = "Classify";
            this.m_classifyButton.UseVisualStyleBackColor = true;
            this.m_classifyButton.Click += new System.EventHandler(this.OnClassifyButton_Click);
            // 
            // m_imageViewPanel
            // 
            this.m_imageViewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_imageViewPanel.AutoSize = true;
            this.m_imageViewPanel.Location = new System.Drawing.Point(12, 137);
            this.m_imageViewPanel.Name = "m_imageViewPanel";
            this.m_imageViewPanel.Size = new System.Drawing.Size(1139, 378);
            this.m_imageViewPanel.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(336, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 16);
            this.label3.TabIndex = 10;
            this.label3.Text = "Minimum score:";
            // 
            // m_minimumScoreNumericUpDown
            // 
            this.m_minimumScoreNumericUpDown.DecimalPlaces = 2;
            this.m_minimumScoreNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_minimumScoreNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.m_minimumScoreNumericUpDown.Location = new System.Drawing.Point(443, 82);
            this.m_minimumScoreNumericUpDown.Name = "m_minimumScoreNumericUpDown";
            this.m_minimumScoreNumericUpDown.Size = new System.Drawing.Size(60, 22);
            this.m_minimumScoreNumericUpDown.TabIndex = 11;
            this.m_minimumScoreNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // m_useGpuCheckBox
            // 
            this.m_useGpuCheckBox.AutoSize = true;
            this.m_useGpuCheckBox.Checked = true;
            this.m_useGpuCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_useGpuCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_useGpuCheckBox.Location = new System.Drawing.Point(519, 83);
            this.m_useGpuCheckBox.Name = "m_useGpuCheckBox";
            this.m_useGpuCheckBox.Size = new System.Drawing.Size(91, 20);
            this.m_useGpuCheckBox.TabIndex = 12;
            this.m_useGpuCheckBox.Text = "Use GPU?";
            this.m_useGpuCheckBox.UseVisualStyleBackColor = true;
            this.m_useGpuCheckBox.CheckedChanged += new System.EventHandler(this.OnUseGpuCheckBox_CheckedChanged);
            // 
            // m_elapsedTimeLabel
            // 
            this.m_elapsedTimeLabel.AutoSize = true;
            this.m_elapsedTimeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_elapsedTimeLabel.Location = new System.Drawing.Point(12, 118);
            this.m_elapsedTimeLabel.Name = "m_elapsedTimeLabel";
            this.m_elapsedTimeLabel.Size = new System.Drawing.Size(97, 16);
            this.m_elapsedTimeLabel.TabIndex = 13;
            this.m_elapsedTimeLabel.Text = "Elapsed time: -";
            // 
            // m_showDetectionModelnfoButton
            // 
            this.m_showDetectionModelnfoButton.Enabled = false;
            this.m_showDetectionModelnfoButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_showDetectionModelnfoButton.Location = new System.Drawing.Point(642, 12);
            this.m_showDetectionModelnfoButton.Name = "m_showDetectionModelnfoButton";
            this.m_showDetectionModelnfoButton.Size = new System.Drawing.Size(75, 26);
            this.m_showDetectionModelnfoButton.TabIndex = 14;
            this.m_showDetectionModelnfoButton.Text = "Show info";
            this.m_showDetectionModelnfoButton.UseVisualStyleBackColor = true;
			this.m_showDetectionModelnfoButton.Click += new System.EventHandler(this.OnShowDetectionModelnfoButton_Click);
            // 
            // m_showClassificationModelInfo
            // 
            this.m_showClassificationModelInfo.Enabled = false;
            this.m_showClassificationModelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_showClassificationModelInfo.Location = new System.Drawing.Point(642, 44);
            this.m_showClassificationModelInfo.Name = "m_showClassificationModelInfo";
            this.m_showClassificationModelInfo.Size = new System.Drawing.Size(75, 26);
            this.m_showClassificationModelInfo.TabIndex = 15;
            this.m_showClassificationModelInfo.Text = "Show info";
            this.m_showClassificationModelInfo.UseVisualStyleBackColor = true;
            this.m_showClassificationModelInfo.Click += new System.EventHandler(this.OnShowClassificationModelInfo_Click);
            // 
            // m_clearResultsButton
            // 
            this.m_clearResultsButton.AutoSize = true;
            this.m_clearResultsButton.Enabled = false;
            this.m_clearResultsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_clearResultsButton.Location = new System.Drawing.Point(616, 79);
            this.m_clearResultsButton.Name = "m_clearResultsButton";
            this.m_clearResultsButton.Size = new System.Drawing.Size(101, 28);
            this.m_clearResultsButton.TabIndex = 16;
            this.m_clearResultsButton.Text = "Clear results";
            this.m_clearResultsButton.UseVisualStyleBackColor = true;
            this.m_clearResultsButton.Click += new System.EventHandler(this.OnClearResultsButton_Click);
            // 
            // m_detectionModelPathTextBox
            // 
            this.m_detectionModelPathTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_detectionModelPathTextBox.Location = new System.Drawing.Point(149, 14);
            this.m_detectionModelPathTextBox.Name = "m_detectionModelPathTextBox";
            this.m_detectionModelPathTextBox.ReadOnly = true;
            this.m_detectionModelPathTextBox.Size = new System.Drawing.Size(452, 22);
            this.m_detectionModelPathTextBox.TabIndex = 17;
            // 
            // m_classificationModelPathTextBox
            // 
            this.m_classificationModelPathTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_classificationModelPathTextBox.Location = new System.Drawing.Point(149, 46);
            this.m_classificationModelPathTextBox.Name = "m_classificationModelPathTextBox";
            this.m_classificationModelPathTextBox.ReadOnly = true;
            this.m_classificationModelPathTextBox.Size = new System.Drawing.Size(452, 22);
            this.m_classificationModelPathTextBox.TabIndex = 18;
            // 
            // m_view_gradCam_button
            // 
            this.m_view_gradCam_button.AutoSize = true;
            this.m_view_gradCam_button.Enabled = false;
            this.m_view_gradCam_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_view_gradCam_button.Location = new System.Drawing.Point(740, 79);
            this.m_view_gradCam_button.Name = "m_view_gradCam_button";
            this.m_view_gradCam_button.Size = new System.Drawing.Size(106, 28);
            this.m_view_gradCam_button.TabIndex = 19;
            this.m_view_gradCam_button.Text = "View gradCam";
            this.m_view_gradCam_button.UseVisualStyleBackColor = true;
            this.m_view_gradCam_button.Click += new System.EventHandler(this.m_view_gradCam_button_Click);
            // 
            // m_trackBar_heatmap_oppacity
            // 
            this.m_trackBar_heatmap_oppacity.Location = new System.Drawing.Point(849, 79);
            this.m_trackBar_heatmap_oppacity.Maximum = 100;
            this.m_trackBar_heatmap_oppacity.Name = "m_trackBar_heatmap_oppacity";
            this.m_trackBar_heatmap_oppacity.Size = new System.Drawing.Size(100, 45);
            this.m_trackBar_heatmap_oppacity.TabIndex = 21;
            this.m_trackBar_heatmap_oppacity.Scroll += new System.EventHandler(this.m_trackBar_heatmap_oppacity_Scroll);
            // 
            // m_view_saliency_button
            // 
            this.m_view_saliency_button.AutoSize = true;
            this.m_view_saliency_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_view_saliency_button.Location = new System.Drawing.Point(955, 79);
            this.m_view_saliency_button.Name = "m_view_saliency_button";
            this.m_view_saliency_button.Size = new System.Drawing.Size(106, 28);
            this.m_view_saliency_button.TabIndex = 22;
            this.m_view_saliency_button.Text = "View saliency";
            this.m_view_saliency_button.UseVisualStyleBackColor = true;
            this.m_view_saliency_button.Click += new System.EventHandler(this.m_view_saliency_button_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1163, 527);
            this.Controls.Add(this.m_view_saliency_button);
            this.Controls.Add(this.m_trackBar_heatmap_oppacity);
            this.Controls.Add(this.m_view_gradCam_button);
            this.Controls.Add(this.m_classificationModelPathTextBox);
            this.Controls.Add(this.m_detectionModelPathTextBox);
            this.Controls.Add(this.m_clearResultsButton);
            this.Controls.Add(this.m_showClassificationModelInfo);
            this.Controls.Add(this.m_showDetectionModelnfoButton);
            this.Controls.Add(this.m_elapsedTimeLabel);
            this.Controls.Add(this.m_useGpuCheckBox);
            this.Controls.Add(this.m_minimumScoreNumericUpDown);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_imageViewPanel);
            this.Controls.Add(this.m_classifyButton);
            this.Controls.Add(this.m_detectButton);
            this.Controls.Add(this.m_openImageButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_changeClassificationModelButton);
            this.Controls.Add(this.m_changeDetectionModelButton);
            this.Name = "Form1";
            this.Text = "Deep Learning Example";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_minimumScoreNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBar_heatmap_oppacity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }


}
