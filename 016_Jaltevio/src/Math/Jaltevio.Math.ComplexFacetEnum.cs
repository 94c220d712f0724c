/*
 * Flags of complex-number facets; each value is a distinct bit, so cfRealPart | cfPhase gives 9.
 */
namespace Jaltevio.Math
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	[Flags]
	public enum ComplexFacetEnum : ushort
	{
		cfRealPart = 1,
		cfImaginaryPart = 2,
		cfMagnitude = 4,
		cfPhase = 8,
	}
}
