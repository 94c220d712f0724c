/*
 * Declares a profile of Count samples, each with BandCount double values addressed by sample index
 * and band, plus coordinates for each sample index.
 */
namespace Jaltevio.Measurements
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Linq;
	using global::System.Reflection;
	using global::System.Runtime.CompilerServices;
	using global::System.Text;
	using Jaltevio.Geometry;
	using Jaltevio.System.Generic;

	public interface IProfile
	{
		#region Properties
		int BandCount { get; }
		long Count { get; }
		/// <summary>
		/// IndexerName makes this indexer appear as Value to other .NET languages.
		/// </summary>
		[IndexerName("Value")]
		double this[long index, int band] { get; set; }
		IIndexer<ICoordinates, long> Coordinates { get; }
		#endregion Properties
	}
}
