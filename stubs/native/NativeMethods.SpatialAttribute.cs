// Stand-in of the native engine's entry points of a spatial attribute (NativeMethods): attaching
// and detaching hold whether the managed side listens, as the engine would before raising; the
// conversion hands back the managed wrapper held with the native object.
using Jaltevio.Interop.Template;

internal static unsafe partial class NativeMethods
{
    internal static void AttachInvalidated(NativeTemplateRecord01* proxy) { NativeStandIn.Write(proxy, "Invalidated", true); }
    internal static void DetachInvalidated(NativeTemplateRecord01* proxy) { NativeStandIn.Write(proxy, "Invalidated", false); }
    internal static void AttachItemAdding(NativeTemplateRecord01* proxy) { NativeStandIn.Write(proxy, "ItemAdding", true); }
    internal static void DetachItemAdding(NativeTemplateRecord01* proxy) { NativeStandIn.Write(proxy, "ItemAdding", false); }
    internal static void AttachItemAdded(NativeTemplateRecord01* proxy) { NativeStandIn.Write(proxy, "ItemAdded", true); }
    internal static void DetachItemAdded(NativeTemplateRecord01* proxy) { NativeStandIn.Write(proxy, "ItemAdded", false); }
    internal static void AttachItemChanging(NativeTemplateRecord01* proxy) { NativeStandIn.Write(proxy, "ItemChanging", true); }
    internal static void DetachItemChanging(NativeTemplateRecord01* proxy) { NativeStandIn.Write(proxy, "ItemChanging", false); }
    internal static void AttachItemChanged(NativeTemplateRecord01* proxy) { NativeStandIn.Write(proxy, "ItemChanged", true); }
    internal static void DetachItemChanged(NativeTemplateRecord01* proxy) { NativeStandIn.Write(proxy, "ItemChanged", false); }
    internal static void AttachItemRemoving(NativeTemplateRecord01* proxy) { NativeStandIn.Write(proxy, "ItemRemoving", true); }
    internal static void DetachItemRemoving(NativeTemplateRecord01* proxy) { NativeStandIn.Write(proxy, "ItemRemoving", false); }
    internal static void AttachItemRemoved(NativeTemplateRecord01* proxy) { NativeStandIn.Write(proxy, "ItemRemoved", true); }
    internal static void DetachItemRemoved(NativeTemplateRecord01* proxy) { NativeStandIn.Write(proxy, "ItemRemoved", false); }
    internal static void AttachClearing(NativeTemplateRecord01* proxy) { NativeStandIn.Write(proxy, "Clearing", true); }
    internal static void DetachClearing(NativeTemplateRecord01* proxy) { NativeStandIn.Write(proxy, "Clearing", false); }
    internal static void AttachCleared(NativeTemplateRecord01* proxy) { NativeStandIn.Write(proxy, "Cleared", true); }
    internal static void DetachCleared(NativeTemplateRecord01* proxy) { NativeStandIn.Write(proxy, "Cleared", false); }

    internal static global::System.Collections.Generic.Dictionary<global::Jaltevio.System.LIString, global::Jaltevio.ObjectSets.IAttribute> GetAttributeMap(global::Jaltevio.ObjectSets.IAttributeDictionary attributes)
    {
        return Module1.GetAttributeMap(attributes);
    }

    internal static object ToSpatialAttribute2D(global::Jaltevio_.System.Template.NativeCell01* native)
    {
        return NativeStandIn.Read<object>(native, "managed");
    }

    internal static object ToSpatialAttribute3D(global::Jaltevio_.System.Template.NativeCell01* native)
    {
        return NativeStandIn.Read<object>(native, "managed");
    }
}
