/*
 * Names four filtering and segmentation steps, valued 0 to 3 in declared order: band selection,
 * single- or multi-band threshold, post-processing.
 */
using Jaltevio.System;
using Jaltevio.Images.Filters;
using Jaltevio.Measurements;
using Aphelion4.Controls.Images.Filters;

namespace Aphelion4.Tools
{
	/// <summary>
	/// Entry for <see cref="FilteringViewer"/>.
	/// </summary>
	public enum FilteringSegmentationStepEnum : int
	{
		BandSelection,
		SingleBandThreshold,
		MultiBandThreshold,
		PostProcessing
	}
}
