// Stand-in of the native engine's event entry points (NativeModule) of the sinus cardinal and spherical
// variogram functions: attaching and detaching hold whether the managed side listens.

internal static unsafe partial class NativeModule
{
    internal static void AttachSinusCardinalPropertyChanged(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", true);
    }

    internal static void AttachSinusCardinalPropertyChanging(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", true);
    }

    internal static void AttachSphericalPropertyChanged(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", true);
    }

    internal static void AttachSphericalPropertyChanging(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", true);
    }

    internal static void DetachSinusCardinalPropertyChanged(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", false);
    }

    internal static void DetachSinusCardinalPropertyChanging(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", false);
    }

    internal static void DetachSphericalPropertyChanged(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", false);
    }

    internal static void DetachSphericalPropertyChanging(void* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", false);
    }
}
