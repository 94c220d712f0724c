namespace Jaltevio.Measurements
{
	public partial class Globals
	{
		private static IUnitCollection m_units;

		/// <summary>
		/// The units the program knows, found by symbol ("mm"); the drivers add their own.
		/// </summary>
		public static IUnitCollection Units
		{
			get
			{
				if (m_units == null)
				{
					m_units = Module1.CreateUnits();
				}
				return m_units;
			}
		}
	}
}
