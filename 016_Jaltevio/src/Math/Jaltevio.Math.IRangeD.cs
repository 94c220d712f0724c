/*
 * Declares a double-valued range with settable Minimum and Maximum bounds.
 */
namespace Jaltevio.Math
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Linq;
	using global::System.Text;

	/// <summary>
	/// ExpandableObjectConverter lets property grids expand the range so its bounds can be edited.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public interface IRangeD
	{
		double Minimum { get; set; }
		double Maximum { get; set; }
	}
}
