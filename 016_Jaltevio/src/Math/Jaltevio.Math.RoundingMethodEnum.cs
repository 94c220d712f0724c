/*
 * Lists four rounding modes stored in a ushort, passed as a parameter to IApproximator.Round.
 */
namespace Jaltevio.Math
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	public enum RoundingMethodEnum : ushort
	{
		rmFloor = 0,
		rmIntegralPart = 1,
		rmCeil = 2,
		rmNearest = 3,
	}
}
