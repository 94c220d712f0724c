using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ceramic
{
    public class OptionsForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Button buttonOK;
        private CheckBox checkBoxCircularity;
        private CheckBox checkBoxElongation;
        private CheckBox checkBoxLocation;
        private CheckBox checkBoxSurface;
        private Label labelFilter;
        private NumericUpDown numericUpDownThreshold;
        private NumericUpDown numericUpDownTime;
        private Label labelThreshold;
        private Label labelTime;

        public OptionsForm()
        {
            // Subscribed before InitializeComponent; the handler touches no controls, so this
            // order is harmless.
            FormClosing += new FormClosingEventHandler(this.OptionsForm_FormClosing);
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                    this.components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            this.buttonOK = new Button();
            this.checkBoxCircularity = new CheckBox();
            this.checkBoxElongation = new CheckBox();
            this.checkBoxLocation = new CheckBox();
            this.checkBoxSurface = new CheckBox();
            this.labelFilter = new Label();
            this.numericUpDownThreshold = new NumericUpDown();
            this.numericUpDownTime = new NumericUpDown();
            this.labelThreshold = new Label();
            this.labelTime = new Label();
            this.numericUpDownThreshold.BeginInit();
            this.numericUpDownTime.BeginInit();
            this.SuspendLayout();
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(200, 351);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(87, 29);
            this.buttonOK.TabIndex = 19;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.checkBoxCircularity.AutoSize = true;
            this.checkBoxCircularity.Location = new Point(69, 307);
            this.checkBoxCircularity.Name = "checkBoxCircularity";
            this.checkBoxCircularity.Size = new Size(71, 17);
            this.checkBoxCircularity.TabIndex = 18;
            this.checkBoxCircularity.Text = "Circularity";
            this.checkBoxCircularity.UseVisualStyleBackColor = true;
            this.checkBoxElongation.AutoSize = true;
            this.checkBoxElongation.Location = new Point(69, 273);
            this.checkBoxElongation.Name = "checkBoxElongation";
            this.checkBoxElongation.Size = new Size(76, 17);
            this.checkBoxElongation.TabIndex = 17;
            this.checkBoxElongation.Text = "Elongation";
            this.checkBoxElongation.UseVisualStyleBackColor = true;
            this.checkBoxLocation.AutoSize = true;
            this.checkBoxLocation.Location = new Point(69, 237);
            this.checkBoxLocation.Name = "checkBoxLocation";
            this.checkBoxLocation.Size = new Size(67, 17);
            this.checkBoxLocation.TabIndex = 16;
            this.checkBoxLocation.Text = "Location";
            this.checkBoxLocation.UseVisualStyleBackColor = true;
            this.checkBoxSurface.AutoSize = true;
            this.checkBoxSurface.Location = new Point(69, 202);
            this.checkBoxSurface.Name = "checkBoxSurface";
            this.checkBoxSurface.Size = new Size(87, 17);
            this.checkBoxSurface.TabIndex = 15;
            this.checkBoxSurface.Text = "Surface area";
            this.checkBoxSurface.UseVisualStyleBackColor = true;
            this.labelFilter.AutoSize = true;
            this.labelFilter.Location = new Point(31, 168);
            this.labelFilter.Name = "labelFilter";
            this.labelFilter.Size = new Size(183, 13);
            this.labelFilter.TabIndex = 14;
            this.labelFilter.Text = "The filtering of the fibers is based on :";
            this.numericUpDownThreshold.Location = new Point(182, 86);
            this.numericUpDownThreshold.Maximum = new Decimal(new int[4]
            {
          (int) byte.MaxValue,
          0,
          0,
          0
            });
            this.numericUpDownThreshold.Name = "numericUpDownThreshold";
            this.numericUpDownThreshold.Size = new Size(48, 20);
            this.numericUpDownThreshold.TabIndex = 13;
            this.numericUpDownThreshold.Value = new Decimal(new int[4]
            {
          117,
          0,
          0,
          0
            });
            this.numericUpDownTime.Location = new Point(182, 27);
            this.numericUpDownTime.Name = "numericUpDownTime";
            this.numericUpDownTime.Size = new Size(49, 20);
            this.numericUpDownTime.TabIndex = 12;
            this.numericUpDownTime.Value = new Decimal(new int[4]
            {
          1,
          0,
          0,
          0
            });
            this.labelThreshold.AutoSize = true;
            this.labelThreshold.Location = new Point(21, 88);
            this.labelThreshold.Name = "labelThreshold";
            this.labelThreshold.Size = new Size(79, 13);
            this.labelThreshold.TabIndex = 11;
            this.labelThreshold.Text = "Threshold level";
            this.labelTime.AutoSize = true;
            this.labelTime.Location = new Point(11, 29);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new Size(148, 13);
            this.labelTime.TabIndex = 10;
            this.labelTime.Text = "Time between two displays (s)";
            this.AcceptButton = (IButtonControl)this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(300, 393);
            this.Controls.Add((Control)this.buttonOK);
            this.Controls.Add((Control)this.checkBoxCircularity);
            this.Controls.Add((Control)this.checkBoxElongation);
            this.Controls.Add((Control)this.checkBoxLocation);
            this.Controls.Add((Control)this.checkBoxSurface);
            this.Controls.Add((Control)this.labelFilter);
            this.Controls.Add((Control)this.numericUpDownThreshold);
            this.Controls.Add((Control)this.numericUpDownTime);
            this.Controls.Add((Control)this.labelThreshold);
            this.Controls.Add((Control)this.labelTime);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = nameof(OptionsForm);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Options";
            this.numericUpDownThreshold.EndInit();
            this.numericUpDownTime.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void OptionsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close and hiding instead keeps the form and its control values alive,
            // so the getters below keep returning the last settings; the instance is never
            // disposed by the close button.
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            e.Cancel = true;
            this.Visible = false;
        }

        /// <summary>
        /// Convert.ToInt32 rounds the decimal value; the control has no set maximum, so its default
        /// range of 0 to 100 seconds applies.
        /// </summary>
        public int DisplayTime => Convert.ToInt32(this.numericUpDownTime.Value);

        /// <summary>
        /// Stays within 0 to 255 because the control's maximum is byte.MaxValue; the default shown
        /// value is 117.
        /// </summary>
        public int ThresholdLevel => Convert.ToInt32(this.numericUpDownThreshold.Value);

        public bool CheckSurface => this.checkBoxSurface.Checked;

        public bool CheckLocation => this.checkBoxLocation.Checked;

        public bool CheckElongation => this.checkBoxElongation.Checked;

        public bool CheckCircularity => this.checkBoxCircularity.Checked;
    }
}
