/*
 * Supplies Module1 with small native-memory helpers for a family of interop structures. It holds
 * placement allocation overloads that return the caller's own address, matching placement deletes
 * with empty bodies, empty release hooks, cast hooks and handle getters. It also holds
 * destructor-style Free routines, each of which runs one cleanup call on its instance and then,
 * only when bit 0 of flags is set, passes the pointer to the two-argument delete, so cleanup
 * always comes before freeing. Every cast hook answers false, and each handle getter ignores its
 * instance and returns one module-level value. Coordinate factories, enum-to-tag casts, an
 * identity function and a rectangle reader complete the set.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Placement allocation returns _Where untouched, so the object lands in storage the caller
    /// already holds. Neither size nor tag is read. The tag's type only selects this overload among
    /// the several PlacementNew versions in the class, and nothing checks that _Where really has
    /// size bytes available.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, ca.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// The release hook for BufferDescriptor has an empty body. Calling it leaves the instance and
    /// its memory exactly as they were, so responsibility for that memory stays wherever it was
    /// before the call.
    /// </summary>
    internal static unsafe void ReleaseDxh(Jaltevio.Interop.Template.BufferDescriptor* instance)
    {
    }
    /// <summary>
    /// This cast hook reports failure for any requested type. It writes neither *result nor
    /// *fastCast, so callers must test the returned bool and must not read those outputs after a
    /// false answer. The U1 attribute marshals the bool as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToDxs(Jaltevio.Interop.Template.NativeBlock292* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Returns the module-level value tps without touching instance. Every NativeBlock292 pointer
    /// therefore yields the same handle, and a null pointer does too, because it is never
    /// dereferenced.
    /// </summary>
    internal static unsafe void* GetHandleDxs(Jaltevio.Interop.Template.NativeBlock292* instance)
    {
    return tps;
    }
    /// <summary>
    /// The release hook for QueueState does nothing: no field is reset and no memory is returned.
    /// </summary>
    internal static unsafe void ReleaseDxg(Jaltevio.Interop.Template.QueueState* instance)
    {
    }
    /// <summary>
    /// The NativeBlock31 cast hook answers false for any type and leaves both output pointers
    /// unwritten, like the other TryCastTo methods.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToDxt(Jaltevio.Interop.Template.NativeBlock31* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// The NativeBlock31 handle is always the shared field tpp, whichever instance is passed.
    /// </summary>
    internal static unsafe void* GetHandleDxt(Jaltevio.Interop.Template.NativeBlock31* instance)
    {
    return tpp;
    }
    /// <summary>
    /// The release hook for QueueHeader is empty, so calling it has no observable effect.
    /// </summary>
    internal static unsafe void ReleaseDxf(Jaltevio.Interop.Template.QueueHeader* instance)
    {
    }
    /// <summary>
    /// The NativeBlock302 cast hook returns false, so an interface cannot be obtained from this
    /// block through this route.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToDxv(Jaltevio.Interop.Template.NativeBlock302* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Returns tpm for any NativeBlock302 pointer, null included, since the argument is never read.
    /// </summary>
    internal static unsafe void* GetHandleDxv(Jaltevio.Interop.Template.NativeBlock302* instance)
    {
    return tpm;
    }
    /// <summary>
    /// Destructor-style routine that runs brrc on the instance, then frees the block only if bit 0
    /// of flags is set, and returns the original pointer in both cases. For example, flags 1 or 3
    /// run cleanup and then delete, while flags 0 or 2 run cleanup only and leave the storage
    /// allocated for its holder to reuse or free.
    /// </summary>
    internal static unsafe void* FreeDxz(Jaltevio_.System.Template.ShadowPacket* instance, uint flags)
    {
        // Cleanup comes first so that brrc receives a pointer to live memory. If the delete ran
        // first, brrc would be handed freed storage.
        brrc(instance);
        // Only the lowest bit is tested. Higher bits make no difference here, so 2 behaves like 0
        // and 3 behaves like 1.
        if ((flags & 1u) != 0u)
        {
            // Passes the byte count 48 along with the pointer. Every Free routine in this class
            // passes 48, except FreeAal, which passes 8.
            delete((void *)(instance), 48);
        }
        // When bit 0 was set, the returned address no longer refers to live storage. Callers may
        // compare it but must not dereference it.
        return (void *)(instance);
    }
    /// <summary>
    /// Runs the same cleanup-then-optional-free sequence for ShadowNode, with brrb as the cleanup
    /// step.
    /// </summary>
    internal static unsafe void* FreeDya(Jaltevio_.System.Template.ShadowNode* instance, uint flags)
    {
        brrb(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles ShadowRegistry: brra cleans up, and the 48-byte delete follows only for odd flags.
    /// </summary>
    internal static unsafe void* FreeDyb(Jaltevio_.System.Template.ShadowRegistry* instance, uint flags)
    {
        brra(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles ShadowQueue with brqz. With flags 0 the instance is cleaned up, but its storage
    /// stays allocated.
    /// </summary>
    internal static unsafe void* FreeDyc(Jaltevio_.System.Template.ShadowQueue* instance, uint flags)
    {
        brqz(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles ShadowMarker with brqy and returns the incoming pointer whether or not it was freed.
    /// </summary>
    internal static unsafe void* FreeDyd(Jaltevio_.System.Template.ShadowMarker* instance, uint flags)
    {
        brqy(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles ShadowManifest with brqx, in the same order as the others: cleanup first, then the
    /// conditional free.
    /// </summary>
    internal static unsafe void* FreeDye(Jaltevio_.System.Template.ShadowManifest* instance, uint flags)
    {
        brqx(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Placement delete paired with the PlacementNew overload that takes the same bp tag type. Its
    /// empty body releases nothing, matching an allocation that only handed back the caller's
    /// address.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, bp.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// Returns the caller's address unchanged, exactly like the other PlacementNew overloads. The
    /// bp tag type picks this one.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, bp.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// Builds a new Coordinates for the given axes and returns it through ICoordinates. Each call
    /// creates a fresh object, so two calls with the same axes do not share state.
    /// </summary>
    internal static Jaltevio.Geometry.ICoordinates CreateCoordinates(Jaltevio.Geometry.AxisEnum axes)
    {
    return new Jaltevio.Geometry.Coordinates(axes);
    }
    /// <summary>
    /// Builds a CoordinatesF from the same axes argument and returns it as ICoordinatesF. Callers
    /// pick the variant by which factory they call.
    /// </summary>
    internal static Jaltevio.Geometry.ICoordinatesF CreateCoordinatesF(Jaltevio.Geometry.AxisEnum axes)
    {
    return new Jaltevio.Geometry.CoordinatesF(axes);
    }
    /// <summary>
    /// Builds a CoordinatesD and returns it as ICoordinatesD. The axes value is forwarded as is,
    /// with no validation in this method.
    /// </summary>
    internal static Jaltevio.Geometry.ICoordinatesD CreateCoordinatesD(Jaltevio.Geometry.AxisEnum axes)
    {
    return new Jaltevio.Geometry.CoordinatesD(axes);
    }
    /// <summary>
    /// The release hook for QueueInfo does nothing.
    /// </summary>
    internal static unsafe void ReleaseDyp(Jaltevio.Interop.Template.QueueInfo* instance)
    {
    }
    /// <summary>
    /// The NativeBlock32 cast hook returns false and writes neither output.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToDyy(Jaltevio.Interop.Template.NativeBlock32* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Hands back the shared uec for every NativeBlock32, without reading the instance.
    /// </summary>
    internal static unsafe void* GetHandleDyy(Jaltevio.Interop.Template.NativeBlock32* instance)
    {
    return uec;
    }
    /// <summary>
    /// The release hook for QueueMap has no effect on the instance.
    /// </summary>
    internal static unsafe void ReleaseDyo(Jaltevio.Interop.Template.QueueMap* instance)
    {
    }
    /// <summary>
    /// The NativeBlock36 cast hook returns false for any type, so *result must not be used
    /// afterwards.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToDza(Jaltevio.Interop.Template.NativeBlock36* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Every NativeBlock36 maps to the same handle, udz.
    /// </summary>
    internal static unsafe void* GetHandleDza(Jaltevio.Interop.Template.NativeBlock36* instance)
    {
    return udz;
    }
    /// <summary>
    /// The QueueChunk release hook is empty.
    /// </summary>
    internal static unsafe void ReleaseDyn(Jaltevio.Interop.Template.QueueChunk* instance)
    {
    }
    /// <summary>
    /// The NativeBlock34 cast hook refuses every type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToDzc(Jaltevio.Interop.Template.NativeBlock34* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Returns udw regardless of the NativeBlock34 passed in.
    /// </summary>
    internal static unsafe void* GetHandleDzc(Jaltevio.Interop.Template.NativeBlock34* instance)
    {
    return udw;
    }
    /// <summary>
    /// Handles ShadowSignal: brsu cleans up, then the 48-byte delete follows only when flags has
    /// bit 0 set.
    /// </summary>
    internal static unsafe void* FreeDzg(Jaltevio_.System.Template.ShadowSignal* instance, uint flags)
    {
        brsu(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles ShadowSession with brst, keeping the same cleanup-before-free order.
    /// </summary>
    internal static unsafe void* FreeDzh(Jaltevio_.System.Template.ShadowSession* instance, uint flags)
    {
        brst(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles ShadowToken with brss. The returned pointer equals the argument in both outcomes.
    /// </summary>
    internal static unsafe void* FreeDzi(Jaltevio_.System.Template.ShadowToken* instance, uint flags)
    {
        brss(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles ShadowSpool with brsr. With flags 0 only the cleanup runs.
    /// </summary>
    internal static unsafe void* FreeDzj(Jaltevio_.System.Template.ShadowSpool* instance, uint flags)
    {
        brsr(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles ShadowSegment with brsq, followed by the conditional 48-byte delete.
    /// </summary>
    internal static unsafe void* FreeDzk(Jaltevio_.System.Template.ShadowSegment* instance, uint flags)
    {
        brsq(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles ShadowRelay with brsp. After an odd flags value the returned pointer must not be
    /// dereferenced.
    /// </summary>
    internal static unsafe void* FreeDzl(Jaltevio_.System.Template.ShadowRelay* instance, uint flags)
    {
        brsp(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// The placement delete for the hs tag type has an empty body and leaves the memory untouched.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, hs.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// This PlacementNew is selected by the hs tag and simply returns _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, hs.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// The release hook for NativeTemplateRecord14 does nothing.
    /// </summary>
    internal static unsafe void ReleaseDzv(Jaltevio.Interop.Template.NativeTemplateRecord14* instance)
    {
    }
    /// <summary>
    /// The NativeBlock35 cast hook answers false without writing either output.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToDzz(Jaltevio.Interop.Template.NativeBlock35* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Returns uoz for any NativeBlock35.
    /// </summary>
    internal static unsafe void* GetHandleDzz(Jaltevio.Interop.Template.NativeBlock35* instance)
    {
    return uoz;
    }
    /// <summary>
    /// The NativeTemplateRecord15 release hook is empty.
    /// </summary>
    internal static unsafe void ReleaseDzu(Jaltevio.Interop.Template.NativeTemplateRecord15* instance)
    {
    }
    /// <summary>
    /// The NativeBlock37 cast hook always returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToEaa(Jaltevio.Interop.Template.NativeBlock37* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// The NativeBlock37 handle is the shared uow.
    /// </summary>
    internal static unsafe void* GetHandleEaa(Jaltevio.Interop.Template.NativeBlock37* instance)
    {
    return uow;
    }
    /// <summary>
    /// The NativeTemplateRecord13 release hook has no effect.
    /// </summary>
    internal static unsafe void ReleaseDzt(Jaltevio.Interop.Template.NativeTemplateRecord13* instance)
    {
    }
    /// <summary>
    /// The NativeBlock33 cast hook always returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToEab(Jaltevio.Interop.Template.NativeBlock33* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Returns uot without reading the NativeBlock33 pointer.
    /// </summary>
    internal static unsafe void* GetHandleEab(Jaltevio.Interop.Template.NativeBlock33* instance)
    {
    return uot;
    }
    /// <summary>
    /// Handles SecondaryHeader: brvc cleans up, then the block is freed if bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* FreeEac(Jaltevio_.System.Template.SecondaryHeader* instance, uint flags)
    {
        brvc(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles SecondaryJournal with brvb, using the same flag test and 48-byte delete.
    /// </summary>
    internal static unsafe void* FreeEad(Jaltevio_.System.Template.SecondaryJournal* instance, uint flags)
    {
        brvb(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles SecondaryIndex with brva and returns the original pointer.
    /// </summary>
    internal static unsafe void* FreeEae(Jaltevio_.System.Template.SecondaryIndex* instance, uint flags)
    {
        brva(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// The placement delete for the iy tag type does nothing.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, iy.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// This PlacementNew is selected by the iy tag and returns _Where unchanged.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, iy.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// The QueueEntry release hook is empty.
    /// </summary>
    internal static unsafe void ReleaseEak(Jaltevio.Interop.Template.QueueEntry* instance)
    {
    }
    /// <summary>
    /// The NativeBlock38 cast hook refuses every type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToEap(Jaltevio.Interop.Template.NativeBlock38* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Every NativeBlock38 maps to vaj.
    /// </summary>
    internal static unsafe void* GetHandleEap(Jaltevio.Interop.Template.NativeBlock38* instance)
    {
    return vaj;
    }
    /// <summary>
    /// Handles AudioHeader: brvn cleans up, then the block is deleted for odd flags.
    /// </summary>
    internal static unsafe void* FreeEas(Jaltevio_.System.Template.AudioHeader* instance, uint flags)
    {
        brvn(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles ShadowVector with brvm, keeping cleanup ahead of any free.
    /// </summary>
    internal static unsafe void* FreeEat(Jaltevio_.System.Template.ShadowVector* instance, uint flags)
    {
        brvm(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// The placement delete for the bv tag type has an empty body.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, bv.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// This PlacementNew is selected by the bv tag and passes the address through.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, bv.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// The QueueLayout release hook does nothing.
    /// </summary>
    internal static unsafe void ReleaseEbg(Jaltevio.Interop.Template.QueueLayout* instance)
    {
    }
    /// <summary>
    /// The NativeBlock392 cast hook always returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToEbh(Jaltevio.Interop.Template.NativeBlock392* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Returns the shared vfm for any NativeBlock392.
    /// </summary>
    internal static unsafe void* GetHandleEbh(Jaltevio.Interop.Template.NativeBlock392* instance)
    {
    return vfm;
    }
    /// <summary>
    /// Handles Block48A07 with brvv. The cleanup names do not follow the order of the Free methods
    /// (FreeEbl uses brvx, FreeEbm uses brvw), so a new Free routine copied from a neighbour needs
    /// both its type and its cleanup call changed.
    /// </summary>
    internal static unsafe void* FreeEbk(Jaltevio_.System.Template.Block48A07* instance, uint flags)
    {
        brvv(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles AudioBuffer with brvx, then the conditional 48-byte delete.
    /// </summary>
    internal static unsafe void* FreeEbl(Jaltevio_.System.Template.AudioBuffer* instance, uint flags)
    {
        brvx(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles AudioRecord with brvw and returns the incoming pointer.
    /// </summary>
    internal static unsafe void* FreeEbm(Jaltevio_.System.Template.AudioRecord* instance, uint flags)
    {
        brvw(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// The placement delete for the ef tag type leaves memory alone.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, ef.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// This PlacementNew is selected by the ef tag and returns _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, ef.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// Reinterprets the value as the tag enum by its underlying number. For example, a kernel value
    /// whose number is 2 becomes the tag whose number is 2. There is no range check, so an
    /// undefined number passes through unchanged, and the mapping only holds while both enums keep
    /// matching numbers.
    /// </summary>
    internal static Jaltevio_.Geometry.PredefinedKernelEnumTag KernelEnumToTag(Jaltevio.Geometry.PredefinedKernelEnum value)
    {
    return (Jaltevio_.Geometry.PredefinedKernelEnumTag)(value);
    }
    /// <summary>
    /// The QueueDescriptor release hook is empty.
    /// </summary>
    internal static unsafe void ReleaseEbr(Jaltevio.Interop.Template.QueueDescriptor* instance)
    {
    }
    /// <summary>
    /// The NativeBlock402 cast hook answers false for any type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToEbu(Jaltevio.Interop.Template.NativeBlock402* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Returns vli no matter which NativeBlock402 is passed.
    /// </summary>
    internal static unsafe void* GetHandleEbu(Jaltevio.Interop.Template.NativeBlock402* instance)
    {
    return vli;
    }
    /// <summary>
    /// Views the ald pointer as an AnyHolderBase pointer and passes it to bpun. The same call shape
    /// is used by the release methods for ale, alf, all and bug.
    /// </summary>
    internal static unsafe void ReleaseHolderAld(Jaltevio_.System.Detail.ald* instance)
    {
        bpun((Jaltevio_.System.Detail.AnyHolderBase *)(instance));
    }
    /// <summary>
    /// Handles AudioSlot with brwl, then frees it only when flags has bit 0 set.
    /// </summary>
    internal static unsafe void* FreeEbw(Jaltevio_.System.Template.AudioSlot* instance, uint flags)
    {
        brwl(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles AudioNode with brwk and returns the original pointer.
    /// </summary>
    internal static unsafe void* FreeEbx(Jaltevio_.System.Template.AudioNode* instance, uint flags)
    {
        brwk(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// The placement delete for the ez tag type does nothing.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, ez.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// This PlacementNew is selected by the ez tag and returns the given address.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, ez.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// The NativeBlock412 cast hook always returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToEbz(Jaltevio.Interop.Template.NativeBlock412* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Returns voy for any NativeBlock412.
    /// </summary>
    internal static unsafe void* GetHandleEbz(Jaltevio.Interop.Template.NativeBlock412* instance)
    {
    return voy;
    }
    /// <summary>
    /// The placement delete for the ey tag type has an empty body.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, ey.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// This PlacementNew is selected by the ey tag and returns _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, ey.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// Casts the neighbourhood-graph value to its tag by number, with no check. An out-of-range
    /// number becomes an equally out-of-range tag.
    /// </summary>
    internal static Jaltevio_.Geometry.PredefinedNgbGraphEnumTag NgbGraphEnumToTag(Jaltevio.Geometry.PredefinedNgbGraphEnum value)
    {
    return (Jaltevio_.Geometry.PredefinedNgbGraphEnumTag)(value);
    }
    /// <summary>
    /// The NativeTemplateRecord16 release hook is empty.
    /// </summary>
    internal static unsafe void ReleaseEcb(Jaltevio.Interop.Template.NativeTemplateRecord16* instance)
    {
    }
    /// <summary>
    /// The NativeBlock422 cast hook refuses every type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToEcd(Jaltevio.Interop.Template.NativeBlock422* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Every NativeBlock422 yields vsb.
    /// </summary>
    internal static unsafe void* GetHandleEcd(Jaltevio.Interop.Template.NativeBlock422* instance)
    {
    return vsb;
    }
    /// <summary>
    /// Handles SecondaryKernel with brww, then the conditional 48-byte delete.
    /// </summary>
    internal static unsafe void* FreeEce(Jaltevio_.System.Template.SecondaryKernel* instance, uint flags)
    {
        brww(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Passes the ale holder to bpun through the shared AnyHolderBase pointer type.
    /// </summary>
    internal static unsafe void ReleaseHolderAle(Jaltevio_.System.Detail.ale* instance)
    {
        bpun((Jaltevio_.System.Detail.AnyHolderBase *)(instance));
    }
    /// <summary>
    /// The placement delete for the an tag type does nothing.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, an.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// This PlacementNew is selected by the an tag and returns _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, an.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// Casts the lookup-table enum to its tag by underlying number, like the other EnumToTag
    /// helpers, with no validation.
    /// </summary>
    internal static Jaltevio_.Geometry.PredefinedNgbLUTEnumTag NgbLutEnumToTag(Jaltevio.Geometry.PredefinedNgbLUTEnum value)
    {
    return (Jaltevio_.Geometry.PredefinedNgbLUTEnumTag)(value);
    }
    /// <summary>
    /// The TableHeader release hook is empty.
    /// </summary>
    internal static unsafe void ReleaseEch(Jaltevio.Interop.Template.TableHeader* instance)
    {
    }
    /// <summary>
    /// The NativeBlock43 cast hook always returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToEck(Jaltevio.Interop.Template.NativeBlock43* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Returns vxx without reading the NativeBlock43.
    /// </summary>
    internal static unsafe void* GetHandleEck(Jaltevio.Interop.Template.NativeBlock43* instance)
    {
    return vxx;
    }
    /// <summary>
    /// Passes the alf holder to bpun through the AnyHolderBase pointer type.
    /// </summary>
    internal static unsafe void ReleaseHolderAlf(Jaltevio_.System.Detail.alf* instance)
    {
        bpun((Jaltevio_.System.Detail.AnyHolderBase *)(instance));
    }
    /// <summary>
    /// Handles ColorRecord with brxm, then frees it for odd flags.
    /// </summary>
    internal static unsafe void* FreeEcm(Jaltevio_.System.Template.ColorRecord* instance, uint flags)
    {
        brxm(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles ColorHeader with brxl and returns the original address.
    /// </summary>
    internal static unsafe void* FreeEcn(Jaltevio_.System.Template.ColorHeader* instance, uint flags)
    {
        brxl(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Returns its argument unchanged. For example, 0 gives 0 and uint.MaxValue gives
    /// uint.MaxValue, with no conversion or masking.
    /// </summary>
    internal static uint Identity2(uint value)
    {
    return value;
    }
    /// <summary>
    /// The placement delete for the eg tag type is empty.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, eg.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// This PlacementNew is selected by the eg tag and passes _Where through.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, eg.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// The NativeBlock44 cast hook answers false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToEcp(Jaltevio.Interop.Template.NativeBlock44* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Returns wbm for any NativeBlock44.
    /// </summary>
    internal static unsafe void* GetHandleEcp(Jaltevio.Interop.Template.NativeBlock44* instance)
    {
    return wbm;
    }
    /// <summary>
    /// The placement delete for the gc tag type does nothing.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, gc.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// This PlacementNew is selected by the gc tag and returns _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, gc.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// The NativeBlock45 cast hook always returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToEcr(Jaltevio.Interop.Template.NativeBlock45* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Every NativeBlock45 maps to wdw.
    /// </summary>
    internal static unsafe void* GetHandleEcr(Jaltevio.Interop.Template.NativeBlock45* instance)
    {
    return wdw;
    }
    /// <summary>
    /// The placement delete for the fh tag type has an empty body.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, fh.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// This PlacementNew is selected by the fh tag and returns _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, fh.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// Casts the structuring-element enum to its tag by number. Values keep their numbers exactly,
    /// undefined ones included.
    /// </summary>
    internal static Jaltevio_.Geometry.PredefinedStructuringElementEnumTag StructuringElementEnumToTag(Jaltevio.Geometry.PredefinedStructuringElementEnum value)
    {
    return (Jaltevio_.Geometry.PredefinedStructuringElementEnumTag)(value);
    }
    /// <summary>
    /// The NativeTemplateRecord20 release hook does nothing.
    /// </summary>
    internal static unsafe void ReleaseEda(Jaltevio.Interop.Template.NativeTemplateRecord20* instance)
    {
    }
    /// <summary>
    /// The NativeBlock49 cast hook refuses every type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToEdb(Jaltevio.Interop.Template.NativeBlock49* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Returns wir regardless of the NativeBlock49 passed.
    /// </summary>
    internal static unsafe void* GetHandleEdb(Jaltevio.Interop.Template.NativeBlock49* instance)
    {
    return wir;
    }
    /// <summary>
    /// The only Free routine in this class that passes 8 rather than 48 to delete. Otherwise it
    /// follows the same pattern: boyc cleanup, then a free only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* FreeAal(Jaltevio_.System.Template.NativeHandle36* instance, uint flags)
    {
        boyc(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 8);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles SecondaryNode with bryo, then the conditional 48-byte delete.
    /// </summary>
    internal static unsafe void* FreeEdf(Jaltevio_.System.Template.SecondaryNode* instance, uint flags)
    {
        bryo(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Passes the all holder to bpun via the AnyHolderBase pointer type.
    /// </summary>
    internal static unsafe void ReleaseHolderAll(Jaltevio_.System.Detail.all* instance)
    {
        bpun((Jaltevio_.System.Detail.AnyHolderBase *)(instance));
    }
    /// <summary>
    /// Handles PrimaryToken with bryq and returns the incoming pointer.
    /// </summary>
    internal static unsafe void* FreeEdh(Jaltevio_.System.Template.PrimaryToken* instance, uint flags)
    {
        bryq(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles PrimarySpool with bryp, keeping the same cleanup-then-free order.
    /// </summary>
    internal static unsafe void* FreeEdi(Jaltevio_.System.Template.PrimarySpool* instance, uint flags)
    {
        bryp(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// The placement delete for the fq tag type does nothing.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, fq.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// This PlacementNew is selected by the fq tag and returns _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, fq.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// The SlotDescriptor release hook is empty.
    /// </summary>
    internal static unsafe void ReleaseEdo(Jaltevio.Interop.Template.SlotDescriptor* instance)
    {
    }
    /// <summary>
    /// The NativeBlock75 cast hook always returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToEdt(Jaltevio.Interop.Template.NativeBlock75* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Every NativeBlock75 yields wpq.
    /// </summary>
    internal static unsafe void* GetHandleEdt(Jaltevio.Interop.Template.NativeBlock75* instance)
    {
    return wpq;
    }
    /// <summary>
    /// Handles LedgerBuffer with brzf, then frees it for odd flags.
    /// </summary>
    internal static unsafe void* FreeEdv(Jaltevio_.System.Template.LedgerBuffer* instance, uint flags)
    {
        brzf(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles LedgerRecord with brze and returns the original pointer.
    /// </summary>
    internal static unsafe void* FreeEdw(Jaltevio_.System.Template.LedgerRecord* instance, uint flags)
    {
        brze(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// The placement delete for the fb tag type leaves memory alone.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, fb.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// This PlacementNew is selected by the fb tag and returns _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, fb.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// The NativeTemplateRecord22 release hook is empty.
    /// </summary>
    internal static unsafe void ReleaseEeb(Jaltevio.Interop.Template.NativeTemplateRecord22* instance)
    {
    }
    /// <summary>
    /// The NativeBlock76 cast hook refuses every type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToEed(Jaltevio.Interop.Template.NativeBlock76* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Returns wtp for any NativeBlock76.
    /// </summary>
    internal static unsafe void* GetHandleEed(Jaltevio.Interop.Template.NativeBlock76* instance)
    {
    return wtp;
    }
    /// <summary>
    /// Handles SecondaryQueue with brzo, followed by the conditional 48-byte delete.
    /// </summary>
    internal static unsafe void* FreeEeg(Jaltevio_.System.Template.SecondaryQueue* instance, uint flags)
    {
        brzo(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// The placement delete for the em tag type does nothing.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, em.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// This PlacementNew is selected by the em tag and returns _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, em.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// The four reads fill Rectangle's constructor in the order X, Y, Width, Height, and C#
    /// evaluates them left to right: brzv gives X, brzu gives Y, brzt gives Width and brzs gives
    /// Height. For example, reads of 10, 20, 30 and 40 give a rectangle whose Right is 40 and whose
    /// Bottom is 60. Rectangle is a struct, so later changes to the record do not reach the
    /// returned value.
    /// </summary>
    internal static unsafe Rectangle ReadRectangle(Jaltevio_.Drawing.Template.IntRecord16* rectangle)
    {
    Rectangle result = new Rectangle(brzv(rectangle), brzu(rectangle), brzt(rectangle), brzs(rectangle));
    return result;
    }
    /// <summary>
    /// The IndexInfo release hook is empty.
    /// </summary>
    internal static unsafe void ReleaseEex(Jaltevio.Interop.Template.IndexInfo* instance)
    {
    }
    /// <summary>
    /// The NativeBlock62 cast hook always returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToEey(Jaltevio.Interop.Template.NativeBlock62* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Returns xbh regardless of the NativeBlock62.
    /// </summary>
    internal static unsafe void* GetHandleEey(Jaltevio.Interop.Template.NativeBlock62* instance)
    {
    return xbh;
    }
    /// <summary>
    /// Handles Block48A30 with bsbj, then frees it for odd flags.
    /// </summary>
    internal static unsafe void* FreeEfa(Jaltevio_.System.Template.Block48A30* instance, uint flags)
    {
        bsbj(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles Block48A31 with bsbi and returns the incoming pointer.
    /// </summary>
    internal static unsafe void* FreeEfb(Jaltevio_.System.Template.Block48A31* instance, uint flags)
    {
        bsbi(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles Block48A32 with bsbh, running cleanup before the optional delete.
    /// </summary>
    internal static unsafe void* FreeEfc(Jaltevio_.System.Template.Block48A32* instance, uint flags)
    {
        bsbh(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Passes the bug holder to bpun through the shared AnyHolderBase pointer type.
    /// </summary>
    internal static unsafe void ReleaseHolderBug(Jaltevio_.System.Detail.bug* instance)
    {
        bpun((Jaltevio_.System.Detail.AnyHolderBase *)(instance));
    }
    /// <summary>
    /// Handles GlyphRecord with bsbo, then the conditional 48-byte delete.
    /// </summary>
    internal static unsafe void* FreeEfd(Jaltevio_.System.Template.GlyphRecord* instance, uint flags)
    {
        bsbo(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles GlyphHeader with bsbn and returns the original address.
    /// </summary>
    internal static unsafe void* FreeEfe(Jaltevio_.System.Template.GlyphHeader* instance, uint flags)
    {
        bsbn(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// The placement delete for the db tag type has an empty body.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, db.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// This PlacementNew is selected by the db tag and returns _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, db.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// The IndexChunk release hook does nothing.
    /// </summary>
    internal static unsafe void ReleaseEfw(Jaltevio.Interop.Template.IndexChunk* instance)
    {
    }
    /// <summary>
    /// The NativeBlock63 cast hook refuses every type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToEfx(Jaltevio.Interop.Template.NativeBlock63* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Every NativeBlock63 maps to xjf.
    /// </summary>
    internal static unsafe void* GetHandleEfx(Jaltevio.Interop.Template.NativeBlock63* instance)
    {
    return xjf;
    }
    /// <summary>
    /// Handles Block48A33 with bscv, freeing it only for odd flags.
    /// </summary>
    internal static unsafe void* FreeEfz(Jaltevio_.System.Template.Block48A33* instance, uint flags)
    {
        bscv(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles Block48A34 with bscu, in the usual cleanup-then-free order.
    /// </summary>
    internal static unsafe void* FreeEga(Jaltevio_.System.Template.Block48A34* instance, uint flags)
    {
        bscu(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles Block48A35 with bsct and returns the incoming pointer.
    /// </summary>
    internal static unsafe void* FreeEgb(Jaltevio_.System.Template.Block48A35* instance, uint flags)
    {
        bsct(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles GlyphNode with bscx, then the conditional 48-byte delete.
    /// </summary>
    internal static unsafe void* FreeEgc(Jaltevio_.System.Template.GlyphNode* instance, uint flags)
    {
        bscx(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles GlyphBuffer with bscw. With flags 0 the storage stays allocated.
    /// </summary>
    internal static unsafe void* FreeEgd(Jaltevio_.System.Template.GlyphBuffer* instance, uint flags)
    {
        bscw(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// The placement delete for the bc tag type does nothing.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, bc.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// This PlacementNew is selected by the bc tag and returns _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, bc.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// The IndexMap release hook is empty.
    /// </summary>
    internal static unsafe void ReleaseEgt(Jaltevio.Interop.Template.IndexMap* instance)
    {
    }
    /// <summary>
    /// The NativeBlock64 cast hook always returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToEgu(Jaltevio.Interop.Template.NativeBlock64* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Returns xqk for any NativeBlock64.
    /// </summary>
    internal static unsafe void* GetHandleEgu(Jaltevio.Interop.Template.NativeBlock64* instance)
    {
    return xqk;
    }
    /// <summary>
    /// Handles Block48A36 with bsdz, then frees it for odd flags.
    /// </summary>
    internal static unsafe void* FreeEgw(Jaltevio_.System.Template.Block48A36* instance, uint flags)
    {
        bsdz(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles Block48A37 with bsdy and returns the original pointer.
    /// </summary>
    internal static unsafe void* FreeEgx(Jaltevio_.System.Template.Block48A37* instance, uint flags)
    {
        bsdy(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles Block48A38 with bsdx, keeping cleanup ahead of the delete.
    /// </summary>
    internal static unsafe void* FreeEgy(Jaltevio_.System.Template.Block48A38* instance, uint flags)
    {
        bsdx(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles HeapHeader with bseb, then the conditional 48-byte delete.
    /// </summary>
    internal static unsafe void* FreeEgz(Jaltevio_.System.Template.HeapHeader* instance, uint flags)
    {
        bseb(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles GlyphSlot with bsea. The returned pointer is only safe to dereference when bit 0 was
    /// clear.
    /// </summary>
    internal static unsafe void* FreeEha(Jaltevio_.System.Template.GlyphSlot* instance, uint flags)
    {
        bsea(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// The placement delete for the dm tag type has an empty body.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, dm.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// This PlacementNew is selected by the dm tag and returns _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, dm.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// The IndexEntry release hook does nothing.
    /// </summary>
    internal static unsafe void ReleaseEhp(Jaltevio.Interop.Template.IndexEntry* instance)
    {
    }
    /// <summary>
    /// The NativeBlock65 cast hook refuses every type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryCastToEhq(Jaltevio.Interop.Template.NativeBlock65* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
    {
    return false;
    }
    /// <summary>
    /// Every NativeBlock65 yields xxo.
    /// </summary>
    internal static unsafe void* GetHandleEhq(Jaltevio.Interop.Template.NativeBlock65* instance)
    {
    return xxo;
    }
    /// <summary>
    /// Handles Block48A39 with bsfd, then frees it for odd flags.
    /// </summary>
    internal static unsafe void* FreeEhs(Jaltevio_.System.Template.Block48A39* instance, uint flags)
    {
        bsfd(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles Block48A40 with bsfc and returns the incoming pointer.
    /// </summary>
    internal static unsafe void* FreeEht(Jaltevio_.System.Template.Block48A40* instance, uint flags)
    {
        bsfc(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles Block48A41 with bsfb, in the usual cleanup-then-free order.
    /// </summary>
    internal static unsafe void* FreeEhu(Jaltevio_.System.Template.Block48A41* instance, uint flags)
    {
        bsfb(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles HeapBuffer with bsff, then the conditional 48-byte delete.
    /// </summary>
    internal static unsafe void* FreeEhv(Jaltevio_.System.Template.HeapBuffer* instance, uint flags)
    {
        bsff(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// Handles HeapRecord with bsfe. Flags 2 leaves the block allocated, just as flags 0 does.
    /// </summary>
    internal static unsafe void* FreeEhw(Jaltevio_.System.Template.HeapRecord* instance, uint flags)
    {
        bsfe(instance);
        if ((flags & 1u) != 0u)
        {
            delete((void *)(instance), 48);
        }
        return (void *)(instance);
    }
    /// <summary>
    /// The placement delete for the fn tag type leaves memory alone.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, fn.__clr_placement_new_t tag)
    {
    }
    /// <summary>
    /// This PlacementNew is selected by the fn tag and returns _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, fn.__clr_placement_new_t tag)
    {
    return _Where;
    }
    /// <summary>
    /// The IndexLayout release hook is empty, so calling it changes nothing.
    /// </summary>
    internal static unsafe void ReleaseEio(Jaltevio.Interop.Template.IndexLayout* instance)
    {
    }
}
