/*
 * Declares comparison and rounding of doubles alongside a settable Epsilon: ordering and equality
 * tests, an integer check, and conversions to long by floor, ceiling, integral part or nearest
 * value.
 */
namespace Jaltevio.Math
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Runtime.InteropServices;
	using global::System.Linq;
	using global::System.Text;

	public interface IApproximator
	{
		#region Properties
		double Epsilon { get; set; }
		#endregion Properties

		#region Functions
		/// <summary>
		/// Each bool result in this interface is marshalled as a one-byte value (U1) for interop.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		bool Greater(double v1, double v2);
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		bool Lower(double v1, double v2);
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		bool GreaterEqual(double v1, double v2);
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		bool LowerEqual(double v1, double v2);
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		bool Equal(double v1, double v2);
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		bool IsInteger(double v);
		long IntegralPart(double v);
		long Floor(double v);
		long Ceil(double v);
		long Nearest(double v);
		double NearestHalfInteger(double v);
		/// <summary>
		/// Round takes a RoundingMethodEnum, whose four members share names with Floor,
		/// IntegralPart, Ceil and Nearest.
		/// </summary>
		long Round(double v, RoundingMethodEnum roundingMethod);
		/// <summary>
		/// v is passed by reference, so an implementation can overwrite the caller's variable; the
		/// bool reports the outcome.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		bool RoundIfInteger(ref double v);
		#endregion Functions
	}
}
