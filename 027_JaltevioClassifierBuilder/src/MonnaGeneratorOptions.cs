/*
 * Exposes the MONNA generator option inputs as integer properties. The random seed is null unless
 * its check box is ticked, and ticking the box enables the seed input.
 */
using System;
using System.Windows.Forms;

namespace Jaltevio.ClassifierBuilder
{
  public partial class MONNAGeneratorOptions : UserControl
  {
    public int MinNeurons
    {
      get { return (int)m_numericUpDownMinNeurons.Value; }
    }

    public int MaxNeurons
    {
      get { return (int)m_numericUpDownMaxNeurons.Value; }
    }

    public int ChartRefreshPeriod
    {
      get { return (int)m_numericUpDownRefreshPeriod.Value; }
    }

    /// <summary>
    /// Null when the box is unchecked; otherwise the seed field's value, which its designer range
    /// keeps within 0 to 100000.
    /// </summary>
    public int? RandomSeed
    {
      get
      {
        if (m_checkBoxRandomSeed.Checked) return (int)m_numericUpDownRandomSeed.Value;
        return null;
      }
    }

    public MONNAGeneratorOptions()
    {
      InitializeComponent();
    }

    private void OnCheckBoxRandomSeedCheckedChanged(object sender, EventArgs e)
    {
      m_numericUpDownRandomSeed.Enabled = m_checkBoxRandomSeed.Checked;
    }
  }
}
