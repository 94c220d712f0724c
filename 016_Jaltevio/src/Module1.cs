/*
 * Converts values between native memory layouts and managed .NET types. Destroy helpers run a
 * per-type teardown helper on a native object and, when bit 0 of the flags argument is set, free a
 * fixed byte count through Module1.delete. Array converters read an element count, size a managed
 * array from it, then walk the native elements from last to first and convert each into the
 * matching index. Handle helpers keep a GCHandle's value as a 64-bit integer in a native slot: an
 * Alloc method fills the slot, Get and Set methods read it back, and a Free method releases the
 * handle and zeroes the slot. Enum converters cast the numeric value across.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Runs boui on target, then frees the 40-byte block only if bit 0 of flags is set. The same
    /// pointer comes back whether or not it was freed. Every Destroy method below follows this
    /// shape, differing only in the helper called and the byte count.
    /// </summary>
    internal static unsafe void* DestroyInputState(Jaltevio_.Windows.InputState* target, uint flags) {
        boui(target);
        // The right-hand side folds to 0, so this checks bit 0 alone. For example, flags 1 or 3
        // gives a nonzero AND and the delete runs; flags 0 or 2 gives 0, so only the teardown
        // helper runs and the memory stays allocated.
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            // The byte count is a fixed literal for this layout, so it has to be changed here if
            // the layout's size ever changes.
            Module1.delete((void*)target, (ulong)40);
        }

        return (void*)target;
    }

    /// <summary>
    /// Same flag rule as DestroyInputState, but the teardown helper is boul and the block is 152
    /// bytes. With flags 1, boul runs and then 152 bytes at target are passed to Module1.delete.
    /// </summary>
    internal static unsafe void* DestroyInputEvent(Jaltevio_.Windows.InputEvent* target, uint flags) {
        boul(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)152);
        }

        return (void*)target;
    }

    /// <summary>
    /// Returns target unchanged without reading source. The pointer result lets callers chain the
    /// assignment as with an operator.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.aio* AssignAio(NativeLayouts.aio* target, NativeLayouts.aio* source) {
        return target;
    }

    /// <summary>
    /// The teardown helper is bpnz. With bit 0 of flags set, the 8-byte block at target is then
    /// handed to Module1.delete.
    /// </summary>
    internal static unsafe void* DestroyTemplateAar(Jaltevio_.System.Template.NativeHandle42* target, uint flags) {
        bpnz(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)8);
        }

        return (void*)target;
    }

    /// <summary>
    /// The teardown helper is bppt, and the byte count on bit 0 is 8. With flags 0, only bppt runs
    /// and target remains allocated.
    /// </summary>
    internal static unsafe void* DestroyTemplateAao(Jaltevio_.System.Template.NativeHandle39* target, uint flags) {
        bppt(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)8);
        }

        return (void*)target;
    }

    /// <summary>
    /// Returns target as given. The ajm at source is not touched.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.ajm* AssignAjm(NativeLayouts.ajm* target, NativeLayouts.ajm* source) {
        return target;
    }

    /// <summary>
    /// Returns target as given, leaving the ajn at source untouched.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.ajn* AssignAjn(NativeLayouts.ajn* target, NativeLayouts.ajn* source) {
        return target;
    }

    /// <summary>
    /// Only the target pointer is returned. The source pointer is never dereferenced, so a null
    /// source still yields target.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.aoc* AssignAoc(NativeLayouts.aoc* target, NativeLayouts.aoc* source) {
        return target;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.aoe* AssignAoe(NativeLayouts.aoe* target, NativeLayouts.aoe* source) {
        return target;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.aog* AssignAog(NativeLayouts.aog* target, NativeLayouts.aog* source) {
        return target;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.aoi* AssignAoi(NativeLayouts.aoi* target, NativeLayouts.aoi* source) {
        return target;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.aok* AssignAok(NativeLayouts.aok* target, NativeLayouts.aok* source) {
        return target;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.aom* AssignAom(NativeLayouts.aom* target, NativeLayouts.aom* source) {
        return target;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.aoo* AssignAoo(NativeLayouts.aoo* target, NativeLayouts.aoo* source) {
        return target;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.aoq* AssignAoq(NativeLayouts.aoq* target, NativeLayouts.aoq* source) {
        return target;
    }

    /// <summary>
    /// The teardown helper is bpnv, with 8 bytes freed when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyTemplateAap(Jaltevio_.System.Template.NativeHandle40* target, uint flags) {
        bpnv(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)8);
        }

        return (void*)target;
    }

    /// <summary>
    /// The teardown helper is boww, and the delete size is 8 bytes on bit 0.
    /// </summary>
    internal static unsafe void* DestroyTemplateAas(Jaltevio_.System.Template.NativeHandle43* target, uint flags) {
        boww(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)8);
        }

        return (void*)target;
    }

    /// <summary>
    /// The teardown helper is bpov, freeing 8 bytes on bit 0. The parameter type comes from the
    /// Jaltevio namespace rather than Jaltevio_.
    /// </summary>
    internal static unsafe void* DestroyTemplateAga(Jaltevio.System.Template.NativeStub12* target, uint flags) {
        bpov(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)8);
        }

        return (void*)target;
    }

    /// <summary>
    /// The teardown helper is bpld, and the delete size is 40 bytes. For example, flags 1 gives
    /// bpld followed by a 40-byte delete.
    /// </summary>
    internal static unsafe void* DestroyLiString(Jaltevio_.System.LIString* target, uint flags) {
        bpld(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)40);
        }

        return (void*)target;
    }

    /// <summary>
    /// Views both optionals through the shared optional_detail.bee layout and hands the work to
    /// bpla. It returns target so calls can be chained.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.bef* AssignOptionalBef(boost.bef* target, boost.bef* source) {
        bpla((boost.optional_detail.bee*)target, (boost.optional_detail.bee*)source);

        return target;
    }

    /// <summary>
    /// Identity conversion. The U1 marshalling attributes on both the parameter and the return
    /// value pass the bool as a single byte across the native boundary.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ToBoolValue([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool value) {
        return value;
    }

    /// <summary>
    /// bpot yields a pointer to the string's byte data. The managed string is built from that
    /// pointer.
    /// </summary>
    internal static unsafe string ToManagedString(NativeLayouts.yn* unmanagedString) {
        var utfchars_ = bpot(unmanagedString);

        // The sbyte* constructor reads bytes up to the first zero byte and decodes them with the
        // runtime's default encoding. An empty native string gives "".
        return new string((sbyte*)utfchars_);
    }

    /// <summary>
    /// Matching delete for the placement overload selected by the tag type. Nothing is released,
    /// because placement construction allocates nothing of its own.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, hf.__clr_placement_new_t tag) {
    }

    /// <summary>
    /// Returns _Where unchanged, so construction happens in memory the caller already owns. The
    /// size and tag are ignored, and the tag's type only selects this overload.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, hf.__clr_placement_new_t tag) {
        return _Where;
    }

    /// <summary>
    /// Forwards to bppe after viewing the target through the sp_counted_base layout.
    /// </summary>
    internal static unsafe void ReleaseCountedBase(boost.detail.bhp* target) {
        bppe((boost.detail.sp_counted_base*)target);
    }

    /// <summary>
    /// Views target as a Blob16Slot91 and lets bppi initialise it from the pointer and container.
    /// It returns the same target address.
    /// </summary>
    internal static unsafe NativeLayouts.Blob16Slot93* ConstructBei(NativeLayouts.Blob16Slot93* target, uint* pointer, NativeLayouts._Container_base0* container) {
        bppi((NativeLayouts.Blob16Slot91*)target, pointer, container);

        return target;
    }

    /// <summary>
    /// Teardown goes through bppk using the bio._Bxty layout.
    /// </summary>
    internal static unsafe void DestroyBio(NativeLayouts.bio* target) {
        bppk((NativeLayouts.bio._Bxty*)target);
    }

    /// <summary>
    /// Reuses DestroyBio's helper bppk by casting the bis pointer to bio._Bxty*. Both types
    /// therefore share one teardown path.
    /// </summary>
    internal static unsafe void DestroyBis(NativeLayouts.bis* target) {
        bppk((NativeLayouts.bio._Bxty*)target);
    }

    /// <summary>
    /// The teardown helper is bppp, with 16 bytes freed when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyLocale(NativeLayouts.locale* target, uint flags) {
        bppp(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)16);
        }

        return (void*)target;
    }

    /// <summary>
    /// Tears down through bppr using the bgr._Bxty view.
    /// </summary>
    internal static unsafe void DestroyBgr(NativeLayouts.bgr* target) {
        bppr((NativeLayouts.bgr._Bxty*)target);
    }

    /// <summary>
    /// The bhi target is cast to bgr._Bxty*, so it shares DestroyBgr's helper bppr.
    /// </summary>
    internal static unsafe void DestroyBhi(NativeLayouts.bhi* target) {
        bppr((NativeLayouts.bgr._Bxty*)target);
    }

    /// <summary>
    /// RectangleF takes x, y, width and height in that order. These come from bpto, bptn, bptm and
    /// bptl respectively, so swapping the helper calls would swap the rectangle fields.
    /// </summary>
    internal static unsafe System.Drawing.RectangleF ToRectangleF(Jaltevio_.Drawing.Template.FloatRecord16* rectangle) {
        var rectangle_ = new System.Drawing.RectangleF(bpto(rectangle), bptn(rectangle), bptm(rectangle), bptl(rectangle));

        return rectangle_;
    }

    /// <summary>
    /// Reads the three tuple parts through the bnv layout: a rectangle, an integer and a double.
    /// They are packed into a managed Tuple with the items in that order.
    /// </summary>
    internal static unsafe Tuple<System.Drawing.RectangleF, int, double> ToRectangleFIntDoubleTuple(boost.tuples.bma* value) {
        var rectangleF = ToRectangleF(bpua((boost.tuples.bnv*)value));
        // The helper returns a pointer, and dereferencing it copies the value. It is cast to int
        // when the Tuple is built.
        var index_ = *bpub((boost.tuples.bnv*)value);
        var angel_ = *bpuc((boost.tuples.bnv*)value);

        return new Tuple<System.Drawing.RectangleF, int, double>(rectangleF, (int)index_, angel_);
    }

    /// <summary>
    /// Same shape as ToRectangleFIntDoubleTuple, but the middle part is text read through the bnw
    /// layout.
    /// </summary>
    internal static unsafe Tuple<System.Drawing.RectangleF, string, double> ToRectangleFStringDoubleTuple(boost.tuples.bmb* value) {
        var rectangleF = ToRectangleF(bpud((boost.tuples.bnw*)value));
        // bpue yields the native string, and bpot then yields its byte pointer. The decoding
        // happens further down.
        var text_ = bpot(bpue((boost.tuples.bnw*)value));
        var angel_ = *bpuf((boost.tuples.bnw*)value);

        // Decodes bytes up to the first zero byte into a managed string, as in ToManagedString.
        var text__ = new string((sbyte*)text_);

        return new Tuple<System.Drawing.RectangleF, string, double>(rectangleF, text__, angel_);
    }

    /// <summary>
    /// Always returns false, without writing result or fastCast, so callers get no interface from
    /// this type. Each CanCast method below has the same body.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanCastBjk(Jaltevio.Interop.Template.NativeBlock04* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns the static field ish without reading instance.
    /// </summary>
    internal static unsafe void* GetBjkCastTarget(Jaltevio.Interop.Template.NativeBlock04* instance) {
        return ish;
    }

    /// <summary>
    /// Allocates a normal GCHandle whose target is null and stores its IntPtr value as a long in
    /// slot. SetHandleTarget can later fill the target, and FreeHandle must eventually release the
    /// handle.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecuritySafeCritical]
    internal static unsafe ReservedStamp* AllocEmptyHandle(ReservedStamp* slot) {
        // Writing the handle's integer value into the slot is what lets SetHandleTarget and
        // FreeHandle rebuild the GCHandle from the slot.
        var handle = global::System.Runtime.InteropServices.GCHandle.Alloc(value: null);
        *(long *)slot = global::System.Runtime.InteropServices.GCHandle.ToIntPtr(handle).ToInt64();

        return slot;
    }

    /// <summary>
    /// Stores the WeakReference object itself in a normal, strong GCHandle. The WeakReference
    /// therefore stays alive until FreeWeakHandle, while the object it points to is held only
    /// weakly by it.
    /// </summary>
    internal static unsafe ReservedSeal* AllocWeakHandle(ReservedSeal* slot, global::System.WeakReference t) {
        var handle = global::System.Runtime.InteropServices.GCHandle.Alloc(value: t);
        *(long *)slot = global::System.Runtime.InteropServices.GCHandle.ToIntPtr(handle).ToInt64();

        return slot;
    }

    /// <summary>
    /// Reads the element count from bpuk and walks indices from count-1 down to 0. Element i lands
    /// at index i, so the native order is kept.
    /// </summary>
    internal static unsafe Tuple<System.Drawing.RectangleF, int, double>[] ToRectangleFTupleArray(Jaltevio.Interop.Template.NativeBlock34* unmanagedArray) {
        var unmanagedArray_ = bpuk(unmanagedArray);
        // An array length that is negative after the int cast throws OverflowException here.
        var rectangleF_ = new Tuple<System.Drawing.RectangleF, int, double>[(int)unmanagedArray_];
        // With a count of 0, this becomes -1 and the loop body never runs, so an empty array is
        // returned.
        var count_ = (long)unmanagedArray_-1;

        if (count_ >= 0) {
            do {
                // For a count of 3, bpuj is called with 2, then 1, then 0. Each tuple is written
                // to the matching slot.
                var value_ = ToRectangleFIntDoubleTuple(bpuj(unmanagedArray, (ulong)count_));
                
                rectangleF_[count_] = value_;
            } while (--count_ >= 0);
        }

        return rectangleF_;
    }

    /// <summary>
    /// Same backward walk as ToRectangleFTupleArray, with bpui giving the count and bpuh giving
    /// each element. Each element carries a rectangle, text and a double.
    /// </summary>
    internal static unsafe Tuple<System.Drawing.RectangleF, string, double>[] ToRectangleFStringTupleArray(Jaltevio.Interop.Template.NativeBlock35* unmanagedArray) {
        var unmanagedArray_ = bpui(unmanagedArray);
        var rectangleFTextAngle_ = new Tuple<System.Drawing.RectangleF, string, double>[(int)unmanagedArray_];
        var i_ = (long)unmanagedArray_-1;

        if (i_ >= 0) {
            do {
                var value_ = ToRectangleFStringDoubleTuple(bpuh(unmanagedArray, (ulong)i_));
                
                rectangleFTextAngle_[i_] = value_;
            } while (--i_ >= 0);
        }

        return rectangleFTextAngle_;
    }

    /// <summary>
    /// Forwards to bpps by viewing the boc tuple as the yn string layout.
    /// </summary>
    internal static unsafe void ReleaseBoc(boost.tuples.boc* target) {
        bpps((NativeLayouts.yn*)target);
    }

    /// <summary>
    /// Copies through bpul on the bee view of both optionals, then returns target.
    /// AssignOptionalBef and MoveOptionalBef use bpla and ceqv instead.
    /// </summary>
    internal static unsafe boost.bef* CopyOptionalBef(boost.bef* target, boost.bef* rhs) {
        bpul((boost.optional_detail.bee*)target, (boost.optional_detail.bee*)rhs);

        return target;
    }

    /// <summary>
    /// Initialises target through bpum using the Blob8Slot100 layout, then returns target.
    /// </summary>
    internal static unsafe NativeLayouts.Blob8Slot105* ConstructBek(NativeLayouts.Blob8Slot105* target, uint* pointer, NativeLayouts._Container_base0* container) {
        bpum((NativeLayouts.Blob8Slot100*)target, pointer, container);

        return target;
    }

    /// <summary>
    /// Forwards to ceqv rather than the bpla or bpul used by the other two optional helpers.
    /// </summary>
    internal static unsafe boost.bef* MoveOptionalBef(boost.bef* target, boost.bef* source) {
        ceqv((boost.optional_detail.bee*)target, (boost.optional_detail.bee*)source);

        return target;
    }

    /// <summary>
    /// The teardown helper is bpuo, and the delete size is 16 bytes on bit 0 of flags.
    /// </summary>
    internal static unsafe void* DestroyAny(Jaltevio_.System.Any* target, uint flags) {
        bpuo(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)16);
        }

        return (void*)target;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the long stored in slot, frees it, then zeroes the slot.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static unsafe void FreeHandle(ReservedStamp* slot) {
        var handle = new global::System.IntPtr(*(long *)slot);
        // The explicit IntPtr-to-GCHandle conversion throws InvalidOperationException when the
        // value is zero. So a second FreeHandle on the same slot, after this method has zeroed it,
        // fails here.
        var value = (global::System.Runtime.InteropServices.GCHandle)handle;
        // After Free the handle value no longer refers to a live handle. Zeroing the slot below
        // means later reads show it is empty instead of holding that value.
        value.Free();  
        *(long *)slot = 0;
    }

    /// <summary>
    /// Same release sequence as FreeHandle for a slot filled by AllocWeakHandle. It frees the
    /// strong handle that kept the WeakReference alive.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static unsafe void FreeWeakHandle(ReservedSeal* slot) {
        var handle = new global::System.IntPtr(*(long*)slot);
        var value = (global::System.Runtime.InteropServices.GCHandle)handle;
        value.Free();
        *(long*)slot = 0;
    }

    /// <summary>
    /// Replaces the target of the handle stored in slot. It needs a slot already filled by
    /// AllocEmptyHandle and not yet freed, otherwise the conversion from zero throws.
    /// </summary>
    [global::System.Security.SecurityCritical]
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ReservedStamp* SetHandleTarget(ReservedStamp* slot, object t) {
        var handle = new global::System.IntPtr(*(long *)slot);
        var handle_ = (global::System.Runtime.InteropServices.GCHandle)handle;
        handle_.Target = t;

        return slot;
    }

    /// <summary>
    /// Returns the handle's target cast to WeakReference. A null target gives null, and a target of
    /// any other type throws InvalidCastException.
    /// </summary>
    [global::System.Security.SecuritySafeCritical]
    internal static unsafe global::System.WeakReference GetWeakHandleTarget(ReservedSeal* slot) {
        var handle = new global::System.IntPtr(*(long*)slot);
        var handle_ = ((global::System.Runtime.InteropServices.GCHandle)handle);
        return (global::System.WeakReference)handle_.Target;
    }

    /// <summary>
    /// The teardown helper is ayee, and the delete size is 144 bytes when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyIoDetailBed(NativeLayouts.bed* target, uint flags) {
        ayee(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)144);
        }

        return (void*)target;
    }

    /// <summary>
    /// Placement delete for the fs tag type, with no work to do.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, fs.__clr_placement_new_t tag) {
    }

    /// <summary>
    /// Placement new for the fs tag type. It returns _Where without allocating.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, fs.__clr_placement_new_t tag) {
        return _Where;
    }

    /// <summary>
    /// Always false. The output pointers are left as the caller passed them.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanCastBpg(Jaltevio.System.Template.NativeBlock05* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns the static field jbb, with instance unread.
    /// </summary>
    internal static unsafe void* GetBpgCastTarget(Jaltevio.System.Template.NativeBlock05* instance) {
        return jbb;
    }

    /// <summary>
    /// Backward walk over bpvo's count, with bpvn returning each element and axwv converting it to
    /// a Pair.
    /// </summary>
    internal static unsafe Jaltevio.System.Collections.Generic.Pair<string, double>[] ToStringDoublePairArray(Jaltevio.Interop.Template.NativeBlock53* unmanagedArray) {
        var unmanagedArray_ = bpvo(unmanagedArray);
        var ds_ = new Jaltevio.System.Collections.Generic.Pair<string, double>[(int)unmanagedArray_];
        var i_ = (long)unmanagedArray_-1;

        if (i_ >= 0) {
            do {
                var value_ = bpvn(unmanagedArray, (ulong)i_);
                var a1_ = axwv(value_);
                // Taking a ref to the slot and assigning through it stores a1_ directly into
                // ds_[i_].
                ref var _ = ref ds_[i_];

                _ = a1_;
            } while (--i_ >= 0);
        }

        return ds_;
    }

    /// <summary>
    /// Tears down through bpps on the yn view, as ReleaseBpi and DestroyManagedString do. It frees
    /// 40 bytes here where DestroyManagedString frees 32.
    /// </summary>
    internal static unsafe void* DestroyBpi(NativeLayouts.bpi* target, uint flags) {
        bpps((NativeLayouts.yn*)target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)40);
        }

        return (void*)target;
    }

    /// <summary>
    /// Teardown only, through bpps, with nothing freed. DestroyBpi is the variant that can also
    /// free the memory.
    /// </summary>
    internal static unsafe void ReleaseBpi(NativeLayouts.bpi* target) {
        bpps((NativeLayouts.yn*)target);
    }

    /// <summary>
    /// Placement delete for the eo tag type, with no work.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, eo.__clr_placement_new_t tag) {
    }

    /// <summary>
    /// Placement new for the eo tag type, returning _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, eo.__clr_placement_new_t tag) {
        return _Where;
    }

    /// <summary>
    /// Returns target, and source is not read.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.bum* AssignBum(NativeLayouts.bum* target, NativeLayouts.bum* source) {
        return target;
    }

    /// <summary>
    /// Returns target as passed in.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.buo* AssignBuo(NativeLayouts.buo* target, NativeLayouts.buo* source) {
        return target;
    }

    /// <summary>
    /// The teardown helper is bpxa, with 8 bytes freed on bit 0 of flags.
    /// </summary>
    internal static unsafe void* DestroyTemplateBrb(Jaltevio.System.Template.NativeHandleReleaser13* target, uint flags) {
        bpxa(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)8);
        }

        return (void*)target;
    }

    /// <summary>
    /// Placement delete for the dw tag type.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, dw.__clr_placement_new_t tag) {
    }

    /// <summary>
    /// Placement new for the dw tag type, returning _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, dw.__clr_placement_new_t tag) {
        return _Where;
    }

    /// <summary>
    /// Always returns false without touching result or fastCast.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanCastBva(Jaltevio.Interop.Template.NativeBlock06* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns the static field jgn.
    /// </summary>
    internal static unsafe void* GetBvaCastTarget(Jaltevio.Interop.Template.NativeBlock06* instance) {
        return jgn;
    }

    /// <summary>
    /// Placement delete for the aj tag type.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, aj.__clr_placement_new_t tag) {
    }

    /// <summary>
    /// Placement new for the aj tag type, returning _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, aj.__clr_placement_new_t tag) {
        return _Where;
    }

    /// <summary>
    /// Numeric cast between the two enums with no range check. A value with no named member passes
    /// through as that same number.
    /// </summary>
    internal static Jaltevio.DeepLearning.OutputLayerCategoryEnum ToOutputLayerCategory(Jaltevio_.DeepLearning.OutputLayerCategoryEnumTag value) {
        return (Jaltevio.DeepLearning.OutputLayerCategoryEnum)value;
    }

    /// <summary>
    /// Always returns false.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanCastBvc(Jaltevio.Interop.Template.NativeBlock07* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns the static field jjb.
    /// </summary>
    internal static unsafe void* GetBvcCastTarget(Jaltevio.Interop.Template.NativeBlock07* instance) {
        return jjb;
    }

    /// <summary>
    /// Backward walk with bpzt giving the count and bpzb giving each native string. Each one is
    /// decoded to a managed string in place.
    /// </summary>
    internal static unsafe string[] ToStringArray(Jaltevio.Interop.Template.NativeBlock44* unmanagedArray) {
        var unmanagedArray_ = bpzt(unmanagedArray);
        var ds_ = new string[(int)unmanagedArray_];
        var i_ = (long)unmanagedArray_-1;

        if (i_ >= 0) {
            do {
                var value_ = bpzb(unmanagedArray, (ulong)i_);
                // bpot yields the byte pointer of the native string. The string constructor below
                // reads up to its terminating zero byte.
                var utf8Chars_ = bpot(value_);
                var utf8String_ = new string((sbyte*)utf8Chars_);
                {
                    ref var _ = ref ds_[i_];

                    _ = utf8String_;
                }
            } while (--i_ >= 0);
        }

        return ds_;
    }

    /// <summary>
    /// Converts each native type descriptor with Converter.cerl, the same call ToSystemType makes,
    /// placing the result at its original index.
    /// </summary>
    internal static unsafe System.Type[] ToTypeArray(NativeLayouts.NativeBlock26* unmanagedArray) {
        var unmanagedArray_ = bpzf(unmanagedArray);
        var ds_ = new System.Type[(int)unmanagedArray_];
        var i_ = (long)unmanagedArray_-1;

        if (i_ >= 0) {
            do {
                var value_ = bpze(unmanagedArray, (ulong)i_);
                var managedType_ = Jaltevio.Interop.Converter.cerl(value_);
                {
                    ref var _ = ref ds_[i_];

                    _ = managedType_;
                }
            } while (--i_ >= 0);
        }

        return ds_;
    }

    /// <summary>
    /// Builds a jagged array in which each inner array is produced by ToLongArray from its own
    /// native vector. Inner lengths can therefore differ, for example [3][] holding lengths 2, 0
    /// and 5.
    /// </summary>
    internal static unsafe long[][] ToNestedLongArray(NativeLayouts.NativeBlock58* unmanagedArray) {
        var unmanagedArray_ = bpyr(unmanagedArray);
        var ds_ = new long[(int)unmanagedArray_][];
        var i_ = (long)unmanagedArray_-1;

        if (i_ >= 0) {
            do {
                var value_ = bpyq(unmanagedArray, (ulong)i_);
                // Each inner element gets a new long[], so the outer array shares no storage with
                // native memory.
                var a1_ = ToLongArray(value_);
                {
                    ref var _ = ref ds_[i_];

                    _ = a1_;
                }
            } while (--i_ >= 0);
        }

        return ds_;
    }

    /// <summary>
    /// Reads each element as a raw 32-bit int and casts it through the tag enum into the managed
    /// enum. The number is kept as is, for example 2 stays 2.
    /// </summary>
    internal static unsafe Jaltevio.DeepLearning.OutputLayerCategoryEnum[] ToOutputLayerCategoryArray(Jaltevio.Interop.Template.NativeBlock38* unmanagedArray) {
        var unmanagedArray_ = bpyo(unmanagedArray);
        var ds_ = new Jaltevio.DeepLearning.OutputLayerCategoryEnum[(int)unmanagedArray_];
        var i_ = (long)unmanagedArray_-1;

        if (i_ >= 0) {
            do {
                // Reading exactly 4 bytes depends on the native element being int-sized.
                var value_ = (Jaltevio_.DeepLearning.OutputLayerCategoryEnumTag)(*(int*)bpyn(unmanagedArray, (ulong)i_));
                {
                    ref var _ = ref ds_[i_];

                    _ = (Jaltevio.DeepLearning.OutputLayerCategoryEnum)value_;
                }
            } while (--i_ >= 0);
        }

        return ds_;
    }

    /// <summary>
    /// Copies each 64-bit value from bpzn's pointer into the same index, walking from the last
    /// element down to the first.
    /// </summary>
    internal static unsafe long[] ToLongArray(NativeLayouts.xb* unmanagedArray) {
        var unmanagedArray_ = bpzo(unmanagedArray);
        var ds_ = new long[(int)unmanagedArray_];
        var i_ = (long)unmanagedArray_-1;

        if (i_ >= 0) {
            do {
                var value_ = *bpzn(unmanagedArray, (ulong)i_);
                {
                    ref var _ = ref ds_[i_];

                    _ = value_;
                }
            } while (--i_ >= 0);
        }

        return ds_;
    }

    /// <summary>
    /// The teardown helper is bpcy, and the delete size is 24 bytes when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyXb(NativeLayouts.xb* target, uint flags) {
        bpcy(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)24);
        }

        return (void*)target;
    }

    /// <summary>
    /// The teardown helper is bpsw, with 8 bytes freed on bit 0.
    /// </summary>
    internal static unsafe void* DestroyTemplateBkk(Jaltevio.System.Template.NativeStub34* target, uint flags) {
        bpsw(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)8);
        }

        return (void*)target;
    }

    /// <summary>
    /// The teardown helper is bpta, with 8 bytes freed on bit 0.
    /// </summary>
    internal static unsafe void* DestroyTemplateBki(Jaltevio.System.Template.NativeStub32* target, uint flags) {
        bpta(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)8);
        }

        return (void*)target;
    }

    /// <summary>
    /// Returns target, and source is not read.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.bvj* AssignBvj(NativeLayouts.bvj* target, NativeLayouts.bvj* source) {
        return target;
    }

    /// <summary>
    /// Returns target as passed in.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.bvk* AssignBvk(NativeLayouts.bvk* target, NativeLayouts.bvk* source) {
        return target;
    }

    /// <summary>
    /// Returns target, leaving the bvl at source untouched.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.bvl* AssignBvl(NativeLayouts.bvl* target, NativeLayouts.bvl* source) {
        return target;
    }

    /// <summary>
    /// Returns target as passed in.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.bvx* AssignBvx(NativeLayouts.bvx* target, NativeLayouts.bvx* source) {
        return target;
    }

    /// <summary>
    /// Identity conversion that keeps the same interface as the other To/From value converters.
    /// </summary>
    internal static long ToLongValue(long value) {
        return value;
    }

    internal static long FromLongValue(long value) {
        return value;
    }

    /// <summary>
    /// Delegates to Converter.cerl, the same call ToTypeArray makes for each element.
    /// </summary>
    internal static unsafe Type ToSystemType(Jaltevio_.System.Type* unmanagedType) {
        return Jaltevio.Interop.Converter.cerl(unmanagedType);
    }

    /// <summary>
    /// The teardown helper is bpzz, and the delete size is 16 bytes when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroySystemType(Jaltevio_.System.Type* target, uint flags) {
        bpzz(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)16);
        }

        return (void*)target;
    }

    /// <summary>
    /// The teardown helper is bpps, and the delete size is 32 bytes on bit 0. DestroyBpi uses the
    /// same helper but frees 40.
    /// </summary>
    internal static unsafe void* DestroyManagedString(NativeLayouts.yn* target, uint flags) {
        bpps(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)32);
        }

        return (void*)target;
    }

    /// <summary>
    /// Placement delete for the ct tag type.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, ct.__clr_placement_new_t tag) {
    }

    /// <summary>
    /// Placement new for the ct tag type, returning _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, ct.__clr_placement_new_t tag) {
        return _Where;
    }

    /// <summary>
    /// Always returns false.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanCastBwn(Jaltevio.Interop.Template.NativeBlock08* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns the static field jng.
    /// </summary>
    internal static unsafe void* GetBwnCastTarget(Jaltevio.Interop.Template.NativeBlock08* instance) {
        return jng;
    }

    /// <summary>
    /// Placement delete for the bz tag type.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, bz.__clr_placement_new_t tag) {
    }

    /// <summary>
    /// Placement new for the bz tag type, returning _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, bz.__clr_placement_new_t tag) {
        return _Where;
    }

    /// <summary>
    /// Always returns false.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanCastBwq(Jaltevio.Interop.Template.NativeBlock09* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns the static field jpg.
    /// </summary>
    internal static unsafe void* GetBwqCastTarget(Jaltevio.Interop.Template.NativeBlock09* instance) {
        return jpg;
    }

    /// <summary>
    /// Placement delete for the dt tag type.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, dt.__clr_placement_new_t tag) {
    }

    /// <summary>
    /// Placement new for the dt tag type, returning _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, dt.__clr_placement_new_t tag) {
        return _Where;
    }

    /// <summary>
    /// Always returns false.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanCastBwt(Jaltevio.Interop.Template.NativeBlock10* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns the static field jri.
    /// </summary>
    internal static unsafe void* GetBwtCastTarget(Jaltevio.Interop.Template.NativeBlock10* instance) {
        return jri;
    }

    /// <summary>
    /// Same backward copy as ToLongArray, with bqap giving the count and bqao pointing at each
    /// float.
    /// </summary>
    internal static unsafe float[] ToFloatArray(NativeLayouts.NativeBlock41* unmanagedArray) {
        var unmanagedArray_ = bqap(unmanagedArray);
        var floats_ = new float[(int)unmanagedArray_];
        var i_ = (long)unmanagedArray_-1;

        if (i_ >= 0) {
            do {
                var value_ = *bqao(unmanagedArray, (ulong)i_);
                {
                    ref var _ = ref floats_[i_];

                    _ = value_;
                }
            } while (--i_ >= 0);
        }

        return floats_;
    }

    /// <summary>
    /// Returns target, and source is not read.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.bwz* AssignBwz(NativeLayouts.bwz* target, NativeLayouts.bwz* source) {
        return target;
    }

    /// <summary>
    /// Identity conversion for float values.
    /// </summary>
    internal static float FromFloatValue(float value) {
        return value;
    }

    /// <summary>
    /// Identity conversion for float values in the other direction.
    /// </summary>
    internal static float ToFloatValue(float value) {
        return value;
    }

    /// <summary>
    /// Forwards to bpun after viewing target through the AnyHolderBase layout.
    /// </summary>
    internal static unsafe void ReleaseAnyHolder(Jaltevio.Interop.Template.bgb* target) {
        bpun((Jaltevio_.System.Detail.AnyHolderBase*)target);
    }

    /// <summary>
    /// Placement delete for the bg tag type.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, bg.__clr_placement_new_t tag) {
    }

    /// <summary>
    /// Placement new for the bg tag type, returning _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, bg.__clr_placement_new_t tag) {
        return _Where;
    }

    /// <summary>
    /// Always returns false.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanCastBxg(Jaltevio.Interop.Template.NativeBlock11* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns the static field jtx.
    /// </summary>
    internal static unsafe void* GetBxgCastTarget(Jaltevio.Interop.Template.NativeBlock11* instance) {
        return jtx;
    }

    /// <summary>
    /// Identity conversion for double values.
    /// </summary>
    internal static double ToDoubleValue(double value) {
        return value;
    }

    /// <summary>
    /// Backward copy of doubles, with bqay giving the count and bqaz giving each element pointer.
    /// </summary>
    internal static unsafe double[] ToDoubleArray2(Jaltevio.Interop.Template.NativeBlock37* unmanagedArray) {
        var unmanagedArray_ = bqay(unmanagedArray);
        var doubles_ = new double[(int)unmanagedArray_];
        var i_ = (long)unmanagedArray_-1;

        if (i_ >= 0) {
            do {
                var value_ = *bqaz(unmanagedArray, (ulong)i_);
                {
                    ref var _ = ref doubles_[i_];

                    _ = value_;
                }
            } while (--i_ >= 0);
        }

        return doubles_;
    }

    /// <summary>
    /// Placement delete for the ha tag type.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, ha.__clr_placement_new_t tag) {
    }

    /// <summary>
    /// Placement new for the ha tag type, returning _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, ha.__clr_placement_new_t tag) {
        return _Where;
    }

    /// <summary>
    /// Numeric cast into the tag enum. The mapping is correct only as far as both enums give their
    /// members the same numbers.
    /// </summary>
    internal static Jaltevio_.Drawing.PointSymbolEnumTag ToPointSymbolTag(Jaltevio.Drawing.PointSymbolEnum value) {
        return (Jaltevio_.Drawing.PointSymbolEnumTag)value;
    }

    internal static unsafe void ReleaseBxi(Jaltevio.Interop.Template.CacheMap* target) {
    }

    /// <summary>
    /// Always returns false.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanCastBxo(Jaltevio.Interop.Template.NativeBlock13* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns the static field jyq.
    /// </summary>
    internal static unsafe void* GetBxoCastTarget(Jaltevio.Interop.Template.NativeBlock13* instance) {
        return jyq;
    }

    /// <summary>
    /// The teardown helper is bqbo, and the delete size is 48 bytes on bit 0 of flags.
    /// </summary>
    internal static unsafe void* DestroyTemplateByb(Jaltevio_.System.Template.MirrorQueue* target, uint flags) {
        bqbo(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)48);
        }

        return (void*)target;
    }

    /// <summary>
    /// The teardown helper is bqbn, and the delete size is 48 bytes on bit 0.
    /// </summary>
    internal static unsafe void* DestroyTemplateByc(Jaltevio_.System.Template.MirrorPacket* target, uint flags) {
        bqbn(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)48);
        }

        return (void*)target;
    }

    /// <summary>
    /// Identity conversion, with the bool marshalled as one byte both ways.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool FromBoolValue([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool value) {
        return value;
    }

    /// <summary>
    /// Placement delete for the hy tag type.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, hy.__clr_placement_new_t tag) {
    }

    /// <summary>
    /// Placement new for the hy tag type, returning _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, hy.__clr_placement_new_t tag) {
        return _Where;
    }

    /// <summary>
    /// Numeric cast into the tag enum with no range check, like ToPointSymbolTag.
    /// </summary>
    internal static Jaltevio_.Drawing.ArcDrawingStyleEnumTag ToArcDrawingStyleTag(Jaltevio.Drawing.ArcDrawingStyleEnum value) {
        return (Jaltevio_.Drawing.ArcDrawingStyleEnumTag)value;
    }

    internal static unsafe void ReleaseByq(Jaltevio.Interop.Template.CacheDescriptor* target) {
    }

    /// <summary>
    /// Always returns false.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanCastByw(Jaltevio.Interop.Template.NativeBlock17* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns the static field kdm.
    /// </summary>
    internal static unsafe void* GetBywCastTarget(Jaltevio.Interop.Template.NativeBlock17* instance) {
        return kdm;
    }

    /// <summary>
    /// The teardown helper is bqcf, with 48 bytes freed on bit 0.
    /// </summary>
    internal static unsafe void* DestroyTemplateBza(Jaltevio_.System.Template.MirrorSpool* target, uint flags) {
        bqcf(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)48);
        }

        return (void*)target;
    }

    /// <summary>
    /// The teardown helper is bqce, with 48 bytes freed on bit 0.
    /// </summary>
    internal static unsafe void* DestroyTemplateBzb(Jaltevio_.System.Template.MirrorSignal* target, uint flags) {
        bqce(target);
        if ((flags & 0x1u) != (uint)(false ? 1 : 0))
        {
            Module1.delete((void*)target, (ulong)48);
        }

        return (void*)target;
    }

    /// <summary>
    /// Placement delete for the cw tag type.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, cw.__clr_placement_new_t tag) {
    }

    /// <summary>
    /// Placement new for the cw tag type, returning _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, cw.__clr_placement_new_t tag) {
        return _Where;
    }

    /// <summary>
    /// Matches only a single exact button value. MouseButtons is a flags enum, so a combination
    /// such as Left | Right matches no case.
    /// </summary>
    internal static Jaltevio_.Windows.MouseButtonEnumTag ToMouseButtonTag(System.Windows.Forms.MouseButtons button) {
        switch (button) {
            case System.Windows.Forms.MouseButtons.Left: return Jaltevio_.Windows.MouseButtonEnumTag.LeftButton;
            case System.Windows.Forms.MouseButtons.Right: return Jaltevio_.Windows.MouseButtonEnumTag.RightButton;
            case System.Windows.Forms.MouseButtons.Middle: return Jaltevio_.Windows.MouseButtonEnumTag.MiddleButton;
            case System.Windows.Forms.MouseButtons.XButton1: return Jaltevio_.Windows.MouseButtonEnumTag.XButton1;
            case System.Windows.Forms.MouseButtons.XButton2: return Jaltevio_.Windows.MouseButtonEnumTag.XButton2;
            // MouseButtons.None, combined buttons and any other value all map to NoButton. For
            // example, Left | Middle gives NoButton, not LeftButton.
            default: return Jaltevio_.Windows.MouseButtonEnumTag.NoButton;
        }

    }

    /// <summary>
    /// Always returns false.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanCastBzh(Jaltevio.Interop.Template.NativeBlock59* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns the static field khd.
    /// </summary>
    internal static unsafe void* GetBzhCastTarget(Jaltevio.Interop.Template.NativeBlock59* instance) {
        return khd;
    }

    /// <summary>
    /// Placement delete for the ds tag type.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, ds.__clr_placement_new_t tag) {
    }

    /// <summary>
    /// Placement new for the ds tag type, returning _Where.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, ds.__clr_placement_new_t tag) {
        return _Where;
    }

    /// <summary>
    /// Returns the static field klv without reading instance.
    /// </summary>
    internal static unsafe void* GetContourFinderCastTarget(Jaltevio.Interop.Geometry.TwoD.ContourFinderWrapper* instance) {
        return klv;
    }

    /// <summary>
    /// Always returns false, like every other CanCast method here.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanCastContourFinderWrapper(Jaltevio.Interop.Geometry.TwoD.ContourFinderWrapper* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Always returns false.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanCastCaj(Jaltevio.Interop.Template.NativeBlock79* instance, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns the static field klh.
    /// </summary>
    internal static unsafe void* GetCajCastTarget(Jaltevio.Interop.Template.NativeBlock79* instance) {
        return klh;
    }

    /// <summary>
    /// Rebuilds the GCHandle from slot and casts its target to IContourFinder. A null target
    /// returns null, and a slot already zeroed by FreeContourFinderHandle throws on conversion.
    /// </summary>
    [global::System.Security.SecuritySafeCritical]
    internal static unsafe Jaltevio.Geometry.TwoD.IContourFinder GetContourFinderHandle(ReservedPointer* slot) {
        var handle = new global::System.IntPtr(*(long*)slot);
        var handle_ = ((global::System.Runtime.InteropServices.GCHandle)handle);
        return (Jaltevio.Geometry.TwoD.IContourFinder)handle_.Target;
    }

    /// <summary>
    /// The body is identical to GetContourFinderHandle. Both read the slot and cast the target in
    /// the same way.
    /// </summary>
    [global::System.Security.SecuritySafeCritical]
    internal static unsafe Jaltevio.Geometry.TwoD.IContourFinder GetContourFinderHandleSafe(ReservedPointer* slot) {
        var handle = new global::System.IntPtr(*(long*)slot);
        var handle_ = ((global::System.Runtime.InteropServices.GCHandle)handle);
        return (Jaltevio.Geometry.TwoD.IContourFinder)handle_.Target;
    }

    /// <summary>
    /// Frees the handle made by AllocContourFinderHandle and zeroes the slot. After this, the
    /// finder is no longer kept alive by the slot.
    /// </summary>
    [global::System.Security.SecurityCritical]
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeContourFinderHandle(ReservedPointer* slot) {
        var handle = new global::System.IntPtr(*(long*)slot);
        var value = (global::System.Runtime.InteropServices.GCHandle)handle;
        value.Free();  
        *(long*)slot = 0;
    }

    /// <summary>
    /// A normal GCHandle keeps t from being collected until FreeContourFinderHandle runs. Each
    /// Alloc call therefore needs a matching Free.
    /// </summary>
    internal static unsafe ReservedPointer* AllocContourFinderHandle(ReservedPointer* slot, Jaltevio.Geometry.TwoD.IContourFinder t) {
        var handle = global::System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long *)slot = global::System.Runtime.InteropServices.GCHandle.ToIntPtr(handle).ToInt64();

        return slot;
    }

    /// <summary>
    /// Delegates to Converter.ToManaged and returns its result unchanged.
    /// </summary>
    internal static unsafe Jaltevio.System.LIString ToManagedLiString(Jaltevio_.System.LIString* unmanagedLIString) {
        var liString = Jaltevio.Interop.Converter.ToManaged(unmanagedLIString);

        return liString;
    }

    /// <summary>
    /// Placement delete for the j tag type, with no work to do.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place, j.__clr_placement_new_t tag) {
    }
}
