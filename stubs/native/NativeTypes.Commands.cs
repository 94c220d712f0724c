// Stand-in of the native engine: the proxy blocks of the command wrappers (command collection,
// execution arguments, input events map), made and freed in place and bound to their managed
// wrapper. The engine behind them raises no events, so subscribing to them does nothing.
namespace Jaltevio.Interop.Template
{
    public unsafe partial struct NativeTemplateRecord07
    {
        internal static void* Alloc()
        {
            return NativeStandIn.Allocate((ulong)sizeof(NativeTemplateRecord07));
        }

        internal static NativeTemplateRecord07* New(NativeTemplateRecord07* place, object managed, void* unmanagedObject, int flags)
        {
            NativeStandIn.Write(place, "Managed", managed);
            NativeStandIn.WritePointer(place, "Unmanaged", unmanagedObject);
            return place;
        }

        internal static void Free(void* place)
        {
            NativeStandIn.Free(place);
        }

        internal void __Register_ItemAdding() { }
        internal void __Deregister_ItemAdding() { }
        internal void __Register_ItemAdded() { }
        internal void __Deregister_ItemAdded() { }
        internal void __Register_ItemChanging() { }
        internal void __Deregister_ItemChanging() { }
        internal void __Register_ItemChanged() { }
        internal void __Deregister_ItemChanged() { }
        internal void __Register_ItemRemoving() { }
        internal void __Deregister_ItemRemoving() { }
        internal void __Register_ItemRemoved() { }
        internal void __Deregister_ItemRemoved() { }
        internal void __Register_Clearing() { }
        internal void __Deregister_Clearing() { }
        internal void __Register_Cleared() { }
        internal void __Deregister_Cleared() { }
    }

    public unsafe partial struct NativeBlock02
    {
        internal static void* Alloc()
        {
            return NativeStandIn.Allocate((ulong)sizeof(NativeBlock02));
        }

        internal static NativeBlock02* New(NativeBlock02* place, object managed, void* unmanagedObject, bool owner, int flags)
        {
            NativeStandIn.Write(place, "Managed", managed);
            NativeStandIn.WritePointer(place, "Unmanaged", unmanagedObject);
            return place;
        }

        internal static void Free(void* place)
        {
            NativeStandIn.Free(place);
        }
    }

    public unsafe partial struct NativeBlock03
    {
        internal static void* Alloc()
        {
            return NativeStandIn.Allocate((ulong)sizeof(NativeBlock03));
        }

        internal static NativeBlock03* New(NativeBlock03* place, object managed, void* unmanagedObject, bool owner, int flags)
        {
            NativeStandIn.Write(place, "Managed", managed);
            NativeStandIn.WritePointer(place, "Unmanaged", unmanagedObject);
            return place;
        }

        internal static void Free(void* place)
        {
            NativeStandIn.Free(place);
        }
    }
}
