namespace Jaltevio.Images.Color.Segmentation {
    partial class ColorIntervalThresholdToolView {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ColorIntervalThresholdToolView));
            this.m_floatTrackbarTolerance0 = new Jaltevio.System.FloatTrackbar();
            this.m_labelTolerance0 = new global::System.Windows.Forms.Label();
            this.m_checkBoxLockTolerances = new global::System.Windows.Forms.CheckBox();
            this.m_floatTrackbarTolerance1 = new Jaltevio.System.FloatTrackbar();
            this.m_labelTolerance1 = new global::System.Windows.Forms.Label();
            this.m_floatTrackbarTolerance2 = new Jaltevio.System.FloatTrackbar();
            this.m_labelTolerance2 = new global::System.Windows.Forms.Label();
            this.clearButton = new global::System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_floatTrackbarTolerance0
            // 
            this.m_floatTrackbarTolerance0.AccessibleDescription = null;
            this.m_floatTrackbarTolerance0.AccessibleName = null;
            resources.ApplyResources(this.m_floatTrackbarTolerance0, "m_floatTrackbarTolerance0");
            this.m_floatTrackbarTolerance0.AutoSet = true;
            this.m_floatTrackbarTolerance0.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.m_floatTrackbarTolerance0.BackgroundImage = null;
            this.m_floatTrackbarTolerance0.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_floatTrackbarTolerance0.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_floatTrackbarTolerance0.Font = null;
            this.m_floatTrackbarTolerance0.IsInteger = true;
            this.m_floatTrackbarTolerance0.LargeChange = 10D;
            this.m_floatTrackbarTolerance0.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_floatTrackbarTolerance0.LargeTickFrequency = 10D;
            this.m_floatTrackbarTolerance0.Maximum = 100D;
            this.m_floatTrackbarTolerance0.Minimum = 0D;
            this.m_floatTrackbarTolerance0.Name = "m_floatTrackbarTolerance0";
            this.m_floatTrackbarTolerance0.SmallChange = 1D;
            this.m_floatTrackbarTolerance0.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_floatTrackbarTolerance0.SmallTickFrequency = 2D;
            this.m_floatTrackbarTolerance0.TickAlignment = Jaltevio.System.TickAlignmentEnum.taMultiples;
            this.m_floatTrackbarTolerance0.Value = 10D;
            this.m_floatTrackbarTolerance0.Scroll += new global::System.EventHandler(this.OnFloatTrackbarToleranceScroll);
            // 
            // m_labelTolerance0
            // 
            this.m_labelTolerance0.AccessibleDescription = null;
            this.m_labelTolerance0.AccessibleName = null;
            resources.ApplyResources(this.m_labelTolerance0, "m_labelTolerance0");
            this.m_labelTolerance0.Font = null;
            this.m_labelTolerance0.Name = "m_labelTolerance0";
            // 
            // m_checkBoxLockTolerances
            // 
            this.m_checkBoxLockTolerances.AccessibleDescription = null;
            this.m_checkBoxLockTolerances.AccessibleName = null;
            resources.ApplyResources(this.m_checkBoxLockTolerances, "m_checkBoxLockTolerances");
            this.m_checkBoxLockTolerances.BackgroundImage = null;
            this.m_checkBoxLockTolerances.Font = null;
            this.m_checkBoxLockTolerances.Name = "m_checkBoxLockTolerances";
            this.m_checkBoxLockTolerances.UseVisualStyleBackColor = true;
            this.m_checkBoxLockTolerances.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxLockTolerancesCheckedChanged);
            // 
            // m_floatTrackbarTolerance1
            // 
            this.m_floatTrackbarTolerance1.AccessibleDescription = null;
            this.m_floatTrackbarTolerance1.AccessibleName = null;
            resources.ApplyResources(this.m_floatTrackbarTolerance1, "m_floatTrackbarTolerance1");
            this.m_floatTrackbarTolerance1.AutoSet = true;
            this.m_floatTrackbarTolerance1.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.m_floatTrackbarTolerance1.BackgroundImage = null;
            this.m_floatTrackbarTolerance1.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_floatTrackbarTolerance1.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_floatTrackbarTolerance1.Font = null;
            this.m_floatTrackbarTolerance1.IsInteger = true;
            this.m_floatTrackbarTolerance1.LargeChange = 10D;
            this.m_floatTrackbarTolerance1.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_floatTrackbarTolerance1.LargeTickFrequency = 10D;
            this.m_floatTrackbarTolerance1.Maximum = 100D;
            this.m_floatTrackbarTolerance1.Minimum = 0D;
            this.m_floatTrackbarTolerance1.Name = "m_floatTrackbarTolerance1";
            this.m_floatTrackbarTolerance1.SmallChange = 1D;
            this.m_floatTrackbarTolerance1.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_floatTrackbarTolerance1.SmallTickFrequency = 2D;
            this.m_floatTrackbarTolerance1.TickAlignment = Jaltevio.System.TickAlignmentEnum.taMultiples;
            this.m_floatTrackbarTolerance1.Value = 10D;
            this.m_floatTrackbarTolerance1.Scroll += new global::System.EventHandler(this.OnFloatTrackbarToleranceScroll);
            // 
            // m_labelTolerance1
            // 
            this.m_labelTolerance1.AccessibleDescription = null;
            this.m_labelTolerance1.AccessibleName = null;
            resources.ApplyResources(this.m_labelTolerance1, "m_labelTolerance1");
            this.m_labelTolerance1.Font = null;
            this.m_labelTolerance1.Name = "m_labelTolerance1";
            // 
            // m_floatTrackbarTolerance2
            // 
            this.m_floatTrackbarTolerance2.AccessibleDescription = null;
            this.m_floatTrackbarTolerance2.AccessibleName = null;
            resources.ApplyResources(this.m_floatTrackbarTolerance2, "m_floatTrackbarTolerance2");
            this.m_floatTrackbarTolerance2.AutoSet = true;
            this.m_floatTrackbarTolerance2.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.m_floatTrackbarTolerance2.BackgroundImage = null;
            this.m_floatTrackbarTolerance2.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_floatTrackbarTolerance2.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_floatTrackbarTolerance2.Font = null;
            this.m_floatTrackbarTolerance2.IsInteger = true;
            this.m_floatTrackbarTolerance2.LargeChange = 10D;
            this.m_floatTrackbarTolerance2.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_floatTrackbarTolerance2.LargeTickFrequency = 10D;
            this.m_floatTrackbarTolerance2.Maximum = 100D;
            this.m_floatTrackbarTolerance2.Minimum = 0D;
            this.m_floatTrackbarTolerance2.Name = "m_floatTrackbarTolerance2";
            this.m_floatTrackbarTolerance2.SmallChange = 1D;
            this.m_floatTrackbarTolerance2.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_floatTrackbarTolerance2.SmallTickFrequency = 2D;
            this.m_floatTrackbarTolerance2.TickAlignment = Jaltevio.System.TickAlignmentEnum.taMultiples;
            this.m_floatTrackbarTolerance2.Value = 10D;
            this.m_floatTrackbarTolerance2.Scroll += new global::System.EventHandler(this.OnFloatTrackbarToleranceScroll);
            // 
            // m_labelTolerance2
            // 
            this.m_labelTolerance2.AccessibleDescription = null;
            this.m_labelTolerance2.AccessibleName = null;
            resources.ApplyResources(this.m_labelTolerance2, "m_labelTolerance2");
            this.m_labelTolerance2.Font = null;
            this.m_labelTolerance2.Name = "m_labelTolerance2";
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
            this.Controls.Add(this.m_floatTrackbarTolerance2);
            this.Controls.Add(this.m_labelTolerance2);
            this.Controls.Add(this.m_floatTrackbarTolerance1);
            this.Controls.Add(this.m_labelTolerance1);
            this.Controls.Add(this.m_checkBoxLockTolerances);
            this.Controls.Add(this.m_floatTrackbarTolerance0);
            this.Controls.Add(this.m_labelTolerance0);
            this.Font = null;
            this.Name = "ColorIntervalThresholdToolView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Jaltevio.System.FloatTrackbar m_floatTrackbarTolerance0;
        private global::System.Windows.Forms.Label m_labelTolerance0;
        private global::System.Windows.Forms.CheckBox m_checkBoxLockTolerances;
        private Jaltevio.System.FloatTrackbar m_floatTrackbarTolerance1;
        private global::System.Windows.Forms.Label m_labelTolerance1;
        private Jaltevio.System.FloatTrackbar m_floatTrackbarTolerance2;
        private global::System.Windows.Forms.Label m_labelTolerance2;
        private global::System.Windows.Forms.Button clearButton;
    }
}
