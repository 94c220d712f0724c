// Stand-in of the native engine's event entry points of the 2D shapes and texts (NativeMethods):
// attaching and detaching hold whether the managed side listens, as the engine would before raising.

internal static unsafe partial class NativeMethods
{
    internal static void AttachShapeInvalidated(void* proxy)
    {
        NativeStandIn.Write(proxy, "Invalidated", true);
    }

    internal static void DetachShapeInvalidated(void* proxy)
    {
        NativeStandIn.Write(proxy, "Invalidated", false);
    }

    internal static void AttachShapeMoved(void* proxy)
    {
        NativeStandIn.Write(proxy, "Moved", true);
    }

    internal static void DetachShapeMoved(void* proxy)
    {
        NativeStandIn.Write(proxy, "Moved", false);
    }

    internal static void AttachShapeMoving(void* proxy)
    {
        NativeStandIn.Write(proxy, "Moving", true);
    }

    internal static void DetachShapeMoving(void* proxy)
    {
        NativeStandIn.Write(proxy, "Moving", false);
    }

    internal static void AttachShapePropertyChanged(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", true);
    }

    internal static void DetachShapePropertyChanged(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", false);
    }

    internal static void AttachShapePropertyChanging(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", true);
    }

    internal static void DetachShapePropertyChanging(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", false);
    }

    internal static void AttachShapeResized(void* proxy)
    {
        NativeStandIn.Write(proxy, "Resized", true);
    }

    internal static void DetachShapeResized(void* proxy)
    {
        NativeStandIn.Write(proxy, "Resized", false);
    }

    internal static void AttachShapeResizing(void* proxy)
    {
        NativeStandIn.Write(proxy, "Resizing", true);
    }

    internal static void DetachShapeResizing(void* proxy)
    {
        NativeStandIn.Write(proxy, "Resizing", false);
    }

    internal static void AttachTextInvalidated(void* proxy)
    {
        NativeStandIn.Write(proxy, "Invalidated", true);
    }

    internal static void DetachTextInvalidated(void* proxy)
    {
        NativeStandIn.Write(proxy, "Invalidated", false);
    }

    internal static void AttachTextMoved(void* proxy)
    {
        NativeStandIn.Write(proxy, "Moved", true);
    }

    internal static void DetachTextMoved(void* proxy)
    {
        NativeStandIn.Write(proxy, "Moved", false);
    }

    internal static void AttachTextMoving(void* proxy)
    {
        NativeStandIn.Write(proxy, "Moving", true);
    }

    internal static void DetachTextMoving(void* proxy)
    {
        NativeStandIn.Write(proxy, "Moving", false);
    }

    internal static void AttachTextPropertyChanged(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", true);
    }

    internal static void DetachTextPropertyChanged(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", false);
    }

    internal static void AttachTextPropertyChanging(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", true);
    }

    internal static void DetachTextPropertyChanging(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", false);
    }

    internal static void ReleaseNativeHandle(void* handle)
    {
        NativeStandIn.Free(handle);
    }
}
