namespace Jaltevio.Images.ThreeD
{
    partial class ClipView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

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
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ClipView));
            Jaltevio.Math.RangeD rangeD1 = new Jaltevio.Math.RangeD();
            Jaltevio.Math.RangeD rangeD2 = new Jaltevio.Math.RangeD();
            Jaltevio.Math.RangeD rangeD3 = new Jaltevio.Math.RangeD();
            this.m_comboBoxClipMode = new Jaltevio.System.EnumComboBox();
            this.m_labelClipMode = new global::System.Windows.Forms.Label();
            this.m_labelX = new global::System.Windows.Forms.Label();
            this.m_numericUpDownXMin = new global::System.Windows.Forms.NumericUpDownEx();
            this.m_rangeTrackbarX = new Jaltevio.System.RangeTrackbar();
            this.m_numericUpDownXMax = new global::System.Windows.Forms.NumericUpDownEx();
            this.m_numericUpDownYMax = new global::System.Windows.Forms.NumericUpDownEx();
            this.m_rangeTrackbarY = new Jaltevio.System.RangeTrackbar();
            this.m_numericUpDownYMin = new global::System.Windows.Forms.NumericUpDownEx();
            this.m_labelY = new global::System.Windows.Forms.Label();
            this.m_numericUpDownZMax = new global::System.Windows.Forms.NumericUpDownEx();
            this.m_rangeTrackbarZ = new Jaltevio.System.RangeTrackbar();
            this.m_numericUpDownZMin = new global::System.Windows.Forms.NumericUpDownEx();
            this.m_labelZ = new global::System.Windows.Forms.Label();
            this.m_checkBoxClipBoxVisible = new global::System.Windows.Forms.CheckBox();
            this.m_checkBoxClipInteractorEnabled = new global::System.Windows.Forms.CheckBox();
            this.m_panel = new global::System.Windows.Forms.Panel();
            this.m_buttonCopyToNewImage = new global::System.Windows.Forms.Button();
            this.m_checkBoxMinimizeRefresh = new global::System.Windows.Forms.CheckBox();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownXMin)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownXMax)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownYMax)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownYMin)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownZMax)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownZMin)).BeginInit();
            this.m_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_comboBoxClipMode
            // 
            this.m_comboBoxClipMode.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxClipMode.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxClipMode, "m_comboBoxClipMode");
            this.m_comboBoxClipMode.Name = "m_comboBoxClipMode";
            this.m_comboBoxClipMode.Type = null;
            this.m_comboBoxClipMode.SelectedValueChanged += new global::System.EventHandler(this.OnComboBoxClipModeSelectedValueChanged);
            // 
            // m_labelClipMode
            // 
            resources.ApplyResources(this.m_labelClipMode, "m_labelClipMode");
            this.m_labelClipMode.Name = "m_labelClipMode";
            // 
            // m_labelX
            // 
            resources.ApplyResources(this.m_labelX, "m_labelX");
            this.m_labelX.Name = "m_labelX";
            // 
            // m_numericUpDownXMin
            // 
            resources.ApplyResources(this.m_numericUpDownXMin, "m_numericUpDownXMin");
            this.m_numericUpDownXMin.Name = "m_numericUpDownXMin";
            this.m_numericUpDownXMin.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownXMinValueChanged);
            // 
            // m_rangeTrackbarX
            // 
            resources.ApplyResources(this.m_rangeTrackbarX, "m_rangeTrackbarX");
            this.m_rangeTrackbarX.AutoSet = true;
            this.m_rangeTrackbarX.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.m_rangeTrackbarX.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_rangeTrackbarX.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_rangeTrackbarX.IsInteger = true;
            this.m_rangeTrackbarX.LargeChange = 20D;
            this.m_rangeTrackbarX.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_rangeTrackbarX.LargeTickFrequency = 100D;
            this.m_rangeTrackbarX.Maximum = 255D;
            this.m_rangeTrackbarX.Minimum = 0D;
            this.m_rangeTrackbarX.Name = "m_rangeTrackbarX";
            this.m_rangeTrackbarX.SmallChange = 1D;
            this.m_rangeTrackbarX.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_rangeTrackbarX.SmallTickFrequency = 10D;
            this.m_rangeTrackbarX.TickAlignment = Jaltevio.System.TickAlignmentEnum.taMultiples;
            rangeD1.Maximum = 1D;
            rangeD1.Minimum = 0D;
            this.m_rangeTrackbarX.Value = rangeD1;
            // 
            // m_numericUpDownXMax
            // 
            resources.ApplyResources(this.m_numericUpDownXMax, "m_numericUpDownXMax");
            this.m_numericUpDownXMax.Name = "m_numericUpDownXMax";
            this.m_numericUpDownXMax.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownXMaxValueChanged);
            // 
            // m_numericUpDownYMax
            // 
            resources.ApplyResources(this.m_numericUpDownYMax, "m_numericUpDownYMax");
            this.m_numericUpDownYMax.Name = "m_numericUpDownYMax";
            this.m_numericUpDownYMax.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownYMaxValueChanged);
            // 
            // m_rangeTrackbarY
            // 
            resources.ApplyResources(this.m_rangeTrackbarY, "m_rangeTrackbarY");
            this.m_rangeTrackbarY.AutoSet = true;
            this.m_rangeTrackbarY.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.m_rangeTrackbarY.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_rangeTrackbarY.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_rangeTrackbarY.IsInteger = true;
            this.m_rangeTrackbarY.LargeChange = 20D;
            this.m_rangeTrackbarY.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_rangeTrackbarY.LargeTickFrequency = 100D;
            this.m_rangeTrackbarY.Maximum = 255D;
            this.m_rangeTrackbarY.Minimum = 0D;
            this.m_rangeTrackbarY.Name = "m_rangeTrackbarY";
            this.m_rangeTrackbarY.SmallChange = 1D;
            this.m_rangeTrackbarY.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_rangeTrackbarY.SmallTickFrequency = 10D;
            this.m_rangeTrackbarY.TickAlignment = Jaltevio.System.TickAlignmentEnum.taMultiples;
            rangeD2.Maximum = 1D;
            rangeD2.Minimum = 0D;
            this.m_rangeTrackbarY.Value = rangeD2;
            // 
            // m_numericUpDownYMin
            // 
            resources.ApplyResources(this.m_numericUpDownYMin, "m_numericUpDownYMin");
            this.m_numericUpDownYMin.Name = "m_numericUpDownYMin";
            this.m_numericUpDownYMin.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownYMinValueChanged);
            // 
            // m_labelY
            // 
            resources.ApplyResources(this.m_labelY, "m_labelY");
            this.m_labelY.Name = "m_labelY";
            // 
            // m_numericUpDownZMax
            // 
            resources.ApplyResources(this.m_numericUpDownZMax, "m_numericUpDownZMax");
            this.m_numericUpDownZMax.Name = "m_numericUpDownZMax";
            this.m_numericUpDownZMax.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownZMaxValueChanged);
            // 
            // m_rangeTrackbarZ
            // 
            resources.ApplyResources(this.m_rangeTrackbarZ, "m_rangeTrackbarZ");
            this.m_rangeTrackbarZ.AutoSet = true;
            this.m_rangeTrackbarZ.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.m_rangeTrackbarZ.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_rangeTrackbarZ.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_rangeTrackbarZ.IsInteger = true;
            this.m_rangeTrackbarZ.LargeChange = 20D;
            this.m_rangeTrackbarZ.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_rangeTrackbarZ.LargeTickFrequency = 100D;
            this.m_rangeTrackbarZ.Maximum = 255D;
            this.m_rangeTrackbarZ.Minimum = 0D;
            this.m_rangeTrackbarZ.Name = "m_rangeTrackbarZ";
            this.m_rangeTrackbarZ.SmallChange = 1D;
            this.m_rangeTrackbarZ.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_rangeTrackbarZ.SmallTickFrequency = 10D;
            this.m_rangeTrackbarZ.TickAlignment = Jaltevio.System.TickAlignmentEnum.taMultiples;
            rangeD3.Maximum = 1D;
            rangeD3.Minimum = 0D;
            this.m_rangeTrackbarZ.Value = rangeD3;
            // 
            // m_numericUpDownZMin
            // 
            resources.ApplyResources(this.m_numericUpDownZMin, "m_numericUpDownZMin");
            this.m_numericUpDownZMin.Name = "m_numericUpDownZMin";
            this.m_numericUpDownZMin.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownZMinValueChanged);
            // 
            // m_labelZ
            // 
            resources.ApplyResources(this.m_labelZ, "m_labelZ");
            this.m_labelZ.Name = "m_labelZ";
            // 
            // m_checkBoxClipBoxVisible
            // 
            resources.ApplyResources(this.m_checkBoxClipBoxVisible, "m_checkBoxClipBoxVisible");
            this.m_checkBoxClipBoxVisible.Name = "m_checkBoxClipBoxVisible";
            this.m_checkBoxClipBoxVisible.UseVisualStyleBackColor = true;
            this.m_checkBoxClipBoxVisible.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxClipBoxVisibleCheckedChanged);
            // 
            // m_checkBoxClipInteractorEnabled
            // 
            resources.ApplyResources(this.m_checkBoxClipInteractorEnabled, "m_checkBoxClipInteractorEnabled");
            this.m_checkBoxClipInteractorEnabled.Name = "m_checkBoxClipInteractorEnabled";
            this.m_checkBoxClipInteractorEnabled.UseVisualStyleBackColor = true;
            this.m_checkBoxClipInteractorEnabled.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxClipInteractorEnabledCheckedChanged);
            // 
            // m_panel
            // 
            resources.ApplyResources(this.m_panel, "m_panel");
            this.m_panel.Controls.Add(this.m_buttonCopyToNewImage);
            this.m_panel.Controls.Add(this.m_checkBoxMinimizeRefresh);
            this.m_panel.Controls.Add(this.m_checkBoxClipBoxVisible);
            this.m_panel.Controls.Add(this.m_checkBoxClipInteractorEnabled);
            this.m_panel.Controls.Add(this.m_labelX);
            this.m_panel.Controls.Add(this.m_numericUpDownXMin);
            this.m_panel.Controls.Add(this.m_numericUpDownZMax);
            this.m_panel.Controls.Add(this.m_rangeTrackbarX);
            this.m_panel.Controls.Add(this.m_rangeTrackbarZ);
            this.m_panel.Controls.Add(this.m_numericUpDownXMax);
            this.m_panel.Controls.Add(this.m_numericUpDownZMin);
            this.m_panel.Controls.Add(this.m_labelY);
            this.m_panel.Controls.Add(this.m_labelZ);
            this.m_panel.Controls.Add(this.m_numericUpDownYMin);
            this.m_panel.Controls.Add(this.m_numericUpDownYMax);
            this.m_panel.Controls.Add(this.m_rangeTrackbarY);
            this.m_panel.Name = "m_panel";
            // 
            // m_buttonCopyToNewImage
            // 
            resources.ApplyResources(this.m_buttonCopyToNewImage, "m_buttonCopyToNewImage");
            this.m_buttonCopyToNewImage.Name = "m_buttonCopyToNewImage";
            this.m_buttonCopyToNewImage.UseVisualStyleBackColor = true;
            this.m_buttonCopyToNewImage.Visible = false;
            this.m_buttonCopyToNewImage.Enabled = false;
            this.m_buttonCopyToNewImage.Click += new global::System.EventHandler(this.OnButtonCopyToNewImageClick);
            // 
            // m_checkBoxMinimizeRefresh
            // 
            resources.ApplyResources(this.m_checkBoxMinimizeRefresh, "m_checkBoxMinimizeRefresh");
            this.m_checkBoxMinimizeRefresh.Name = "m_checkBoxMinimizeRefresh";
            this.m_checkBoxMinimizeRefresh.UseVisualStyleBackColor = true;
            // 
            // ClipView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_panel);
            this.Controls.Add(this.m_comboBoxClipMode);
            this.Controls.Add(this.m_labelClipMode);
            this.Name = "ClipView";
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownXMin)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownXMax)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownYMax)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownYMin)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownZMax)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownZMin)).EndInit();
            this.m_panel.ResumeLayout(false);
            this.m_panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Jaltevio.System.EnumComboBox m_comboBoxClipMode;
        private global::System.Windows.Forms.Label m_labelClipMode;
        private global::System.Windows.Forms.Label m_labelX;
        private global::System.Windows.Forms.NumericUpDownEx m_numericUpDownXMin;
        private Jaltevio.System.RangeTrackbar m_rangeTrackbarX;
        private global::System.Windows.Forms.NumericUpDownEx m_numericUpDownXMax;
        private global::System.Windows.Forms.NumericUpDownEx m_numericUpDownYMax;
        private Jaltevio.System.RangeTrackbar m_rangeTrackbarY;
        private global::System.Windows.Forms.NumericUpDownEx m_numericUpDownYMin;
        private global::System.Windows.Forms.Label m_labelY;
        private global::System.Windows.Forms.NumericUpDownEx m_numericUpDownZMax;
        private Jaltevio.System.RangeTrackbar m_rangeTrackbarZ;
        private global::System.Windows.Forms.NumericUpDownEx m_numericUpDownZMin;
        private global::System.Windows.Forms.Label m_labelZ;
        private global::System.Windows.Forms.CheckBox m_checkBoxClipBoxVisible;
        private global::System.Windows.Forms.CheckBox m_checkBoxClipInteractorEnabled;
        private global::System.Windows.Forms.Panel m_panel;
        private global::System.Windows.Forms.CheckBox m_checkBoxMinimizeRefresh;
        private global::System.Windows.Forms.Button m_buttonCopyToNewImage;
    }
}
