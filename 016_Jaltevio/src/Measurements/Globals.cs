using Jaltevio.Interop;
using Jaltevio;
using Jaltevio.Geometry;

namespace Jaltevio.Measurements
{
	/// <summary>
	/// Measurements module
	/// </summary>
	public partial class Globals
	{
		private static IUnit m_angleDisplayUnit;

		public static IUnit AngleDisplayUnit
		{
			get
			{
				return m_angleDisplayUnit;
			}
			set
			{
				m_angleDisplayUnit = value;
			}
		}

		private static IMeasurementsDictionary m_measurements;
		private static IMeasurerCollection m_measurers;

		/// <summary>
		/// The measurements that the program's measurers give, by the type of data measured.
		/// </summary>
		public static IMeasurementsDictionary Measurements
		{
			get
			{
				if (m_measurements == null)
				{
					// The dictionary is stored before AddMeasurers fills it, so it is built only
					// once. A read of Measurements made while AddMeasurers runs returns the
					// dictionary as filled so far.
					m_measurements = new MeasurementsDictionary();
					Module1.AddMeasurers(Measurers, m_measurements);
				}
				return m_measurements;
			}
		}

		public static IMeasurerCollection Measurers
		{
			get
			{
				if (m_measurers == null)
				{
					m_measurers = new MeasurerCollection();
				}
				return m_measurers;
			}
		}
	}
}
