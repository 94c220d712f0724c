using Jaltevio.Geometry;
using Jaltevio.ObjectSets;
using Jaltevio.Drawing;

namespace Jaltevio.Images.Color.Segmentation { 
/// <summary>
/// Morphological partition with watershed
/// </summary>
public interface IMorphologicalPartitionTool : ISegmentationTool
{
  /// <summary>
  /// Number of regions to be extracted
  /// </summary>
  long RegionCount { get; set; }

  /// <summary>
  /// The kernel used for color image gradient computation
  /// </summary>
  IKernel GradientKernel { get; set; }

  /// <summary>
  /// Standard properties structure used for drawing highlighted regions
  /// </summary>
  IStandardProperties HighlightedRegionProperties { get; set; }

  /// <summary>
  /// The total partition
  /// </summary>
  IObjectSet Partition { get; }

  /// <summary>
  /// An estimate for the maximum number of regions that can be found
  /// </summary>
  long MaximumRegionCount { get; }
}
}
