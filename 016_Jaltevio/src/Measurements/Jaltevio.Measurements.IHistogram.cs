/*
 * Declares a histogram with a band count, per-band counts and ranges, and values addressed by
 * class index and band, through both Value and the type's own indexer.
 */
namespace Jaltevio.Measurements
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Runtime.InteropServices;
	using global::System.Linq;
	using global::System.Text;
	using Jaltevio.System.Generic;

	public interface IHistogram
	{
		#region Properties
		int BandCount { get; }
		IReadOnlyIndexer<int, int> Count { get; }
		IReadOnlyIndexer<Jaltevio.Math.IRangeD, int> Range { get; }
		IIndexer2<double, int, int> Value { get; }
		double this[int classIndex, int band] { get; set; }
		bool IsIntegerData
		{
			// Reports whether the data are integers, marshalled as a one-byte bool.
			[return: MarshalAsAttribute(UnmanagedType.U1)]
			get;
		}
		#endregion Properties
	}
}
