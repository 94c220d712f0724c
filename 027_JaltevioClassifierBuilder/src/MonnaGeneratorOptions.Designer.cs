using System;
using System.Windows.Forms;
using Jaltevio.System;
using System.Drawing.Design;
using Jaltevio.Properties;

namespace Jaltevio.ClassifierBuilder
{
  public partial class MONNAGeneratorOptions
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private global::System.ComponentModel.IContainer components = null;

    private Label m_labelMaxNeuron;
    private NumericUpDown m_numericUpDownMaxNeurons;
    private Label m_labelChartRefreshPeriod;
    private NumericUpDown m_numericUpDownRefreshPeriod;
    private NumericUpDown m_numericUpDownRandomSeed;
    private CheckBox m_checkBoxRandomSeed;
    private NumericUpDown m_numericUpDownMinNeurons;
    private Label m_labelMinNeuron;

    #region Component Designer generated code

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

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(MONNAGeneratorOptions));
      this.m_labelMaxNeuron = new global::System.Windows.Forms.Label();
      this.m_numericUpDownMaxNeurons = new global::System.Windows.Forms.NumericUpDown();
      this.m_labelChartRefreshPeriod = new global::System.Windows.Forms.Label();
      this.m_numericUpDownRefreshPeriod = new global::System.Windows.Forms.NumericUpDown();
      this.m_numericUpDownRandomSeed = new global::System.Windows.Forms.NumericUpDown();
      this.m_checkBoxRandomSeed = new global::System.Windows.Forms.CheckBox();
      this.m_numericUpDownMinNeurons = new global::System.Windows.Forms.NumericUpDown();
      this.m_labelMinNeuron = new global::System.Windows.Forms.Label();
      ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownMaxNeurons)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownRefreshPeriod)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownRandomSeed)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownMinNeurons)).BeginInit();
      this.SuspendLayout();
      // 
      // m_labelMaxNeuron
      // 
      this.m_labelMaxNeuron.AccessibleDescription = null;
      this.m_labelMaxNeuron.AccessibleName = null;
      resources.ApplyResources(this.m_labelMaxNeuron, "m_labelMaxNeuron");
      this.m_labelMaxNeuron.Font = null;
      this.m_labelMaxNeuron.Name = "m_labelMaxNeuron";
      // 
      // m_numericUpDownMaxNeurons
      // 
      this.m_numericUpDownMaxNeurons.AccessibleDescription = null;
      this.m_numericUpDownMaxNeurons.AccessibleName = null;
      resources.ApplyResources(this.m_numericUpDownMaxNeurons, "m_numericUpDownMaxNeurons");
      this.m_numericUpDownMaxNeurons.Font = null;
      this.m_numericUpDownMaxNeurons.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.m_numericUpDownMaxNeurons.Name = "m_numericUpDownMaxNeurons";
      this.m_numericUpDownMaxNeurons.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
      // 
      // m_labelChartRefreshPeriod
      // 
      this.m_labelChartRefreshPeriod.AccessibleDescription = null;
      this.m_labelChartRefreshPeriod.AccessibleName = null;
      resources.ApplyResources(this.m_labelChartRefreshPeriod, "m_labelChartRefreshPeriod");
      this.m_labelChartRefreshPeriod.Font = null;
      this.m_labelChartRefreshPeriod.Name = "m_labelChartRefreshPeriod";
      // 
      // m_numericUpDownRefreshPeriod
      // 
      this.m_numericUpDownRefreshPeriod.AccessibleDescription = null;
      this.m_numericUpDownRefreshPeriod.AccessibleName = null;
      resources.ApplyResources(this.m_numericUpDownRefreshPeriod, "m_numericUpDownRefreshPeriod");
      this.m_numericUpDownRefreshPeriod.Font = null;
      this.m_numericUpDownRefreshPeriod.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
      this.m_numericUpDownRefreshPeriod.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.m_numericUpDownRefreshPeriod.Name = "m_numericUpDownRefreshPeriod";
      this.m_numericUpDownRefreshPeriod.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      // 
      // m_numericUpDownRandomSeed
      // 
      this.m_numericUpDownRandomSeed.AccessibleDescription = null;
      this.m_numericUpDownRandomSeed.AccessibleName = null;
      resources.ApplyResources(this.m_numericUpDownRandomSeed, "m_numericUpDownRandomSeed");
      this.m_numericUpDownRandomSeed.Font = null;
      this.m_numericUpDownRandomSeed.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
      this.m_numericUpDownRandomSeed.Name = "m_numericUpDownRandomSeed";
      // 
      // m_checkBoxRandomSeed
      // 
      this.m_checkBoxRandomSeed.AccessibleDescription = null;
      this.m_checkBoxRandomSeed.AccessibleName = null;
      resources.ApplyResources(this.m_checkBoxRandomSeed, "m_checkBoxRandomSeed");
      this.m_checkBoxRandomSeed.BackgroundImage = null;
      this.m_checkBoxRandomSeed.Font = null;
      this.m_checkBoxRandomSeed.Name = "m_checkBoxRandomSeed";
      this.m_checkBoxRandomSeed.UseVisualStyleBackColor = true;
      this.m_checkBoxRandomSeed.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxRandomSeedCheckedChanged);
      // 
      // m_numericUpDownMinNeurons
      // 
      this.m_numericUpDownMinNeurons.AccessibleDescription = null;
      this.m_numericUpDownMinNeurons.AccessibleName = null;
      resources.ApplyResources(this.m_numericUpDownMinNeurons, "m_numericUpDownMinNeurons");
      this.m_numericUpDownMinNeurons.Font = null;
      this.m_numericUpDownMinNeurons.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.m_numericUpDownMinNeurons.Name = "m_numericUpDownMinNeurons";
      this.m_numericUpDownMinNeurons.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // m_labelMinNeuron
      // 
      this.m_labelMinNeuron.AccessibleDescription = null;
      this.m_labelMinNeuron.AccessibleName = null;
      resources.ApplyResources(this.m_labelMinNeuron, "m_labelMinNeuron");
      this.m_labelMinNeuron.Font = null;
      this.m_labelMinNeuron.Name = "m_labelMinNeuron";
      // 
      // MONNAGeneratorOptions
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = null;
      this.Controls.Add(this.m_numericUpDownMinNeurons);
      this.Controls.Add(this.m_labelMinNeuron);
      this.Controls.Add(this.m_numericUpDownRandomSeed);
      this.Controls.Add(this.m_checkBoxRandomSeed);
      this.Controls.Add(this.m_numericUpDownMaxNeurons);
      this.Controls.Add(this.m_numericUpDownRefreshPeriod);
      this.Controls.Add(this.m_labelMaxNeuron);
      this.Controls.Add(this.m_labelChartRefreshPeriod);
      this.Font = null;
      this.Name = "MONNAGeneratorOptions";
      ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownMaxNeurons)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownRefreshPeriod)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownRandomSeed)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownMinNeurons)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
