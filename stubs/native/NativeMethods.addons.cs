// Stand-in of the native engine's entry points (NativeMethods) of the add-ons: the back-propagation
// termination conditions, the colour segmentation tools, the kriging model and the multi-focus
// options. Attaching and detaching an event hold whether the managed side listens; the default
// values of the conditions and the converted options are held as they are given.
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

    internal static void RegionGrowingTool_EnablePropertyChanging(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", true);
    }

    internal static void RegionGrowingTool_DisablePropertyChanging(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", false);
    }

    internal static void RegionGrowingTool_EnablePropertyChanged(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", true);
    }

    internal static void RegionGrowingTool_DisablePropertyChanged(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", false);
    }

    internal static void MorphologicalPartitionTool_EnablePropertyChanging(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", true);
    }

    internal static void MorphologicalPartitionTool_DisablePropertyChanging(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", false);
    }

    internal static void MorphologicalPartitionTool_EnablePropertyChanged(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", true);
    }

    internal static void MorphologicalPartitionTool_DisablePropertyChanged(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", false);
    }

    internal static void enabler_PropertyChanging(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", true);
    }

    internal static void disabler_PropertyChanging(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", false);
    }

    internal static void ConnectPropertyChanging(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", true);
    }

    internal static void DisconnectPropertyChanging(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", false);
    }

    internal static void enabler_PropertyChanged(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", true);
    }

    internal static void disabler_PropertyChanged(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", false);
    }

    internal static void ConnectPropertyChanged(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", true);
    }

    internal static void DisconnectPropertyChanged(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", false);
    }

    /// <summary>The managed options a native value of the engine holds.</summary>
    internal static object MultiFocusFromResiduesOptionsToManaged(global::Jaltevio_.System.Any* value)
    {
        return NativeStandIn.Read<object>(value, "managed");
    }

    internal static global::Jaltevio_.System.Any* MultiFocusFromResiduesOptionsToNative(global::Jaltevio_.System.Any* value, object options)
    {
        NativeStandIn.Write(value, "managed", options);
        return value;
    }

    internal static void AttachPropertyChanging(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", true);
    }

    internal static void DetachPropertyChanging(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", false);
    }

    internal static void AttachPropertyChanged(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", true);
    }

    internal static void DetachPropertyChanged(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", false);
    }
}
