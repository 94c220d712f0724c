// Stand-in of the native engine's entry points (NativeModule) that the 2D drawing tool and its command
// collection call: the proxy block they are given is handed back as their proxy, and switching an
// event on or off holds whether the managed side listens.

internal static unsafe partial class NativeModule
{
    internal static void* Allocate(ulong size)
    {
        return NativeStandIn.Allocate(size);
    }

    internal static void Free(void* pointer, ulong size)
    {
        NativeStandIn.Free(pointer);
    }

    internal static global::Jaltevio.Interop.NativeInteropRecord04* CreateDrawingToolProxy(void* proxy, object owner, void* unmanagedObject, int ownsObject)
    {
        return (global::Jaltevio.Interop.NativeInteropRecord04*)proxy;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord08* CreateCommandCollectionProxy(void* proxy, object owner, void* unmanagedObject, int ownsObject)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord08*)proxy;
    }

    internal static void EnablePropertyChangingEvent(void* proxy) { NativeStandIn.Write(proxy, "PropertyChanging", true); }
    internal static void DisablePropertyChangingEvent(void* proxy) { NativeStandIn.Write(proxy, "PropertyChanging", false); }
    internal static void EnablePropertyChangedEvent(void* proxy) { NativeStandIn.Write(proxy, "PropertyChanged", true); }
    internal static void DisablePropertyChangedEvent(void* proxy) { NativeStandIn.Write(proxy, "PropertyChanged", false); }
    internal static void EnableDrawingEvent(void* proxy) { NativeStandIn.Write(proxy, "Drawing", true); }
    internal static void DisableDrawingEvent(void* proxy) { NativeStandIn.Write(proxy, "Drawing", false); }
    internal static void EnableDrawnEvent(void* proxy) { NativeStandIn.Write(proxy, "Drawn", true); }
    internal static void DisableDrawnEvent(void* proxy) { NativeStandIn.Write(proxy, "Drawn", false); }
    internal static void EnableMovingEvent(void* proxy) { NativeStandIn.Write(proxy, "Moving", true); }
    internal static void DisableMovingEvent(void* proxy) { NativeStandIn.Write(proxy, "Moving", false); }
    internal static void EnableMovedEvent(void* proxy) { NativeStandIn.Write(proxy, "Moved", true); }
    internal static void DisableMovedEvent(void* proxy) { NativeStandIn.Write(proxy, "Moved", false); }
    internal static void EnableResizingEvent(void* proxy) { NativeStandIn.Write(proxy, "Resizing", true); }
    internal static void DisableResizingEvent(void* proxy) { NativeStandIn.Write(proxy, "Resizing", false); }
    internal static void EnableResizedEvent(void* proxy) { NativeStandIn.Write(proxy, "Resized", true); }
    internal static void DisableResizedEvent(void* proxy) { NativeStandIn.Write(proxy, "Resized", false); }
    internal static void EnableRotatingEvent(void* proxy) { NativeStandIn.Write(proxy, "Rotating", true); }
    internal static void DisableRotatingEvent(void* proxy) { NativeStandIn.Write(proxy, "Rotating", false); }
    internal static void EnableRotatedEvent(void* proxy) { NativeStandIn.Write(proxy, "Rotated", true); }
    internal static void DisableRotatedEvent(void* proxy) { NativeStandIn.Write(proxy, "Rotated", false); }
    internal static void EnableItemAddingEvent(void* proxy) { NativeStandIn.Write(proxy, "ItemAdding", true); }
    internal static void DisableItemAddingEvent(void* proxy) { NativeStandIn.Write(proxy, "ItemAdding", false); }
    internal static void EnableItemAddedEvent(void* proxy) { NativeStandIn.Write(proxy, "ItemAdded", true); }
    internal static void DisableItemAddedEvent(void* proxy) { NativeStandIn.Write(proxy, "ItemAdded", false); }
    internal static void EnableItemChangingEvent(void* proxy) { NativeStandIn.Write(proxy, "ItemChanging", true); }
    internal static void DisableItemChangingEvent(void* proxy) { NativeStandIn.Write(proxy, "ItemChanging", false); }
    internal static void EnableItemChangedEvent(void* proxy) { NativeStandIn.Write(proxy, "ItemChanged", true); }
    internal static void DisableItemChangedEvent(void* proxy) { NativeStandIn.Write(proxy, "ItemChanged", false); }
    internal static void EnableItemRemovingEvent(void* proxy) { NativeStandIn.Write(proxy, "ItemRemoving", true); }
    internal static void DisableItemRemovingEvent(void* proxy) { NativeStandIn.Write(proxy, "ItemRemoving", false); }
    internal static void EnableItemRemovedEvent(void* proxy) { NativeStandIn.Write(proxy, "ItemRemoved", true); }
    internal static void DisableItemRemovedEvent(void* proxy) { NativeStandIn.Write(proxy, "ItemRemoved", false); }
    internal static void EnableClearingEvent(void* proxy) { NativeStandIn.Write(proxy, "Clearing", true); }
    internal static void DisableClearingEvent(void* proxy) { NativeStandIn.Write(proxy, "Clearing", false); }
    internal static void EnableClearedEvent(void* proxy) { NativeStandIn.Write(proxy, "Cleared", true); }
    internal static void DisableClearedEvent(void* proxy) { NativeStandIn.Write(proxy, "Cleared", false); }
}
