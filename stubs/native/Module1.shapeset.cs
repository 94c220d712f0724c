// Stand-in of the native engine: the entry points of the shape set and drawing tool wrappers that no other stand-in file
// defines. The event hooks have no native events to forward; a constructor hands back the block it was given.
internal static unsafe partial class Module1
{
    internal static void Shape_Set_add_ItemAdding(global::Jaltevio.Interop.Template.NativeTemplateRecord18* proxy)
    {
    }

    internal static void Shape_Set_remove_ItemAdding(global::Jaltevio.Interop.Template.NativeTemplateRecord18* proxy)
    {
    }

    internal static void Shape_Set_add_ItemAdded(global::Jaltevio.Interop.Template.NativeTemplateRecord18* proxy)
    {
    }

    internal static void Shape_Set_remove_ItemAdded(global::Jaltevio.Interop.Template.NativeTemplateRecord18* proxy)
    {
    }

    internal static void Shape_Set_add_ItemChanging(global::Jaltevio.Interop.Template.NativeTemplateRecord18* proxy)
    {
    }

    internal static void Shape_Set_remove_ItemChanging(global::Jaltevio.Interop.Template.NativeTemplateRecord18* proxy)
    {
    }

    internal static void Shape_Set_add_ItemChanged(global::Jaltevio.Interop.Template.NativeTemplateRecord18* proxy)
    {
    }

    internal static void Shape_Set_remove_ItemChanged(global::Jaltevio.Interop.Template.NativeTemplateRecord18* proxy)
    {
    }

    internal static void Shape_Set_add_ItemRemoving(global::Jaltevio.Interop.Template.NativeTemplateRecord18* proxy)
    {
    }

    internal static void Shape_Set_remove_ItemRemoving(global::Jaltevio.Interop.Template.NativeTemplateRecord18* proxy)
    {
    }

    internal static void Shape_Set_add_ItemRemoved(global::Jaltevio.Interop.Template.NativeTemplateRecord18* proxy)
    {
    }

    internal static void Shape_Set_remove_ItemRemoved(global::Jaltevio.Interop.Template.NativeTemplateRecord18* proxy)
    {
    }

    internal static void Shape_Set_add_Clearing(global::Jaltevio.Interop.Template.NativeTemplateRecord18* proxy)
    {
    }

    internal static void Shape_Set_remove_Clearing(global::Jaltevio.Interop.Template.NativeTemplateRecord18* proxy)
    {
    }

    internal static void Shape_Set_add_Cleared(global::Jaltevio.Interop.Template.NativeTemplateRecord18* proxy)
    {
    }

    internal static void Shape_Set_remove_Cleared(global::Jaltevio.Interop.Template.NativeTemplateRecord18* proxy)
    {
    }

    internal static void IShapeSet_add_PropertyChanging(global::Jaltevio.Interop.Template.NativeTemplateRecord04* proxy)
    {
    }

    internal static void IShapeSet_remove_PropertyChanging(global::Jaltevio.Interop.Template.NativeTemplateRecord04* proxy)
    {
    }

    internal static void IShapeSet_add_PropertyChanged(global::Jaltevio.Interop.Template.NativeTemplateRecord04* proxy)
    {
    }

    internal static void IShapeSet_remove_PropertyChanged(global::Jaltevio.Interop.Template.NativeTemplateRecord04* proxy)
    {
    }

    internal static void Drawable_add_Invalidated(global::Jaltevio.Interop.Template.NativeBlock852* proxy)
    {
    }

    internal static void Drawable_remove_Invalidated(global::Jaltevio.Interop.Template.NativeBlock852* proxy)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock852* IShapeSet_ctor_0(global::Jaltevio.Interop.Template.NativeBlock852* memory, object wrapper, global::Jaltevio_.System.Template.NativeHandle29* unmanagedObject, int argc)
    {
        return memory;
    }
}
