/*
 * Declares a settable integer range with long Minimum and Maximum bounds.
 */
namespace Jaltevio.Math
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	public interface IRange
	{
		long Minimum { get; set; }
		long Maximum { get; set; }
	}
}
