/*
 * Declares a measurer with a data type and its measurement list; Measure takes a data object and
 * an IMeasurementsDictionary and returns nothing.
 */
namespace Jaltevio.Measurements
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	public interface IMeasurer
	{
		#region Properties
		Type DataType { get; }
		IMeasurementCollection Measurements { get; }
		#endregion Properties

		#region Functions
		void Measure(object data, IMeasurementsDictionary measurements);
		#endregion Functions
	}
}
