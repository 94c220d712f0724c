// Stand-in of the native engine: the fixed vtables and interface tables of its native layouts,
// which the core's GetVtable/GetInterfaceTable hooks hand back. Each is one block, made once and
// then the same; no entries are filled in.
internal static unsafe partial class Module1
{
    internal static void* NativeBlock132InterfaceTable => NativeStandIn.Part(null, "NativeBlock132InterfaceTable", 8);
    internal static void* NativeBlock142InterfaceTable => NativeStandIn.Part(null, "NativeBlock142InterfaceTable", 8);
    internal static void* NativeBlock152InterfaceTable => NativeStandIn.Part(null, "NativeBlock152InterfaceTable", 8);
    internal static void* NativeBlock162InterfaceTable => NativeStandIn.Part(null, "NativeBlock162InterfaceTable", 8);
    internal static void* NativeBlock172InterfaceTable => NativeStandIn.Part(null, "NativeBlock172InterfaceTable", 8);
    internal static void* NativeBlock182InterfaceTable => NativeStandIn.Part(null, "NativeBlock182InterfaceTable", 8);
    internal static void* NativeBlock282Vtable => NativeStandIn.Part(null, "NativeBlock282Vtable", 8);
    internal static void* NativeBlock312InterfaceTable => NativeStandIn.Part(null, "NativeBlock312InterfaceTable", 8);
    internal static void* NativeBlock322InterfaceTable => NativeStandIn.Part(null, "NativeBlock322InterfaceTable", 8);
    internal static void* NativeBlock332Vtable => NativeStandIn.Part(null, "NativeBlock332Vtable", 8);
    internal static void* NativeBlock342Vtable => NativeStandIn.Part(null, "NativeBlock342Vtable", 8);
    internal static void* NativeBlock352InterfaceTable => NativeStandIn.Part(null, "NativeBlock352InterfaceTable", 8);
    internal static void* NativeBlock362InterfaceTable => NativeStandIn.Part(null, "NativeBlock362InterfaceTable", 8);
    internal static void* NativeBlock372InterfaceTable => NativeStandIn.Part(null, "NativeBlock372InterfaceTable", 8);
    internal static void* NativeBlock442Vtable => NativeStandIn.Part(null, "NativeBlock442Vtable", 8);
    internal static void* NativeBlock452Vtable => NativeStandIn.Part(null, "NativeBlock452Vtable", 8);
    internal static void* NativeBlock462Vtable => NativeStandIn.Part(null, "NativeBlock462Vtable", 8);
    internal static void* NativeBlock472Vtable => NativeStandIn.Part(null, "NativeBlock472Vtable", 8);
    internal static void* NativeBlock482Vtable => NativeStandIn.Part(null, "NativeBlock482Vtable", 8);
    internal static void* NativeBlock51Vtable => NativeStandIn.Part(null, "NativeBlock51Vtable", 8);
    internal static void* NativeBlock522Vtable => NativeStandIn.Part(null, "NativeBlock522Vtable", 8);
    internal static void* NativeBlock532Vtable => NativeStandIn.Part(null, "NativeBlock532Vtable", 8);
    internal static void* NativeBlock542Vtable => NativeStandIn.Part(null, "NativeBlock542Vtable", 8);
    internal static void* NativeBlock552Vtable => NativeStandIn.Part(null, "NativeBlock552Vtable", 8);
    internal static void* NativeBlock56Vtable => NativeStandIn.Part(null, "NativeBlock56Vtable", 8);
    internal static void* NativeBlock57Vtable => NativeStandIn.Part(null, "NativeBlock57Vtable", 8);
    internal static void* NativeBlock582Vtable => NativeStandIn.Part(null, "NativeBlock582Vtable", 8);
    internal static void* NativeBlock592Vtable => NativeStandIn.Part(null, "NativeBlock592Vtable", 8);
    internal static void* NativeBlock602Vtable => NativeStandIn.Part(null, "NativeBlock602Vtable", 8);
    internal static void* NativeBlock612Vtable => NativeStandIn.Part(null, "NativeBlock612Vtable", 8);
    internal static void* NativeBlock622Vtable => NativeStandIn.Part(null, "NativeBlock622Vtable", 8);
    internal static void* NativeBlock632Vtable => NativeStandIn.Part(null, "NativeBlock632Vtable", 8);
    internal static void* NativeBlock642Vtable => NativeStandIn.Part(null, "NativeBlock642Vtable", 8);
    internal static void* NativeBlock652Vtable => NativeStandIn.Part(null, "NativeBlock652Vtable", 8);
    internal static void* NativeBlock662Vtable => NativeStandIn.Part(null, "NativeBlock662Vtable", 8);
    internal static void* NativeBlock692Vtable => NativeStandIn.Part(null, "NativeBlock692Vtable", 8);
    internal static void* NativeBlock702Vtable => NativeStandIn.Part(null, "NativeBlock702Vtable", 8);
    internal static void* NativeBlock712Vtable => NativeStandIn.Part(null, "NativeBlock712Vtable", 8);
    internal static void* NativeBlock77InterfaceTable => NativeStandIn.Part(null, "NativeBlock77InterfaceTable", 8);
    internal static void* NativeBlock78InterfaceTable => NativeStandIn.Part(null, "NativeBlock78InterfaceTable", 8);
    internal static void* NativeBlock792InterfaceTable => NativeStandIn.Part(null, "NativeBlock792InterfaceTable", 8);
    internal static void* NativeBlock80InterfaceTable => NativeStandIn.Part(null, "NativeBlock80InterfaceTable", 8);
    internal static void* NativeBlock812InterfaceTable => NativeStandIn.Part(null, "NativeBlock812InterfaceTable", 8);
    internal static void* NativeBlock822InterfaceTable => NativeStandIn.Part(null, "NativeBlock822InterfaceTable", 8);
    internal static void* NativeBlock842InterfaceTable => NativeStandIn.Part(null, "NativeBlock842InterfaceTable", 8);
    internal static void* NativeBlock86InterfaceTable => NativeStandIn.Part(null, "NativeBlock86InterfaceTable", 8);
    internal static void* PreviewWrapperInterfaceTable => NativeStandIn.Part(null, "PreviewWrapperInterfaceTable", 8);
    internal static void* ThumbnailsWrapperInterfaceTable => NativeStandIn.Part(null, "ThumbnailsWrapperInterfaceTable", 8);
    internal static void* UndoableActionWrapperVtable => NativeStandIn.Part(null, "UndoableActionWrapperVtable", 8);
}
