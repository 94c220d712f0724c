// Stand-in of the native engine's entry points of the back-propagation termination conditions
// (NativeMethods): attaching and detaching a collection event hold whether the managed side listens;
// the default values of the conditions are held as they are set.
using Jaltevio.Interop.Template;

internal static unsafe partial class NativeMethods
{
    internal static void AttachTerminationConditionCollectionItemAdding(CollectionNativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemAdding", true);
    }

    internal static void DetachTerminationConditionCollectionItemAdding(CollectionNativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemAdding", false);
    }

    internal static void AttachTerminationConditionCollectionItemAdded(CollectionNativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemAdded", true);
    }

    internal static void DetachTerminationConditionCollectionItemAdded(CollectionNativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemAdded", false);
    }

    internal static void AttachTerminationConditionCollectionItemChanging(CollectionNativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemChanging", true);
    }

    internal static void DetachTerminationConditionCollectionItemChanging(CollectionNativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemChanging", false);
    }

    internal static void AttachTerminationConditionCollectionItemChanged(CollectionNativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemChanged", true);
    }

    internal static void DetachTerminationConditionCollectionItemChanged(CollectionNativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemChanged", false);
    }

    internal static void AttachTerminationConditionCollectionItemRemoving(CollectionNativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemRemoving", true);
    }

    internal static void DetachTerminationConditionCollectionItemRemoving(CollectionNativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemRemoving", false);
    }

    internal static void AttachTerminationConditionCollectionItemRemoved(CollectionNativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemRemoved", true);
    }

    internal static void DetachTerminationConditionCollectionItemRemoved(CollectionNativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemRemoved", false);
    }

    internal static void AttachTerminationConditionCollectionClearing(CollectionNativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "Clearing", true);
    }

    internal static void DetachTerminationConditionCollectionClearing(CollectionNativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "Clearing", false);
    }

    internal static void AttachTerminationConditionCollectionCleared(CollectionNativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "Cleared", true);
    }

    internal static void DetachTerminationConditionCollectionCleared(CollectionNativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "Cleared", false);
    }

    private static long s_defaultMaxEpochCount;

    internal static long GetDefaultMaxEpochCount()
    {
        return s_defaultMaxEpochCount;
    }

    internal static void SetDefaultMaxEpochCount(long value)
    {
        s_defaultMaxEpochCount = value;
    }

    private static long s_defaultMaxEpochCountSinceMinCost;

    internal static long GetDefaultMaxEpochCountSinceMinCost()
    {
        return s_defaultMaxEpochCountSinceMinCost;
    }

    internal static void SetDefaultMaxEpochCountSinceMinCost(long value)
    {
        s_defaultMaxEpochCountSinceMinCost = value;
    }

    private static long s_defaultMaxEpochOfIncreasingCost;

    internal static long GetDefaultMaxEpochOfIncreasingCost()
    {
        return s_defaultMaxEpochOfIncreasingCost;
    }

    internal static void SetDefaultMaxEpochOfIncreasingCost(long value)
    {
        s_defaultMaxEpochOfIncreasingCost = value;
    }

    private static uint s_defaultMaxEpochOfIncreasingCostBlockSize;

    internal static uint GetDefaultMaxEpochOfIncreasingCostBlockSize()
    {
        return s_defaultMaxEpochOfIncreasingCostBlockSize;
    }

    internal static void SetDefaultMaxEpochOfIncreasingCostBlockSize(uint value)
    {
        s_defaultMaxEpochOfIncreasingCostBlockSize = value;
    }

    private static double s_defaultMinAverageBlockDescent;

    internal static double GetDefaultMinAverageBlockDescent()
    {
        return s_defaultMinAverageBlockDescent;
    }

    internal static void SetDefaultMinAverageBlockDescent(double value)
    {
        s_defaultMinAverageBlockDescent = value;
    }

    private static uint s_defaultMinAverageBlockDescentBlockCount;

    internal static uint GetDefaultMinAverageBlockDescentBlockCount()
    {
        return s_defaultMinAverageBlockDescentBlockCount;
    }

    internal static void SetDefaultMinAverageBlockDescentBlockCount(uint value)
    {
        s_defaultMinAverageBlockDescentBlockCount = value;
    }

    private static uint s_defaultMinAverageBlockDescentBlockSize;

    internal static uint GetDefaultMinAverageBlockDescentBlockSize()
    {
        return s_defaultMinAverageBlockDescentBlockSize;
    }

    internal static void SetDefaultMinAverageBlockDescentBlockSize(uint value)
    {
        s_defaultMinAverageBlockDescentBlockSize = value;
    }
}
