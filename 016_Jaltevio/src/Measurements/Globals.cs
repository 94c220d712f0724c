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
	}
}
