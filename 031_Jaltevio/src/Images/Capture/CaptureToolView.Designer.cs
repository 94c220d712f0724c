using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevio.Images.Capture
{
    partial class CaptureToolView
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
          this.components = new global::System.ComponentModel.Container();
          this.m_timer = new global::System.Windows.Forms.Timer(this.components);
          this.m_splitContainer = new global::System.Windows.Forms.SplitContainer();
          this.m_comboBoxBand = new global::System.Windows.Forms.ComboBox();
          this.m_checkBoxSingleBand = new global::System.Windows.Forms.CheckBox();
          this.m_numericUpDownHighLevel = new global::System.Windows.Forms.NumericUpDownEx();
          this.m_labelHighSaturationLevel = new global::System.Windows.Forms.Label();
          this.m_numericUpDownLowLevel = new global::System.Windows.Forms.NumericUpDownEx();
          this.m_labelLowSaturationLevel = new global::System.Windows.Forms.Label();
          this.m_numericUpDownInterval = new global::System.Windows.Forms.NumericUpDownEx();
          this.m_buttonHighSaturationColor = new global::System.Windows.Forms.Button();
          this.m_buttonLowSaturationColor = new global::System.Windows.Forms.Button();
          this.m_labelHighSaturationColor = new global::System.Windows.Forms.Label();
          this.m_labelLowSaturationColor = new global::System.Windows.Forms.Label();
          this.m_checkBoxHighSaturation = new global::System.Windows.Forms.CheckBox();
          this.m_checkBoxLowSaturation = new global::System.Windows.Forms.CheckBox();
          this.m_checkBoxRefreshInterval = new global::System.Windows.Forms.CheckBox();
          this.m_splitContainer.Panel1.SuspendLayout();
          this.m_splitContainer.Panel2.SuspendLayout();
          this.m_splitContainer.SuspendLayout();
          ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownHighLevel)).BeginInit();
          ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownLowLevel)).BeginInit();
          ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownInterval)).BeginInit();
          this.SuspendLayout();
          // 
          // m_timer
          // 
          this.m_timer.Enabled = true;
          this.m_timer.Tick += new global::System.EventHandler(this.OnTimerTick);
          // 
          // m_splitContainer
          // 
          this.m_splitContainer.Dock = global::System.Windows.Forms.DockStyle.Fill;
          this.m_splitContainer.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel1;
          this.m_splitContainer.Location = new global::System.Drawing.Point(0, 0);
          this.m_splitContainer.Name = "m_splitContainer";
          this.m_splitContainer.Orientation = global::System.Windows.Forms.Orientation.Horizontal;
          // 
          // m_splitContainer.Panel1
          // 
          this.m_splitContainer.Panel1.Controls.Add(this.m_comboBoxBand);
          this.m_splitContainer.Panel1.Controls.Add(this.m_checkBoxSingleBand);
          // 
          // m_splitContainer.Panel2
          // 
          this.m_splitContainer.Panel2.Controls.Add(this.m_numericUpDownHighLevel);
          this.m_splitContainer.Panel2.Controls.Add(this.m_labelHighSaturationLevel);
          this.m_splitContainer.Panel2.Controls.Add(this.m_numericUpDownLowLevel);
          this.m_splitContainer.Panel2.Controls.Add(this.m_labelLowSaturationLevel);
          this.m_splitContainer.Panel2.Controls.Add(this.m_numericUpDownInterval);
          this.m_splitContainer.Panel2.Controls.Add(this.m_buttonHighSaturationColor);
          this.m_splitContainer.Panel2.Controls.Add(this.m_buttonLowSaturationColor);
          this.m_splitContainer.Panel2.Controls.Add(this.m_labelHighSaturationColor);
          this.m_splitContainer.Panel2.Controls.Add(this.m_labelLowSaturationColor);
          this.m_splitContainer.Panel2.Controls.Add(this.m_checkBoxHighSaturation);
          this.m_splitContainer.Panel2.Controls.Add(this.m_checkBoxLowSaturation);
          this.m_splitContainer.Panel2.Controls.Add(this.m_checkBoxRefreshInterval);
          this.m_splitContainer.Size = new global::System.Drawing.Size(246, 246);
          this.m_splitContainer.SplitterDistance = 29;
          this.m_splitContainer.TabIndex = 12;
          // 
          // m_comboBoxBand
          // 
          this.m_comboBoxBand.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.m_comboBoxBand.Enabled = false;
          this.m_comboBoxBand.FormattingEnabled = true;
          this.m_comboBoxBand.Items.AddRange(new object[] {
            "0",
            "1",
            "2"});
          this.m_comboBoxBand.Location = new global::System.Drawing.Point(173, 3);
          this.m_comboBoxBand.Name = "m_comboBoxBand";
          this.m_comboBoxBand.Size = new global::System.Drawing.Size(57, 21);
          this.m_comboBoxBand.TabIndex = 14;
          this.m_comboBoxBand.SelectedIndexChanged += new global::System.EventHandler(this.OnComboBoxBandSelectedIndexChanged);
          // 
          // m_checkBoxSingleBand
          // 
          this.m_checkBoxSingleBand.AutoSize = true;
          this.m_checkBoxSingleBand.Location = new global::System.Drawing.Point(5, 9);
          this.m_checkBoxSingleBand.Name = "m_checkBoxSingleBand";
          this.m_checkBoxSingleBand.Size = new global::System.Drawing.Size(90, 19);
          this.m_checkBoxSingleBand.TabIndex = 13;
          this.m_checkBoxSingleBand.Text = "SingleBand";
          this.m_checkBoxSingleBand.UseVisualStyleBackColor = true;
          this.m_checkBoxSingleBand.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxSingleBandCheckedChanged);
          // 
          // m_numericUpDownHighLevel
          // 
          this.m_numericUpDownHighLevel.Enabled = false;
          this.m_numericUpDownHighLevel.Location = new global::System.Drawing.Point(100, 149);
          this.m_numericUpDownHighLevel.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
          this.m_numericUpDownHighLevel.Name = "m_numericUpDownHighLevel";
          this.m_numericUpDownHighLevel.Size = new global::System.Drawing.Size(47, 20);
          this.m_numericUpDownHighLevel.TabIndex = 23;
          this.m_numericUpDownHighLevel.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
          this.m_numericUpDownHighLevel.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownHighLevelValueChanged);
          // 
          // m_labelHighSaturationLevel
          // 
          this.m_labelHighSaturationLevel.AutoSize = true;
          this.m_labelHighSaturationLevel.Enabled = false;
          this.m_labelHighSaturationLevel.Location = new global::System.Drawing.Point(42, 151);
          this.m_labelHighSaturationLevel.Name = "m_labelHighSaturationLevel";
          this.m_labelHighSaturationLevel.Size = new global::System.Drawing.Size(59, 15);
          this.m_labelHighSaturationLevel.TabIndex = 22;
          this.m_labelHighSaturationLevel.Text = "TextLevel";
          // 
          // m_numericUpDownLowLevel
          // 
          this.m_numericUpDownLowLevel.Enabled = false;
          this.m_numericUpDownLowLevel.Location = new global::System.Drawing.Point(100, 65);
          this.m_numericUpDownLowLevel.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
          this.m_numericUpDownLowLevel.Name = "m_numericUpDownLowLevel";
          this.m_numericUpDownLowLevel.Size = new global::System.Drawing.Size(47, 20);
          this.m_numericUpDownLowLevel.TabIndex = 21;
          this.m_numericUpDownLowLevel.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownLowLevelValueChanged);
          // 
          // m_labelLowSaturationLevel
          // 
          this.m_labelLowSaturationLevel.AutoSize = true;
          this.m_labelLowSaturationLevel.Enabled = false;
          this.m_labelLowSaturationLevel.Location = new global::System.Drawing.Point(42, 67);
          this.m_labelLowSaturationLevel.Name = "m_labelLowSaturationLevel";
          this.m_labelLowSaturationLevel.Size = new global::System.Drawing.Size(59, 15);
          this.m_labelLowSaturationLevel.TabIndex = 20;
          this.m_labelLowSaturationLevel.Text = "TextLevel";
          // 
          // m_numericUpDownInterval
          // 
          this.m_numericUpDownInterval.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
          this.m_numericUpDownInterval.Location = new global::System.Drawing.Point(181, 10);
          this.m_numericUpDownInterval.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
          this.m_numericUpDownInterval.Name = "m_numericUpDownInterval";
          this.m_numericUpDownInterval.Size = new global::System.Drawing.Size(57, 20);
          this.m_numericUpDownInterval.TabIndex = 19;
          this.m_numericUpDownInterval.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
          this.m_numericUpDownInterval.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownIntervalValueChanged);
          // 
          // m_buttonHighSaturationColor
          // 
          this.m_buttonHighSaturationColor.BackColor = global::System.Drawing.Color.Red;
          this.m_buttonHighSaturationColor.Enabled = false;
          this.m_buttonHighSaturationColor.Location = new global::System.Drawing.Point(100, 172);
          this.m_buttonHighSaturationColor.Name = "m_buttonHighSaturationColor";
          this.m_buttonHighSaturationColor.Size = new global::System.Drawing.Size(47, 26);
          this.m_buttonHighSaturationColor.TabIndex = 18;
          this.m_buttonHighSaturationColor.UseVisualStyleBackColor = false;
          this.m_buttonHighSaturationColor.Click += new global::System.EventHandler(this.OnButtonHighSaturationColorClick);
          // 
          // m_buttonLowSaturationColor
          // 
          this.m_buttonLowSaturationColor.BackColor = global::System.Drawing.Color.Blue;
          this.m_buttonLowSaturationColor.Enabled = false;
          this.m_buttonLowSaturationColor.Location = new global::System.Drawing.Point(100, 88);
          this.m_buttonLowSaturationColor.Name = "m_buttonLowSaturationColor";
          this.m_buttonLowSaturationColor.Size = new global::System.Drawing.Size(47, 26);
          this.m_buttonLowSaturationColor.TabIndex = 17;
          this.m_buttonLowSaturationColor.UseVisualStyleBackColor = false;
          this.m_buttonLowSaturationColor.Click += new global::System.EventHandler(this.OnButtonLowSaturationColorClick);
          // 
          // m_labelHighSaturationColor
          // 
          this.m_labelHighSaturationColor.AutoSize = true;
          this.m_labelHighSaturationColor.Enabled = false;
          this.m_labelHighSaturationColor.Location = new global::System.Drawing.Point(42, 179);
          this.m_labelHighSaturationColor.Name = "m_labelHighSaturationColor";
          this.m_labelHighSaturationColor.Size = new global::System.Drawing.Size(59, 15);
          this.m_labelHighSaturationColor.TabIndex = 16;
          this.m_labelHighSaturationColor.Text = "TextColor";
          // 
          // m_labelLowSaturationColor
          // 
          this.m_labelLowSaturationColor.AutoSize = true;
          this.m_labelLowSaturationColor.Enabled = false;
          this.m_labelLowSaturationColor.Location = new global::System.Drawing.Point(42, 95);
          this.m_labelLowSaturationColor.Name = "m_labelLowSaturationColor";
          this.m_labelLowSaturationColor.Size = new global::System.Drawing.Size(59, 15);
          this.m_labelLowSaturationColor.TabIndex = 15;
          this.m_labelLowSaturationColor.Text = "TextColor";
          // 
          // m_checkBoxHighSaturation
          // 
          this.m_checkBoxHighSaturation.AutoSize = true;
          this.m_checkBoxHighSaturation.Location = new global::System.Drawing.Point(5, 122);
          this.m_checkBoxHighSaturation.Name = "m_checkBoxHighSaturation";
          this.m_checkBoxHighSaturation.Size = new global::System.Drawing.Size(179, 19);
          this.m_checkBoxHighSaturation.TabIndex = 14;
          this.m_checkBoxHighSaturation.Text = "m_checkBoxHighSaturation";
          this.m_checkBoxHighSaturation.UseVisualStyleBackColor = true;
          this.m_checkBoxHighSaturation.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxHighSaturationCheckedChanged);
          this.m_checkBoxHighSaturation.EnabledChanged += new global::System.EventHandler(this.OnCheckBoxHighSaturationEnabledChanged);
          // 
          // m_checkBoxLowSaturation
          // 
          this.m_checkBoxLowSaturation.AutoSize = true;
          this.m_checkBoxLowSaturation.Location = new global::System.Drawing.Point(5, 40);
          this.m_checkBoxLowSaturation.Name = "m_checkBoxLowSaturation";
          this.m_checkBoxLowSaturation.Size = new global::System.Drawing.Size(176, 19);
          this.m_checkBoxLowSaturation.TabIndex = 13;
          this.m_checkBoxLowSaturation.Text = "m_checkBoxLowSaturation";
          this.m_checkBoxLowSaturation.UseVisualStyleBackColor = true;
          this.m_checkBoxLowSaturation.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxLowSaturationCheckedChanged);
          this.m_checkBoxLowSaturation.EnabledChanged += new global::System.EventHandler(this.OnCheckBoxLowSaturationEnabledChanged);
          // 
          // m_checkBoxRefreshInterval
          // 
          this.m_checkBoxRefreshInterval.AutoSize = true;
          this.m_checkBoxRefreshInterval.Checked = true;
          this.m_checkBoxRefreshInterval.CheckState = global::System.Windows.Forms.CheckState.Checked;
          this.m_checkBoxRefreshInterval.Location = new global::System.Drawing.Point(5, 11);
          this.m_checkBoxRefreshInterval.Name = "m_checkBoxRefreshInterval";
          this.m_checkBoxRefreshInterval.Size = new global::System.Drawing.Size(179, 19);
          this.m_checkBoxRefreshInterval.TabIndex = 12;
          this.m_checkBoxRefreshInterval.Text = "m_checkBoxRefreshInterval";
          this.m_checkBoxRefreshInterval.UseVisualStyleBackColor = true;
          this.m_checkBoxRefreshInterval.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxRefreshIntervalCheckedChanged);
          // 
          // CaptureToolView
          // 
          this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
          this.AutoScroll = true;
          this.AutoScrollMinSize = new global::System.Drawing.Size(246, 246);
          this.AutoSize = true;
          this.Controls.Add(this.m_splitContainer);
          this.Name = "CaptureToolView";
          this.Size = new global::System.Drawing.Size(246, 246);
          this.m_splitContainer.Panel1.ResumeLayout(false);
          this.m_splitContainer.Panel1.PerformLayout();
          this.m_splitContainer.Panel2.ResumeLayout(false);
          this.m_splitContainer.Panel2.PerformLayout();
          this.m_splitContainer.ResumeLayout(false);
          ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownHighLevel)).EndInit();
          ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownLowLevel)).EndInit();
          ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownInterval)).EndInit();
          this.ResumeLayout(false);

        }

        #endregion
    }
}
