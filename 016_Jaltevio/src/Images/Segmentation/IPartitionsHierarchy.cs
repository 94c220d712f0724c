/*
 * Read-only contract for regions addressed by long indexes: an array of region counts, plus
 * per-index queries for child regions, merge values, sorted regions and the top-level region.
 */
namespace Jaltevio.Images.Segmentation {
  public interface IPartitionsHierarchy {
    // Properties
    long[] RegionCounts { get; }
    // Methods
    long[][] ChildRegions(long index);
    double[] MergeValues(long index);
    long[] SortedRegions(long index);
    long TopLevelRegion(long index);
  }
}
