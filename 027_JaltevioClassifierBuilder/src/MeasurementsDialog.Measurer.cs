namespace Jaltevio.ClassifierBuilder
{
  internal partial class MeasurementsDialog
  {
    /// <summary>
    /// The measurer of the selected measurement, whose properties the dialog shows for editing.
    /// </summary>
    internal Jaltevio.Measurements.IMeasurer Measurer
    {
      get { return m_measurer; }
      set
      {
        m_measurer = value;
        m_propertiesView.Data = m_measurer;
      }
    }
  }
}
