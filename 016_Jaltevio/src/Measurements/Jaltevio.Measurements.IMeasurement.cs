/*
 * Declares a named measurement that holds an untyped Value with its Type, an exception slot, and
 * the IMeasurer it refers to.
 */
namespace Jaltevio.Measurements
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using Jaltevio.System;

	public interface IMeasurement
	{
		#region Properties
		LIString Name { get; }
		object Value { get; set; }
		Type ValueType { get; }
		IException Exception { get; set; }
		IMeasurer Measurer { get; }
		#endregion Properties
	}
}
