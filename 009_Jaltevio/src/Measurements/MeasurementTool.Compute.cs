namespace Jaltevio.Measurements
{
    using Jaltevio.Geometry;
    using Jaltevio.ObjectSets;

    /// <summary>
    /// The half of MeasurementTool that measures its data and keeps its commands in step with it.
    /// </summary>
    public partial class MeasurementTool
    {
        /// <summary>
        /// Measures the data (an attribute of shapes) with the measurements asked for: each
        /// measurer of the program gives its values to the data's objects. Measuring and Measured
        /// are raised around the work, with the measurements, so that the views can tell an
        /// object measurement from a global one.
        /// </summary>
        public void Compute()
        {
            if (m_data == null)
            {
                return;
            }

            MeasureEventArgs args =
                m_measuring != null || m_measured != null
                ? new MeasureEventArgs(m_data, m_measurements)
                : null;

            if (m_measuring != null)
            {
                m_measuring.Invoke(this, args);
            }

            Globals.Measurers.Measure(m_data, m_measurements);

            if (m_measured != null)
            {
                m_measured.Invoke(this, args);
            }
        }

        /// <summary>
        /// Compute needs shapes to measure and measurements to take; the global computation
        /// needs an attribute (with no objects the whole image is its region); the selection
        /// dialog is always there.
        /// </summary>
        private void UpdateCommands()
        {
            IShapeSet shapeSet = m_data as IShapeSet;

            m_commands.Compute.Enabled = shapeSet != null && shapeSet.Count > 0 && m_measurements.Count > 0;
            m_commands.ComputeGlobal.Enabled = m_data is IAttribute;
            m_commands.SelectionDialog.Enabled = true;
        }
    }
}
