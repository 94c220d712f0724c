/*
 * Declares a resizable matrix of doubles indexed by column then row, with its values also exposed
 * as a flat array.
 */
namespace Jaltevio.Math
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;

	public interface IMatrixD
	{
		long ColCount { get; set; }
		long RowCount { get; set; }
		double this[long col, long row] { get; set; }
		double[] Values { get; set; }
	}
}
