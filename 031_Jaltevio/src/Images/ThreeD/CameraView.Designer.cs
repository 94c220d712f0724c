using System;
using Jaltevio.System;

namespace Jaltevio.Images.ThreeD
{
	partial class CameraView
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
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(CameraView));
			this.m_labelProjectionType = new global::System.Windows.Forms.Label();
			this.m_comboBoxProjectionType = new EnumComboBox();
			this.m_comboBoxPredefinedView = new EnumComboBox();
			this.m_labelPredefinedView = new global::System.Windows.Forms.Label();
			this.m_buttonAutoAdjust = new global::System.Windows.Forms.Button();
			this.label1 = new global::System.Windows.Forms.Label();
			this.m_numericUpDownViewAngle = new AutoDecimalPlacesNumericUpDown();
			this.m_numericUpDownParallelScale = new AutoDecimalPlacesNumericUpDown();
			this.label2 = new global::System.Windows.Forms.Label();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownViewAngle)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownParallelScale)).BeginInit();
			this.SuspendLayout();
			// 
			// m_labelProjectionType
			// 
			resources.ApplyResources(this.m_labelProjectionType, "m_labelProjectionType");
			this.m_labelProjectionType.Name = "m_labelProjectionType";
			// 
			// m_comboBoxProjectionType
			// 
			this.m_comboBoxProjectionType.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxProjectionType.FormattingEnabled = true;
			resources.ApplyResources(this.m_comboBoxProjectionType, "m_comboBoxProjectionType");
			this.m_comboBoxProjectionType.Name = "m_comboBoxProjectionType";
			this.m_comboBoxProjectionType.Type = null;
			// 
			// m_comboBoxPredefinedView
			// 
			this.m_comboBoxPredefinedView.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxPredefinedView.FormattingEnabled = true;
			resources.ApplyResources(this.m_comboBoxPredefinedView, "m_comboBoxPredefinedView");
			this.m_comboBoxPredefinedView.Name = "m_comboBoxPredefinedView";
			this.m_comboBoxPredefinedView.Type = null;
			//
			// m_labelPredefinedView
			//
			resources.ApplyResources(this.m_labelPredefinedView, "m_labelPredefinedView");
			this.m_labelPredefinedView.Name = "m_labelPredefinedView";
			// 
			// m_buttonAutoAdjust
			// 
			resources.ApplyResources(this.m_buttonAutoAdjust, "m_buttonAutoAdjust");
			this.m_buttonAutoAdjust.Name = "m_buttonAutoAdjust";
			this.m_buttonAutoAdjust.UseVisualStyleBackColor = true;
			this.m_buttonAutoAdjust.Click += new global::System.EventHandler(this.OnButtonAutoAdjustClick);
			//
			// label1
			//
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			//
			// m_numericUpDownViewAngle
			//
			this.m_numericUpDownViewAngle.IntegralIncrement = 1;
			resources.ApplyResources(this.m_numericUpDownViewAngle, "m_numericUpDownViewAngle");
			this.m_numericUpDownViewAngle.MaxDecimalPlaces = -1;
			this.m_numericUpDownViewAngle.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
			this.m_numericUpDownViewAngle.MinDecimalPlaces = 0;
			this.m_numericUpDownViewAngle.Name = "m_numericUpDownViewAngle";
			this.m_numericUpDownViewAngle.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			//
			// m_numericUpDownParallelScale
			//
			this.m_numericUpDownParallelScale.IntegralIncrement = 1;
			resources.ApplyResources(this.m_numericUpDownParallelScale, "m_numericUpDownParallelScale");
			this.m_numericUpDownParallelScale.MaxDecimalPlaces = -1;
			this.m_numericUpDownParallelScale.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.m_numericUpDownParallelScale.MinDecimalPlaces = 0;
			this.m_numericUpDownParallelScale.Name = "m_numericUpDownParallelScale";
			this.m_numericUpDownParallelScale.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// CameraView
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_numericUpDownViewAngle);
			this.Controls.Add(this.m_buttonAutoAdjust);
			this.Controls.Add(this.m_comboBoxPredefinedView);
			this.Controls.Add(this.m_labelPredefinedView);
			this.Controls.Add(this.m_comboBoxProjectionType);
			this.Controls.Add(this.m_labelProjectionType);
			this.Controls.Add(this.m_numericUpDownParallelScale);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "CameraView";
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownViewAngle)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownParallelScale)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private global::System.Windows.Forms.Label m_labelProjectionType;
		private EnumComboBox m_comboBoxProjectionType;
		private EnumComboBox m_comboBoxPredefinedView;
		private global::System.Windows.Forms.Label m_labelPredefinedView;
		private global::System.Windows.Forms.Button m_buttonAutoAdjust;
		private global::System.Windows.Forms.Label label1;
		private AutoDecimalPlacesNumericUpDown m_numericUpDownViewAngle;
		private AutoDecimalPlacesNumericUpDown m_numericUpDownParallelScale;
		private global::System.Windows.Forms.Label label2;
	}
}
