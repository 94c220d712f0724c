using Jaltevio.Interop;
using Jaltevio;
using Jaltevio.Geometry;

namespace Jaltevio.Measurements
{
	/// <summary>
	/// Measurements module
	/// </summary>
	public class Globals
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
		private static IUnitCollection m_units;

		/// <summary>
		/// The measurements that the program's measurers give, by the type of data measured.
		/// </summary>
		public static IMeasurementsDictionary Measurements
		{
			get
			{
				if (m_measurements == null)
				{
					m_measurements = new MeasurementsDictionary();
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

		/// <summary>
		/// The units known by symbol; it starts with the base units metre, radian and pixel and the
		/// units the program names by symbol (mm, µm, degree).
		/// </summary>
		public static IUnitCollection Units
		{
			get
			{
				if (m_units == null)
				{
					m_units = new UnitCollection();
					Unit metre = new Unit("m", new Jaltevio.System.LIString("Unit.metre"));
					Unit radian = new Unit("rad", new Jaltevio.System.LIString("Unit.radian"));
					m_units.Add(metre);
					m_units.Add(Multiple("mm", "Unit.millimetre", 1E-3, metre));
					m_units.Add(Multiple("µm", "Unit.micrometre", 1E-6, metre));
					m_units.Add(radian);
					m_units.Add(Multiple("°", "Unit.degree", global::System.Math.PI / 180.0, radian));
					m_units.Add(new Unit("px", new Jaltevio.System.LIString("Unit.pixel")));
				}
				return m_units;
			}
		}

		private static Unit Multiple(string symbol, string name, double multiplier, IUnit unit)
		{
			Unit multiple = new Unit(symbol, new Jaltevio.System.LIString(name));
			multiple.Multiplier = multiplier;
			multiple.Factors.Add(unit);
			return multiple;
		}
	}
}
