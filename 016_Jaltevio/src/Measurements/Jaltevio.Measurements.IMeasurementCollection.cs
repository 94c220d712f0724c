/*
 * Declares a list of measurements that can also be searched by name, given either as a plain
 * string or as an LIString.
 */
namespace Jaltevio.Measurements
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Reflection;
	using global::System.Linq;
	using global::System.Text;
	using Jaltevio.System;

	/// <summary>
	/// DefaultMember Item marks the IList indexer as the type's default member.
	/// </summary>
	[DefaultMemberAttribute("Item")]
	public interface IMeasurementCollection
		: IList<IMeasurement>
	{
		#region Functions
		IMeasurement Find(string measurementName);
		IMeasurement Find(LIString measurementName);
		#endregion Functions
	}
}
