/*
 * Declares a list of measurers that has the same Measure signature as IMeasurer, taking data and a
 * measurements dictionary.
 */
namespace Jaltevio.Measurements
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Reflection;
	using global::System.Linq;
	using global::System.Text;

	[DefaultMemberAttribute("Item")]
	public interface IMeasurerCollection
		: IList<IMeasurer>
	{
		void Measure(object data, IMeasurementsDictionary measurements);
	}
}
