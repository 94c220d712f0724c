// Stand-in of the native engine: the entry points of the partitions hierarchy wrapper. The
// hierarchy is the engine's result of a segmentation; each query hands back what the native
// hierarchy was given under that name (by level or region index), and empty when it holds none.
using Jaltevio.Interop.Template;

internal static unsafe partial class Module1
{
    internal static long[] PartitionsHierarchyRegionCounts(NativeBlock118* proxy)
    {
        return NativeStandIn.Read<long[]>(proxy, "RegionCounts") ?? new long[0];
    }

    internal static long[][] PartitionsHierarchyChildRegions(NativeBlock118* proxy, long index)
    {
        return NativeStandIn.Read<long[][]>(proxy, "ChildRegions" + index) ?? new long[0][];
    }

    internal static double[] PartitionsHierarchyMergeValues(NativeBlock118* proxy, long index)
    {
        return NativeStandIn.Read<double[]>(proxy, "MergeValues" + index) ?? new double[0];
    }

    internal static long[] PartitionsHierarchySortedRegions(NativeBlock118* proxy, long index)
    {
        return NativeStandIn.Read<long[]>(proxy, "SortedRegions" + index) ?? new long[0];
    }

    internal static long PartitionsHierarchyTopLevelRegion(NativeBlock118* proxy, long index)
    {
        return NativeStandIn.Read<long>(proxy, "TopLevelRegion" + index);
    }
}
