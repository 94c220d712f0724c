// Stand-in of the native engine's event entry points of an object set (NativeMethods): attaching
// and detaching hold whether the managed side listens, as the engine would before raising.
using Jaltevio.Interop.Template;

internal static unsafe partial class NativeMethods
{
    internal static void AttachPropertyChanging(TokenChunk* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", true);
    }

    internal static void DetachPropertyChanging(TokenChunk* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanging", false);
    }

    internal static void AttachPropertyChanged(TokenChunk* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", true);
    }

    internal static void DetachPropertyChanged(TokenChunk* proxy)
    {
        NativeStandIn.Write(proxy, "PropertyChanged", false);
    }

    internal static void AttachPreviewExtendedPropertiesChanged(LayerLayout* proxy)
    {
        NativeStandIn.Write(proxy, "PreviewExtendedPropertiesChanged", true);
    }

    internal static void DetachPreviewExtendedPropertiesChanged(LayerLayout* proxy)
    {
        NativeStandIn.Write(proxy, "PreviewExtendedPropertiesChanged", false);
    }
}
