using System;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.System;

namespace Jaltevio.Images.Filtering.Kriging
{
    partial class FunctionParametersEditorView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FunctionParametersEditorView));
            this.m_trackBarAnisotropy = new FloatTrackbarWithNumericUpDown();
            this.m_labelRange = new Label();
            this.m_trackBarAngle = new FloatTrackbarWithNumericUpDown();
            this.m_labelAnisotropy = new Label();
            this.m_trackBarThird = new FloatTrackbarWithNumericUpDown();
            this.m_labelThird = new Label();
            this.m_trackBarRange = new FloatTrackbarWithNumericUpDown();
            this.m_labelAngle = new Label();
            this.m_labelSill = new Label();
            this.m_trackBarSill = new FloatTrackbarWithNumericUpDown();
            this.m_checkBoxAutoSill = new CheckBox();
            this.SuspendLayout();
            // 
            // m_trackBarAnisotropy
            // 
            resources.ApplyResources(this.m_trackBarAnisotropy, "m_trackBarAnisotropy");
            this.m_trackBarAnisotropy.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_trackBarAnisotropy.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_trackBarAnisotropy.DecimalPlaces = 0;
            this.m_trackBarAnisotropy.Distance = 3;
            this.m_trackBarAnisotropy.IntegralIncrement = 1;
            this.m_trackBarAnisotropy.IsInteger = false;
            this.m_trackBarAnisotropy.LargeChange = 0.1;
            this.m_trackBarAnisotropy.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_trackBarAnisotropy.LargeTickFrequency = 1D;
            this.m_trackBarAnisotropy.MaxDecimalPlaces = 2;
            this.m_trackBarAnisotropy.Maximum = 1D;
            this.m_trackBarAnisotropy.MinDecimalPlaces = 0;
            this.m_trackBarAnisotropy.Minimum = 0D;
            this.m_trackBarAnisotropy.Name = "m_trackBarAnisotropy";
            this.m_trackBarAnisotropy.NumericUpDownWidth = 48;
            this.m_trackBarAnisotropy.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_trackBarAnisotropy.SmallTickFrequency = 0.2;
            this.m_trackBarAnisotropy.TickAlignment = TickAlignmentEnum.taMultiples;
            this.m_trackBarAnisotropy.TrackBarPosition = TrackbarPositionEnum.tpLeft;
            this.m_trackBarAnisotropy.Value = 1D;
            // 
            // m_labelRange
            // 
            resources.ApplyResources(this.m_labelRange, "m_labelRange");
            this.m_labelRange.Name = "m_labelRange";
            // 
            // m_trackBarAngle
            // 
            resources.ApplyResources(this.m_trackBarAngle, "m_trackBarAngle");
            this.m_trackBarAngle.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_trackBarAngle.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_trackBarAngle.DecimalPlaces = 1;
            this.m_trackBarAngle.Distance = 3;
            this.m_trackBarAngle.IntegralIncrement = 1;
            this.m_trackBarAngle.IsInteger = false;
            this.m_trackBarAngle.LargeChange = 0.1;
            this.m_trackBarAngle.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_trackBarAngle.LargeTickFrequency = 10D;
            this.m_trackBarAngle.MaxDecimalPlaces = 2;
            this.m_trackBarAngle.Maximum = 90D;
            this.m_trackBarAngle.MinDecimalPlaces = 0;
            this.m_trackBarAngle.Minimum = -90D;
            this.m_trackBarAngle.Name = "m_trackBarAngle";
            this.m_trackBarAngle.NumericUpDownWidth = 48;
            this.m_trackBarAngle.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_trackBarAngle.SmallTickFrequency = 2D;
            this.m_trackBarAngle.TickAlignment = TickAlignmentEnum.taMultiples;
            this.m_trackBarAngle.TrackBarPosition = TrackbarPositionEnum.tpLeft;
            this.m_trackBarAngle.Value = 0.5;
            // 
            // m_labelAnisotropy
            // 
            resources.ApplyResources(this.m_labelAnisotropy, "m_labelAnisotropy");
            this.m_labelAnisotropy.Name = "m_labelAnisotropy";
            // 
            // m_trackBarThird
            // 
            resources.ApplyResources(this.m_trackBarThird, "m_trackBarThird");
            this.m_trackBarThird.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_trackBarThird.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_trackBarThird.DecimalPlaces = 0;
            this.m_trackBarThird.Distance = 3;
            this.m_trackBarThird.IntegralIncrement = 1;
            this.m_trackBarThird.IsInteger = false;
            this.m_trackBarThird.LargeChange = 0.1;
            this.m_trackBarThird.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_trackBarThird.LargeTickFrequency = 1D;
            this.m_trackBarThird.MaxDecimalPlaces = 3;
            this.m_trackBarThird.Maximum = 100D;
            this.m_trackBarThird.MinDecimalPlaces = 0;
            this.m_trackBarThird.Minimum = 0D;
            this.m_trackBarThird.Name = "m_trackBarThird";
            this.m_trackBarThird.NumericUpDownWidth = 48;
            this.m_trackBarThird.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_trackBarThird.SmallTickFrequency = 0.2;
            this.m_trackBarThird.TickAlignment = TickAlignmentEnum.taMultiples;
            this.m_trackBarThird.TrackBarPosition = TrackbarPositionEnum.tpLeft;
            this.m_trackBarThird.Value = 1D;
            // 
            // m_labelThird
            // 
            resources.ApplyResources(this.m_labelThird, "m_labelThird");
            this.m_labelThird.Name = "m_labelThird";
            // 
            // m_trackBarRange
            // 
            resources.ApplyResources(this.m_trackBarRange, "m_trackBarRange");
            this.m_trackBarRange.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_trackBarRange.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_trackBarRange.DecimalPlaces = 0;
            this.m_trackBarRange.Distance = 3;
            this.m_trackBarRange.IntegralIncrement = 1;
            this.m_trackBarRange.IsInteger = false;
            this.m_trackBarRange.LargeChange = 0.1;
            this.m_trackBarRange.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_trackBarRange.LargeTickFrequency = 10D;
            this.m_trackBarRange.MaxDecimalPlaces = 3;
            this.m_trackBarRange.Maximum = 100D;
            this.m_trackBarRange.MinDecimalPlaces = 0;
            this.m_trackBarRange.Minimum = 1D;
            this.m_trackBarRange.Name = "m_trackBarRange";
            this.m_trackBarRange.NumericUpDownWidth = 48;
            this.m_trackBarRange.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_trackBarRange.SmallTickFrequency = 2D;
            this.m_trackBarRange.TickAlignment = TickAlignmentEnum.taMultiples;
            this.m_trackBarRange.TrackBarPosition = TrackbarPositionEnum.tpLeft;
            this.m_trackBarRange.Value = 1D;
            // 
            // m_labelAngle
            // 
            resources.ApplyResources(this.m_labelAngle, "m_labelAngle");
            this.m_labelAngle.Name = "m_labelAngle";
            // 
            // m_labelSill
            // 
            resources.ApplyResources(this.m_labelSill, "m_labelSill");
            this.m_labelSill.Name = "m_labelSill";
            // 
            // m_trackBarSill
            // 
            resources.ApplyResources(this.m_trackBarSill, "m_trackBarSill");
            this.m_trackBarSill.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_trackBarSill.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_trackBarSill.DecimalPlaces = 1;
            this.m_trackBarSill.Distance = 3;
            this.m_trackBarSill.IntegralIncrement = 1;
            this.m_trackBarSill.IsInteger = false;
            this.m_trackBarSill.LargeChange = 0.1;
            this.m_trackBarSill.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_trackBarSill.LargeTickFrequency = 50D;
            this.m_trackBarSill.MaxDecimalPlaces = 3;
            this.m_trackBarSill.Maximum = 500D;
            this.m_trackBarSill.MinDecimalPlaces = 0;
            this.m_trackBarSill.Minimum = 0D;
            this.m_trackBarSill.Name = "m_trackBarSill";
            this.m_trackBarSill.NumericUpDownWidth = 48;
            this.m_trackBarSill.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_trackBarSill.SmallTickFrequency = 10D;
            this.m_trackBarSill.TickAlignment = TickAlignmentEnum.taMultiples;
            this.m_trackBarSill.TrackBarPosition = TrackbarPositionEnum.tpLeft;
            this.m_trackBarSill.Value = 0.5;
            // 
            // m_checkBoxAutoSill
            // 
            resources.ApplyResources(this.m_checkBoxAutoSill, "m_checkBoxAutoSill");
            this.m_checkBoxAutoSill.Checked = true;
            this.m_checkBoxAutoSill.CheckState = CheckState.Checked;
            this.m_checkBoxAutoSill.Name = "m_checkBoxAutoSill";
            this.m_checkBoxAutoSill.UseVisualStyleBackColor = true;
            this.m_checkBoxAutoSill.CheckedChanged += new EventHandler(this.OnCheckBoxAutoSillCheckedChanged);
            // 
            // FunctionParametersEditorView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_labelAnisotropy);
            this.Controls.Add(this.m_labelRange);
            this.Controls.Add(this.m_labelAngle);
            this.Controls.Add(this.m_labelThird);
            this.Controls.Add(this.m_trackBarAnisotropy);
            this.Controls.Add(this.m_labelSill);
            this.Controls.Add(this.m_trackBarAngle);
            this.Controls.Add(this.m_checkBoxAutoSill);
            this.Controls.Add(this.m_trackBarSill);
            this.Controls.Add(this.m_trackBarThird);
            this.Controls.Add(this.m_trackBarRange);
            this.Name = "FunctionParametersEditorView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private CheckBox m_checkBoxAutoSill;
        private Label m_labelSill;
        private Label m_labelAnisotropy;
        private Label m_labelAngle;
        private Label m_labelThird;
        private Label m_labelRange;
        private FloatTrackbarWithNumericUpDown m_trackBarSill;
        private FloatTrackbarWithNumericUpDown m_trackBarRange;
        private FloatTrackbarWithNumericUpDown m_trackBarThird;
        private FloatTrackbarWithNumericUpDown m_trackBarAngle;
        private FloatTrackbarWithNumericUpDown m_trackBarAnisotropy;
    }
}
