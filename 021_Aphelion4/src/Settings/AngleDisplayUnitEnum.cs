using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;

namespace Aphelion4.Settings
{
	/// <summary>
	/// Allows to choose the unit to display angle
	/// </summary>
	public enum AngleDisplayUnitEnum : int
	{
		/// <summary>
		/// In radian
		/// </summary>
		aduRadian,
		/// <summary>
		/// In degree
		/// </summary>
		aduDegree
	}
}
