// Stand-in of the native engine's event entry points of the kriging function collection (ValaLibrary_):
// connecting and disconnecting hold whether the managed side listens, as the engine would before raising.
using Jaltevio.Interop.Template;

internal static unsafe class ValaLibrary_
{
    internal static void FunctionCollection_connect_Cleared_(NativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "Cleared", true);
    }

    internal static void FunctionCollection_connect_Clearing_(NativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "Clearing", true);
    }

    internal static void FunctionCollection_connect_ItemAdded_(NativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemAdded", true);
    }

    internal static void FunctionCollection_connect_ItemAdding_(NativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemAdding", true);
    }

    internal static void FunctionCollection_connect_ItemChanged_(NativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemChanged", true);
    }

    internal static void FunctionCollection_connect_ItemChanging_(NativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemChanging", true);
    }

    internal static void FunctionCollection_connect_ItemRemoved_(NativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemRemoved", true);
    }

    internal static void FunctionCollection_connect_ItemRemoving_(NativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemRemoving", true);
    }

    internal static void FunctionCollection_disconnect_Cleared_(NativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "Cleared", false);
    }

    internal static void FunctionCollection_disconnect_Clearing_(NativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "Clearing", false);
    }

    internal static void FunctionCollection_disconnect_ItemAdded_(NativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemAdded", false);
    }

    internal static void FunctionCollection_disconnect_ItemAdding_(NativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemAdding", false);
    }

    internal static void FunctionCollection_disconnect_ItemChanged_(NativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemChanged", false);
    }

    internal static void FunctionCollection_disconnect_ItemChanging_(NativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemChanging", false);
    }

    internal static void FunctionCollection_disconnect_ItemRemoved_(NativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemRemoved", false);
    }

    internal static void FunctionCollection_disconnect_ItemRemoving_(NativeProxy* proxy)
    {
        NativeStandIn.Write(proxy, "ItemRemoving", false);
    }
}
