/*
 * Declares a per-axis resolution: a double value and a unit for each axis, an Axes property, and a
 * base resolution with a multiplier factor, with IsMultipleOf comparing it against another
 * resolution.
 */
namespace Jaltevio.Measurements
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Reflection;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.Serialization;
	using global::System.Linq;
	using global::System.Text;
	using Jaltevio.Geometry;
	using Jaltevio.System.Generic;

	public interface IResolution
	{
		#region Properties
		double this[AxisEnum axis] { get; set; }
		IIndexer<double, AxisEnum> Value { get; }
		IIndexer<IUnit, AxisEnum> Unit { get; }
		AxisEnum Axes { get; }
		IResolution BaseResolution { get; set; }
		double MultiplierFactor { get; set; }
		#endregion Properties

		#region Functions
		/// <summary>
		/// The bool result is marshalled as one byte for interop.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		bool IsMultipleOf(IResolution resolution);
		#endregion Functions
	}
}
