using Jaltevio.System;
using Jaltevio.System.Serialization;
using Jaltevio.System.Serialization.Xml;

namespace Aphelion4.Controls.Importation.ThreeD
{
	/// <summary>
	/// Defines the method for registration.
	/// </summary>
	public enum RegistrationMethodEnum : int
	{
		/// <summary>
		/// Needs a correlation metric to be selected.
		/// </summary>
		rmCorrelation = 0, // Correlation metric-based. Using this method needs correlation as metric
		/// <summary>
		/// Reuses a transform saved earlier instead of computing a new one.
		/// </summary>
		rmUseSavedTrans = 1
	};
	/// <summary>
	/// Defines the regions of interest used for registration.
	/// </summary>
	public enum RegistrationROIEnum : int
	{
		/// <summary>
		/// Values are implicit: 0, 1 and 2.
		/// </summary>
		rrEntireImg,
		rrSubVolume,
		rrCustom
	};
}
