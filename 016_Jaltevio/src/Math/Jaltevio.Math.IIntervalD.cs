/*
 * Declares a multi-band interval: a Dimension count plus one IRangeD per band, reached through the
 * type's indexer or through Range.
 */
namespace Jaltevio.Math
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using Jaltevio.System.Generic;

	public interface IIntervalD
	{
		int Dimension { get; }
		IIndexer<IRangeD, int> Range { get; }
		IRangeD this[int band] { get; set; }
	}
}
