/*
 * Exposes the fuzzy logic generator settings entered in this control as read-only properties: a
 * default fuzzy factor, an auto-weights flag and an optional random seed. Each property reads its
 * control at call time, so InitializeComponent must run first. The seed checkbox enables or
 * disables its number field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.IO;
using Jaltevio.ObjectSets;

namespace Jaltevio.ClassifierBuilder
{
	public class FuzzyLogicGeneratorOptions : UserControl
	{
		private Label m_labelDefaultFuzzyFactor;
		private NumericUpDown m_numericUpDownDefaultFuzzyFactor;
		private CheckBox m_checkBoxRandomSeed;
		private NumericUpDown m_numericUpDownRandomSeed;
		private CheckBox m_checkBoxAutoWeights;

		public double DefaultFuzzyFactor
		{
			get { return (double)m_numericUpDownDefaultFuzzyFactor.Value; }
		}

		public bool AutoWeights
		{
			get { return m_checkBoxAutoWeights.Checked; }
		}

		/// <summary>
		/// Null while the checkbox is cleared; otherwise the field value, which the designer caps
		/// at 100000, so the int cast cannot overflow.
		/// </summary>
		public int? RandomSeed
		{
			get
			{
				if (m_checkBoxRandomSeed.Checked)
					return (int)m_numericUpDownRandomSeed.Value;
				else
					return null;
			}
		}

		private IContainer components = null;

		public FuzzyLogicGeneratorOptions()
		{
			InitializeComponent();
		}


		#region Component Designer generated code

		private void OnCheckBoxRandomSeedCheckedChanged(object sender, EventArgs e)
		{
			m_numericUpDownRandomSeed.Enabled = m_checkBoxRandomSeed.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FuzzyLogicGeneratorOptions));
			this.m_labelDefaultFuzzyFactor = new Label();
			this.m_numericUpDownDefaultFuzzyFactor = new NumericUpDown();
			this.m_checkBoxRandomSeed = new CheckBox();
			this.m_numericUpDownRandomSeed = new NumericUpDown();
			this.m_checkBoxAutoWeights = new CheckBox();
			((ISupportInitialize)(this.m_numericUpDownDefaultFuzzyFactor)).BeginInit();
			((ISupportInitialize)(this.m_numericUpDownRandomSeed)).BeginInit();
			this.SuspendLayout();
			// 
			// m_labelDefaultFuzzyFactor
			// 
			resources.ApplyResources(this.m_labelDefaultFuzzyFactor, "m_labelDefaultFuzzyFactor");
			this.m_labelDefaultFuzzyFactor.Name = "m_labelDefaultFuzzyFactor";
			// 
			// m_numericUpDownDefaultFuzzyFactor
			// 
			this.m_numericUpDownDefaultFuzzyFactor.DecimalPlaces = 2;
			this.m_numericUpDownDefaultFuzzyFactor.Increment = new decimal(new int[] {
                                                                          1,
                                                                          0,
                                                                          0,
                                                                          131072});
			resources.ApplyResources(this.m_numericUpDownDefaultFuzzyFactor, "m_numericUpDownDefaultFuzzyFactor");
			this.m_numericUpDownDefaultFuzzyFactor.Maximum = new decimal(new int[] {
                                                                            100000,
                                                                            0,
                                                                            0,
                                                                            0});
			this.m_numericUpDownDefaultFuzzyFactor.Name = "m_numericUpDownDefaultFuzzyFactor";
			this.m_numericUpDownDefaultFuzzyFactor.Value = new decimal(new int[] {
                                                                     2,
                                                                     0,
                                                                     0,
                                                                     65536});
			// 
			// m_checkBoxRandomSeed
			// 
			resources.ApplyResources(this.m_checkBoxRandomSeed, "m_checkBoxRandomSeed");
			this.m_checkBoxRandomSeed.Name = "m_checkBoxRandomSeed";
			this.m_checkBoxRandomSeed.UseVisualStyleBackColor = true;
			this.m_checkBoxRandomSeed.CheckedChanged += new EventHandler(OnCheckBoxRandomSeedCheckedChanged);
			// 
			// m_numericUpDownRandomSeed
			// 
			resources.ApplyResources(this.m_numericUpDownRandomSeed, "m_numericUpDownRandomSeed");
			this.m_numericUpDownRandomSeed.Maximum = new decimal(new int[] {
                                                                     100000,
                                                                     0,
                                                                     0,
                                                                     0});
			this.m_numericUpDownRandomSeed.Name = "m_numericUpDownRandomSeed";
			// 
			// m_checkBoxAutoWeights
			// 
			resources.ApplyResources(this.m_checkBoxAutoWeights, "m_checkBoxAutoWeights");
			this.m_checkBoxAutoWeights.Checked = true;
			this.m_checkBoxAutoWeights.CheckState = CheckState.Checked;
			this.m_checkBoxAutoWeights.Name = "m_checkBoxAutoWeights";
			this.m_checkBoxAutoWeights.UseVisualStyleBackColor = true;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.m_checkBoxAutoWeights);
			this.Controls.Add(this.m_numericUpDownRandomSeed);
			this.Controls.Add(this.m_numericUpDownDefaultFuzzyFactor);
			this.Controls.Add(this.m_labelDefaultFuzzyFactor);
			this.Controls.Add(this.m_checkBoxRandomSeed);
			this.Name = "FuzzyLogicGeneratorOptions";
			((ISupportInitialize)(this.m_numericUpDownDefaultFuzzyFactor)).EndInit();
			((ISupportInitialize)(this.m_numericUpDownRandomSeed)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
