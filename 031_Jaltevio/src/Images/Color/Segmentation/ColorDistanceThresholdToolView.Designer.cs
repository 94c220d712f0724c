namespace Jaltevio.Images.Color.Segmentation
{
    partial class ColorDistanceThresholdToolView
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
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ColorDistanceThresholdToolView));
            this.m_floatTrackbarDistance = new Jaltevio.System.FloatTrackbar();
            this.m_labelDistance = new global::System.Windows.Forms.Label();
            this.m_numericUpDownDistance = new Jaltevio.System.AutoDecimalPlacesNumericUpDown();
            this.clearButton = new global::System.Windows.Forms.Button();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownDistance)).BeginInit();
            this.SuspendLayout();
            // 
            // m_floatTrackbarDistance
            // 
            this.m_floatTrackbarDistance.AccessibleDescription = null;
            this.m_floatTrackbarDistance.AccessibleName = null;
            resources.ApplyResources(this.m_floatTrackbarDistance, "m_floatTrackbarDistance");
            this.m_floatTrackbarDistance.AutoSet = true;
            this.m_floatTrackbarDistance.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.m_floatTrackbarDistance.BackgroundImage = null;
            this.m_floatTrackbarDistance.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_floatTrackbarDistance.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_floatTrackbarDistance.Font = null;
            this.m_floatTrackbarDistance.IsInteger = false;
            this.m_floatTrackbarDistance.LargeChange = 10D;
            this.m_floatTrackbarDistance.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_floatTrackbarDistance.LargeTickFrequency = 10D;
            this.m_floatTrackbarDistance.Maximum = 100D;
            this.m_floatTrackbarDistance.Minimum = 0D;
            this.m_floatTrackbarDistance.Name = "m_floatTrackbarDistance";
            this.m_floatTrackbarDistance.SmallChange = 1D;
            this.m_floatTrackbarDistance.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_floatTrackbarDistance.SmallTickFrequency = 2D;
            this.m_floatTrackbarDistance.TickAlignment = Jaltevio.System.TickAlignmentEnum.taMultiples;
            this.m_floatTrackbarDistance.Value = 10D;
            this.m_floatTrackbarDistance.Scroll += new global::System.EventHandler(this.OnFloatTrackbarDistanceScroll);
            // 
            // m_labelDistance
            // 
            this.m_labelDistance.AccessibleDescription = null;
            this.m_labelDistance.AccessibleName = null;
            resources.ApplyResources(this.m_labelDistance, "m_labelDistance");
            this.m_labelDistance.Font = null;
            this.m_labelDistance.Name = "m_labelDistance";
            // 
            // m_numericUpDownDistance
            // 
            this.m_numericUpDownDistance.AccessibleDescription = null;
            this.m_numericUpDownDistance.AccessibleName = null;
            resources.ApplyResources(this.m_numericUpDownDistance, "m_numericUpDownDistance");
            this.m_numericUpDownDistance.Font = null;
            this.m_numericUpDownDistance.IntegralIncrement = 1;
            this.m_numericUpDownDistance.MaxDecimalPlaces = -1;
            this.m_numericUpDownDistance.MinDecimalPlaces = 0;
            this.m_numericUpDownDistance.Name = "m_numericUpDownDistance";
            this.m_numericUpDownDistance.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numericUpDownDistance.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownDistanceValueChanged);
            // 
            // clearButton
            // 
            this.clearButton.AccessibleDescription = null;
            this.clearButton.AccessibleName = null;
            resources.ApplyResources(this.clearButton, "clearButton");
            this.clearButton.BackgroundImage = null;
            this.clearButton.Font = null;
            this.clearButton.Name = "clearButton";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new global::System.EventHandler(this.clearButton_Click);
            // 
            // $this
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.clearButton);
            this.Controls.Add(this.m_numericUpDownDistance);
            this.Controls.Add(this.m_floatTrackbarDistance);
            this.Controls.Add(this.m_labelDistance);
            this.Font = null;
            this.Name = "ColorDistanceThresholdToolView";
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownDistance)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Jaltevio.System.FloatTrackbar m_floatTrackbarDistance;
        private global::System.Windows.Forms.Label m_labelDistance;
        private Jaltevio.System.AutoDecimalPlacesNumericUpDown m_numericUpDownDistance;
        private global::System.Windows.Forms.Button clearButton;
    }
}
