internal unsafe partial class Module1
{
    /// <summary>
    /// Runs btmf on the block, then frees the block only when bit 0 of flags is set. Flags 1 or 3
    /// both run btmf and free the block, while 0 or 2 run btmf and leave the memory allocated. The
    /// incoming address is returned either way.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.OffsetSlot* native, uint flags) {
        // btmf runs first, whatever flags holds, so the block's contents are handled before its
        // storage is given back.
        btmf(native);
        if ((flags & 1u) != 0u)
        {
            // The size passed to delete is 48 bytes. Every Jaltevio_.System.Template overload in
            // this class passes the same size, so a block type of another size would need its own
            // number here.
            delete(native, 48ul);
        }
        // The same address comes back whether or not it was freed. When bit 0 was set, the caller
        // must not read through it.
        return native;
    }

    /// <summary>
    /// Empty body: nothing in the FrameChunk block is released or changed, so calling it any number
    /// of times has no effect.
    /// </summary>
    internal static unsafe void ReleaseNativeNoOp(Jaltevio.Interop.Template.FrameChunk* native) {
    }

    /// <summary>
    /// Always reports no match. The method never inspects native or type and never writes result or
    /// fastCast, so after a false return *result still holds whatever the caller put there.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryQueryInterface(Jaltevio.Interop.Template.NativeBlock99* native, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns the value held in agzs without reading native, so every NativeBlock99 gets the same
    /// table pointer.
    /// </summary>
    internal static unsafe void* GetDefaultVtable(Jaltevio.Interop.Template.NativeBlock99* native) {
        return agzs;
    }

    /// <summary>
    /// Follows the same release pattern as the OffsetSlot overload: btmo runs first, then the
    /// 48-byte free is optional.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.MirrorFrame* native, uint flags) {
        btmo(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// Empty, like the other ReleaseNativeNoOp overloads, so RecordState blocks are not touched.
    /// </summary>
    internal static unsafe void ReleaseNativeNoOp(Jaltevio.Interop.Template.RecordState* native) {
    }

    /// <summary>
    /// Returns false for NativeBlock100 every time and writes no output pointer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryQueryInterface(Jaltevio.Interop.Template.NativeBlock100* native, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns ahey for any NativeBlock100, whichever instance is passed.
    /// </summary>
    internal static unsafe void* GetDefaultVtable(Jaltevio.Interop.Template.NativeBlock100* native) {
        return ahey;
    }

    /// <summary>
    /// btmz runs first, then bit 0 of flags decides the 48-byte free. The pointer is returned
    /// unchanged.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.PacketBuffer* native, uint flags) {
        btmz(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// btmy runs first. A flags value of 1 frees the block, while 0 leaves it allocated.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.PacketRecord* native, uint flags) {
        btmy(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// A plain enum cast that keeps the underlying number. The mapping is correct only while both
    /// enums give each member the same numeric value, and an unknown number passes through
    /// unchanged rather than failing.
    /// </summary>
    internal static Jaltevio_.Images.ThreeD.ProjectionTypeEnumTag ProjectionTypeToTag(Jaltevio.Images.ThreeD.ProjectionTypeEnum value) {
        return (Jaltevio_.Images.ThreeD.ProjectionTypeEnumTag)value;
    }

    /// <summary>
    /// Reverses ProjectionTypeToTag with the same numeric cast, so a value converted there and back
    /// returns to what it was.
    /// </summary>
    internal static Jaltevio.Images.ThreeD.ProjectionTypeEnum ProjectionTagToType(Jaltevio_.Images.ThreeD.ProjectionTypeEnumTag value) {
        return (Jaltevio.Images.ThreeD.ProjectionTypeEnum)value;
    }

    /// <summary>
    /// Works by numeric cast like the projection conversions. Any value with no named member in the
    /// tag enum still comes through as that number.
    /// </summary>
    internal static Jaltevio_.Images.ThreeD.PredefinedViewEnumTag PredefinedViewToTag(Jaltevio.Images.ThreeD.PredefinedViewEnum value) {
        return (Jaltevio_.Images.ThreeD.PredefinedViewEnumTag)value;
    }

    /// <summary>
    /// Does nothing for BlockInfo: nothing is freed or reset.
    /// </summary>
    internal static unsafe void ReleaseNativeNoOp(Jaltevio.Interop.Template.BlockInfo* native) {
    }

    /// <summary>
    /// No interface lookup is done for NativeBlock121, and the answer is false every time.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryQueryInterface(Jaltevio.Interop.Template.NativeBlock121* native, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns ahjc, whatever native is.
    /// </summary>
    internal static unsafe void* GetDefaultVtable(Jaltevio.Interop.Template.NativeBlock121* native) {
        return ahjc;
    }

    /// <summary>
    /// Runs btng before the optional 48-byte free, which bit 0 of flags controls.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.TimerHeader* native, uint flags) {
        btng(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// Runs btnf first. Only bit 0 of flags decides whether delete runs; higher bits are ignored.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.SensorSlot* native, uint flags) {
        btnf(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// Nothing happens for NativeTemplateRecord32.
    /// </summary>
    internal static unsafe void ReleaseNativeNoOp(Jaltevio.Interop.Template.NativeTemplateRecord32* native) {
    }

    /// <summary>
    /// Returns false for NativeBlock123 and leaves result and fastCast unwritten.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryQueryInterface(Jaltevio.Interop.Template.NativeBlock123* native, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns ahmz for every NativeBlock123.
    /// </summary>
    internal static unsafe void* GetDefaultVtable(Jaltevio.Interop.Template.NativeBlock123* native) {
        return ahmz;
    }

    /// <summary>
    /// Runs btnp, then frees 48 bytes only if flags is odd.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.StagingCache* native, uint flags) {
        btnp(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// Empty release for BlockMap.
    /// </summary>
    internal static unsafe void ReleaseNativeNoOp(Jaltevio.Interop.Template.BlockMap* native) {
    }

    /// <summary>
    /// Returns false for NativeBlock124 without touching the outputs.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryQueryInterface(Jaltevio.Interop.Template.NativeBlock124* native, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns ahtf, whatever native is.
    /// </summary>
    internal static unsafe void* GetDefaultVtable(Jaltevio.Interop.Template.NativeBlock124* native) {
        return ahtf;
    }

    /// <summary>
    /// Runs btom, then an optional free whose 48-byte size matches the other Template block
    /// overloads.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.Block48Part20* native, uint flags) {
        btom(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// Runs btoo; an odd flags value also frees the 48 bytes.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.TimerSlot* native, uint flags) {
        btoo(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// Runs bton; an odd flags value also frees the 48 bytes.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.TimerNode* native, uint flags) {
        bton(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// Nothing is released for BlockEntry.
    /// </summary>
    internal static unsafe void ReleaseNativeNoOp(Jaltevio.Interop.Template.BlockEntry* native) {
    }

    /// <summary>
    /// NativeBlock125 never yields an interface here.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryQueryInterface(Jaltevio.Interop.Template.NativeBlock125* native, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns ahyo for every NativeBlock125.
    /// </summary>
    internal static unsafe void* GetDefaultVtable(Jaltevio.Interop.Template.NativeBlock125* native) {
        return ahyo;
    }

    /// <summary>
    /// Runs btoz, then frees 48 bytes only when flags is odd.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.UploadRecord* native, uint flags) {
        btoz(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// Runs btoy, then frees 48 bytes only when flags is odd.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.UploadHeader* native, uint flags) {
        btoy(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// Returns false for NativeBlock022.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryQueryInterface(Jaltevio.Interop.Template.NativeBlock022* native, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns aibr whatever native is.
    /// </summary>
    internal static unsafe void* GetDefaultVtable(Jaltevio.Interop.Template.NativeBlock022* native) {
        return aibr;
    }

    /// <summary>
    /// NativeInteropRecord12 sits in Jaltevio.Interop rather than its Template namespace, but it
    /// gets the same treatment: nothing is done.
    /// </summary>
    internal static unsafe void ReleaseNativeNoOp(Jaltevio.Interop.NativeInteropRecord12* native) {
    }

    /// <summary>
    /// Returns false for NativeBlock032.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryQueryInterface(Jaltevio.Interop.Template.NativeBlock032* native, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns aiew for every NativeBlock032.
    /// </summary>
    internal static unsafe void* GetDefaultVtable(Jaltevio.Interop.Template.NativeBlock032* native) {
        return aiew;
    }

    /// <summary>
    /// Runs btpq, then frees 48 bytes only when flags is odd.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.Block48A13* native, uint flags) {
        btpq(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// Does nothing for BlockDescriptor.
    /// </summary>
    internal static unsafe void ReleaseNativeNoOp(Jaltevio.Interop.Template.BlockDescriptor* native) {
    }

    /// <summary>
    /// Returns false for NativeBlock042.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryQueryInterface(Jaltevio.Interop.Template.NativeBlock042* native, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns aiju for every NativeBlock042.
    /// </summary>
    internal static unsafe void* GetDefaultVtable(Jaltevio.Interop.Template.NativeBlock042* native) {
        return aiju;
    }

    /// <summary>
    /// Runs btqc, then frees 48 bytes only when flags is odd.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.Block48Part21* native, uint flags) {
        btqc(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// Runs btqe, then frees 48 bytes only when flags is odd.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.VectorHeader* native, uint flags) {
        btqe(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// Runs btqd, then frees 48 bytes only when flags is odd.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.UploadSlot* native, uint flags) {
        btqd(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// Returns false for NativeBlock052.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryQueryInterface(Jaltevio.Interop.Template.NativeBlock052* native, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns ainh for every NativeBlock052.
    /// </summary>
    internal static unsafe void* GetDefaultVtable(Jaltevio.Interop.Template.NativeBlock052* native) {
        return ainh;
    }

    /// <summary>
    /// Does nothing for StreamState.
    /// </summary>
    internal static unsafe void ReleaseNativeNoOp(Jaltevio.Interop.Template.StreamState* native) {
    }

    /// <summary>
    /// Returns false for NativeBlock072.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryQueryInterface(Jaltevio.Interop.Template.NativeBlock072* native, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns airf for every NativeBlock072.
    /// </summary>
    internal static unsafe void* GetDefaultVtable(Jaltevio.Interop.Template.NativeBlock072* native) {
        return airf;
    }

    /// <summary>
    /// Runs btqr, then frees 48 bytes only when flags is odd.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.Block48Part23* native, uint flags) {
        btqr(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// Runs btqt, then frees 48 bytes only when flags is odd.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.VectorSlot* native, uint flags) {
        btqt(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// Runs btqs, then frees 48 bytes only when flags is odd.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(Jaltevio_.System.Template.VectorNode* native, uint flags) {
        btqs(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// Returns false for NativeBlock1172.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryQueryInterface(Jaltevio.Interop.Template.NativeBlock1172* native, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns aiuy for every NativeBlock1172.
    /// </summary>
    internal static unsafe void* GetDefaultVtable(Jaltevio.Interop.Template.NativeBlock1172* native) {
        return aiuy;
    }

    /// <summary>
    /// Returns false for NativeBlock119.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryQueryInterface(Jaltevio.Interop.Template.NativeBlock119* native, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns aixj for every NativeBlock119.
    /// </summary>
    internal static unsafe void* GetDefaultVtable(Jaltevio.Interop.Template.NativeBlock119* native) {
        return aixj;
    }

    /// <summary>
    /// Returns false for NativeBlock118.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryQueryInterface(Jaltevio.Interop.Template.NativeBlock118* native, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
        return false;
    }

    /// <summary>
    /// Returns aizg for every NativeBlock118.
    /// </summary>
    internal static unsafe void* GetDefaultVtable(Jaltevio.Interop.Template.NativeBlock118* native) {
        return aizg;
    }

    /// <summary>
    /// Reinterprets the bhb pointer as bhc and reads two values with buff and bufg. These become
    /// ComplexF's first and second constructor arguments, in that order. The native memory is only
    /// read.
    /// </summary>
    internal static unsafe Jaltevio.Math.ComplexF ComplexFromNative(NativeLayouts.bhb* complex) {
        return new Jaltevio.Math.ComplexF(buff((NativeLayouts.bhc*)complex), bufg((NativeLayouts.bhc*)complex));
    }

    /// <summary>
    /// The double-precision counterpart: bgz is read as bha, bufc gives the first constructor
    /// argument and bufd the second.
    /// </summary>
    internal static unsafe Jaltevio.Math.ComplexD ComplexDFromNative(NativeLayouts.bgz* complex) {
        return new Jaltevio.Math.ComplexD(bufc((NativeLayouts.bha*)complex), bufd((NativeLayouts.bha*)complex));
    }

    /// <summary>
    /// Writes value.Value into caller-provided storage through bufa and returns the same pointer,
    /// so the call can be used inline wherever a native Key* is expected. The caller owns that
    /// storage.
    /// </summary>
    internal static unsafe Jaltevio_.ObjectSets.Key* KeyToNative(Jaltevio_.ObjectSets.Key* native, Jaltevio.ObjectSets.Key value) {
        bufa(native, value.Value);
        return native;
    }

    /// <summary>
    /// btsq supplies the X argument of System.Drawing.Point and btsp supplies the Y argument.
    /// </summary>
    internal static unsafe System.Drawing.Point PointFromNative(Jaltevio_.Drawing.Template.IntRecord8* point) {
        return new System.Drawing.Point(btsq(point), btsp(point));
    }

    /// <summary>
    /// Both coordinates go to bppz in one call, X before Y, and the caller's buffer is returned.
    /// </summary>
    internal static unsafe Jaltevio_.Drawing.Template.IntRecord8* PointToNative(Jaltevio_.Drawing.Template.IntRecord8* native, System.Drawing.Point point) {
        bppz(native, point.X, point.Y);
        return native;
    }

    /// <summary>
    /// btso gives PointD's first constructor argument and btsn its second.
    /// </summary>
    internal static unsafe Jaltevio.Drawing.PointD PointDFromNative(Jaltevio_.Drawing.Template.DoubleRecord16* point) {
        return new Jaltevio.Drawing.PointD(btso(point), btsn(point));
    }

    /// <summary>
    /// Each component is narrowed before bqpj. Year becomes a ushort (at most 9999, so it fits);
    /// Month, Day, Hour, Minute and Second become bytes; Millisecond (0 to 999) becomes a ushort.
    /// Ticks below a millisecond and DateTime.Kind are not passed, so a time of 12:00:00.0005
    /// arrives as 12:00:00.000.
    /// </summary>
    internal static unsafe Jaltevio_.System.DateTime* DateTimeToNative(Jaltevio_.System.DateTime* native, System.DateTime managedObject) {
        bqpj(native, (ushort)managedObject.Year, (byte)managedObject.Month, (byte)managedObject.Day, (byte)managedObject.Hour, (byte)managedObject.Minute, (byte)managedObject.Second, (ushort)managedObject.Millisecond);
        return native;
    }

    /// <summary>
    /// Treats the wrapper address as a ReservedStamp and returns the object that GetHandleTarget
    /// finds behind it.
    /// </summary>
    internal static unsafe object UnwrapObject(Jaltevio.Interop.ObjectWrapper* wrapper) {
        return GetHandleTarget((ReservedStamp*)wrapper);
    }

    /// <summary>
    /// Uses == on object-typed values, which compares references. Two wrappers over the same
    /// instance compare equal. Two separately boxed equal values, or two distinct objects whose
    /// Equals returns true, compare unequal.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool WrappersAreEqual(Jaltevio.Interop.ObjectWrapper* wrapper, Jaltevio.Interop.ObjectWrapper* other) {
        return UnwrapObject(wrapper) == UnwrapObject(other);
    }

    /// <summary>
    /// NativeBlock67 and NativeBlock68 are both cast to Jaltevio_.System.Any and passed to bpuo, so
    /// they share one release routine.
    /// </summary>
    internal static unsafe void ReleaseNativeObject(Jaltevio.Interop.Template.NativeBlock67* native) {
        bpuo((Jaltevio_.System.Any*)native);
    }

    internal static unsafe void ReleaseNativeObject(Jaltevio.Interop.Template.NativeBlock68* native) {
        bpuo((Jaltevio_.System.Any*)native);
    }

    /// <summary>
    /// Delegates to the bbmh overload for xb. Overload resolution picks a different bbmh for the
    /// jagged NativeBlock58 case below.
    /// </summary>
    internal static unsafe int[] IntArrayFromNative(NativeLayouts.xb* vector) {
        return bbmh(vector);
    }

    /// <summary>
    /// fom is reinterpreted as xb before bpcy is called, so its start must match xb's layout.
    /// </summary>
    internal static unsafe void ReleaseIntArrayNative(NativeLayouts.fom* native) {
        bpcy((NativeLayouts.xb*)native);
    }

    /// <summary>
    /// bilm does the whole conversion; nothing is freed here.
    /// </summary>
    internal static unsafe Jaltevio.System.Collections.Generic.Pair<int[], int>[] PairIntArrayFromNative(NativeLayouts.NativeBlock56* unmanagedObject) {
        return bilm(unmanagedObject);
    }

    /// <summary>
    /// bilo does the whole conversion, the same way the int-array pair reader uses bilm.
    /// </summary>
    internal static unsafe Jaltevio.System.Collections.Generic.Pair<double[][], double[]>[] PairDoubleJaggedFromNative(NativeLayouts.NativeBlock57* unmanagedObject) {
        return bilo(unmanagedObject);
    }

    /// <summary>
    /// Casts fos to foq for bikm. The fov overload below follows the same pattern with fou and
    /// bikq.
    /// </summary>
    internal static unsafe void ReleaseNativeList(NativeLayouts.fos* native) {
        bikm((NativeLayouts.foq*)native);
    }

    /// <summary>
    /// Forwards to bilp without touching the native memory.
    /// </summary>
    internal static unsafe Jaltevio.System.Collections.Generic.Pair<Jaltevio.System.Collections.Generic.Pair<double[], double[][]>, int>[] PairNestedDoubleFromNative(Jaltevio.Interop.Template.NativeBlock55* value) {
        return bilp(value);
    }

    internal static unsafe void ReleaseNativeList(NativeLayouts.fov* native) {
        bikq((NativeLayouts.fou*)native);
    }

    /// <summary>
    /// Forwards to bilq without touching the native memory.
    /// </summary>
    internal static unsafe Jaltevio.System.Collections.Generic.Pair<Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] PairNestedMixedFromNative(NativeLayouts.NativeBlock54* value) {
        return bilq(value);
    }

    /// <summary>
    /// Forwards to ToManagedArray.
    /// </summary>
    internal static unsafe object[] ObjectArrayFromNative(NativeLayouts.agu* vector) {
        return ToManagedArray(vector);
    }

    internal static unsafe int[][] IntJaggedFromNative(NativeLayouts.NativeBlock58* vector) {
        return bbmh(vector);
    }

    /// <summary>
    /// A thin wrapper over FloatJaggedFromNativeArray.
    /// </summary>
    internal static unsafe float[][] FloatJaggedFromNative(Jaltevio.Interop.Template.NativeBlock61* vector) {
        return FloatJaggedFromNativeArray(vector);
    }

    /// <summary>
    /// Passes the wrapper, as a ReservedStamp, to FreeHandle. UnwrapObject reads the same address
    /// as a handle.
    /// </summary>
    internal static unsafe void ReleaseWrappedObject(Jaltevio.Interop.ObjectWrapper* wrapper) {
        FreeHandle((ReservedStamp*)wrapper);
    }

    /// <summary>
    /// Any nonzero mode runs one collection and then waits for finalizers. This includes NaN,
    /// because NaN != 0 is true. A mode of exactly zero, including -0f, runs ten such passes.
    /// </summary>
    internal static void CollectGarbage(float mode) {
        if (mode != 0f)
        {
            System.GC.Collect();
            // Waiting here means the finalizers queued by this collection have run before the
            // method returns.
            System.GC.WaitForPendingFinalizers();
        }
        else
        {
            // pass counts 10, 9, ..., 1, so the body runs ten times. Each later pass can reclaim
            // objects that became unreachable only once the previous pass's finalizers ran.
            for (uint pass = 10u; pass > 0u; pass--)
            {
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
            }
        }
    }

    /// <summary>
    /// Returns obj as an IProxyContainer, or throws System.Exception naming obj's full type. The
    /// message template goes through Jaltevio.Library.LocalizedString before {0} is filled.
    /// </summary>
    internal static Jaltevio.Interop.IProxyContainer AsProxyContainer(object obj) {
        Jaltevio.Interop.IProxyContainer container = obj as Jaltevio.Interop.IProxyContainer;
        // A null obj also leaves container null. obj.GetType() then throws NullReferenceException
        // instead of the formatted message.
        if (container == null)
        {
            throw new System.Exception(string.Format(Jaltevio.Library.LocalizedString("Class {0} must implement IProxyContainer"), obj.GetType().FullName));
        }
        return container;
    }

    /// <summary>
    /// Retargets an existing GCHandle instead of allocating a new one: the object is read from
    /// source's handle and stored into handle's.
    /// </summary>
    internal static unsafe ReservedStamp* SetGCHandleTarget(ReservedStamp* handle, ReservedStamp* source) {
        object target = GetHandleTarget(source);
        // The first 8 bytes at handle are read as the GCHandle's IntPtr value, so handle must
        // point at a stored handle value.
        System.IntPtr handlePointer = new System.IntPtr(*(long*)handle);
        // The explicit conversion from IntPtr to GCHandle throws InvalidOperationException when
        // the value is zero.
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        // GCHandle is a struct, but setting Target changes the runtime's handle slot, so every
        // copy of the same handle value sees the new target.
        gcHandle.Target = target;
        return handle;
    }

    /// <summary>
    /// Forwards to InitPairNativeInner with native viewed as fpe, then returns the original fpc
    /// pointer.
    /// </summary>
    internal static unsafe NativeLayouts.fpc* InitPairNative(NativeLayouts.fpc* native, NativeLayouts.fpo* first, NativeLayouts.fpp* second) {
        InitPairNativeInner((NativeLayouts.fpe*)native, first, second);
        return native;
    }

    /// <summary>
    /// btsu receives the block as fpq, with first and second passed in that order.
    /// </summary>
    internal static unsafe NativeLayouts.fpe* InitPairNativeInner(NativeLayouts.fpe* native, NativeLayouts.fpo* first, NativeLayouts.fpp* second) {
        btsu((NativeLayouts.fpq*)native, first, second);
        return native;
    }

    /// <summary>
    /// Makes the same btsu call as InitPairNativeInner, but for an fpr block. Both paths rely on
    /// fpe and fpr being readable as fpq.
    /// </summary>
    internal static unsafe NativeLayouts.fpr* InitPairNativeAlt(NativeLayouts.fpr* native, NativeLayouts.fpo* first, NativeLayouts.fpp* second) {
        btsu((NativeLayouts.fpq*)native, first, second);
        return native;
    }

    /// <summary>
    /// Reads the element count with btyw, allocates that many rows and fills them from the last
    /// index down to 0, converting each btyv element with ToFloatArray. A count of 0 gives an empty
    /// array, and the loop never runs.
    /// </summary>
    internal static unsafe float[][] FloatJaggedFromNativeArray(Jaltevio.Interop.Template.NativeBlock61* unmanagedArray) {
        long size = (long)btyw(unmanagedArray);
        float[][] result = new float[(int)size][];
        // With size 3 the loop visits indices 2, 1 and 0. index is signed, so it can reach -1 and
        // end the loop; an unsigned counter would wrap instead.
        for (long index = size - 1L; index >= 0L; index--)
        {
            // The long index is cast to ulong only for the native call; inside the loop it is
            // never negative.
            result[index] = ToFloatArray(btyv(unmanagedArray, (ulong)index));
        }
        return result;
    }

    /// <summary>
    /// Uses the same reverse fill: bufh gives the count, and ToBoolValue turns each btei element
    /// into a bool.
    /// </summary>
    internal static unsafe bool[] BoolArrayFromNative(Jaltevio.Interop.Template.NativeBlock28* unmanagedArray) {
        long size = (long)bufh(unmanagedArray);
        bool[] result = new bool[(int)size];
        for (long index = size - 1L; index >= 0L; index--)
        {
            result[index] = ToBoolValue(btei(unmanagedArray, (ulong)index));
        }
        return result;
    }

    /// <summary>
    /// budf gives the count. bude returns a pointer to each element, which is dereferenced and
    /// passed through Identity.
    /// </summary>
    internal static unsafe sbyte[] SByteArrayFromNative(Jaltevio.Interop.Template.NativeBlock36* unmanagedArray) {
        long size = (long)budf(unmanagedArray);
        sbyte[] result = new sbyte[(int)size];
        for (long index = size - 1L; index >= 0L; index--)
        {
            result[index] = Identity(*bude(unmanagedArray, (ulong)index));
        }
        return result;
    }

    /// <summary>
    /// Same shape, with budb for the count and buda for each element pointer.
    /// </summary>
    internal static unsafe short[] ShortArrayFromNative(Jaltevio.Interop.Template.NativeBlock43* unmanagedArray) {
        long size = (long)budb(unmanagedArray);
        short[] result = new short[(int)size];
        for (long index = size - 1L; index >= 0L; index--)
        {
            result[index] = Identity(*buda(unmanagedArray, (ulong)index));
        }
        return result;
    }

    /// <summary>
    /// ReleaseNativeObject above also accepts NativeBlock67; here it is read as a ushort array
    /// through bucx and bucw.
    /// </summary>
    internal static unsafe ushort[] UShortArrayFromNative(Jaltevio.Interop.Template.NativeBlock67* unmanagedArray) {
        long size = (long)bucx(unmanagedArray);
        ushort[] result = new ushort[(int)size];
        for (long index = size - 1L; index >= 0L; index--)
        {
            result[index] = Identity(*bucw(unmanagedArray, (ulong)index));
        }
        return result;
    }

    /// <summary>
    /// buct gives the count and bucs gives the element pointers, filled in reverse order.
    /// </summary>
    internal static unsafe int[] IntArrayFromNativeArray(NativeLayouts.NativeBlock42* unmanagedArray) {
        long size = (long)buct(unmanagedArray);
        int[] result = new int[(int)size];
        for (long index = size - 1L; index >= 0L; index--)
        {
            result[index] = Identity(*bucs(unmanagedArray, (ulong)index));
        }
        return result;
    }

    /// <summary>
    /// bueb gives the count and budn gives the element pointers.
    /// </summary>
    internal static unsafe uint[] UIntArrayFromNative(Jaltevio.Interop.Template.NativeBlock66* unmanagedArray) {
        long size = (long)bueb(unmanagedArray);
        uint[] result = new uint[(int)size];
        for (long index = size - 1L; index >= 0L; index--)
        {
            result[index] = Identity(*budn(unmanagedArray, (ulong)index));
        }
        return result;
    }

    /// <summary>
    /// bucp gives the count and buco gives the element pointers.
    /// </summary>
    internal static unsafe ulong[] ULongArrayFromNative(Jaltevio.Interop.Template.NativeBlock64* unmanagedArray) {
        long size = (long)bucp(unmanagedArray);
        ulong[] result = new ulong[(int)size];
        for (long index = size - 1L; index >= 0L; index--)
        {
            result[index] = Identity(*buco(unmanagedArray, (ulong)index));
        }
        return result;
    }

    /// <summary>
    /// Each element pointer from buck goes through ComplexFromNative, so every entry is built
    /// exactly as a single ComplexF would be.
    /// </summary>
    internal static unsafe Jaltevio.Math.ComplexF[] ComplexFArrayFromNative(Jaltevio.Interop.Template.NativeBlock46* unmanagedArray) {
        long size = (long)bucl(unmanagedArray);
        Jaltevio.Math.ComplexF[] result = new Jaltevio.Math.ComplexF[(int)size];
        for (long index = size - 1L; index >= 0L; index--)
        {
            result[index] = ComplexFromNative(buck(unmanagedArray, (ulong)index));
        }
        return result;
    }

    /// <summary>
    /// buch gives the count, and each bucg element goes through ComplexDFromNative.
    /// </summary>
    internal static unsafe Jaltevio.Math.ComplexD[] ComplexDArrayFromNative(Jaltevio.Interop.Template.NativeBlock45* unmanagedArray) {
        long size = (long)buch(unmanagedArray);
        Jaltevio.Math.ComplexD[] result = new Jaltevio.Math.ComplexD[(int)size];
        for (long index = size - 1L; index >= 0L; index--)
        {
            result[index] = ComplexDFromNative(bucg(unmanagedArray, (ulong)index));
        }
        return result;
    }

    /// <summary>
    /// The element read through bucc is dereferenced before axwv converts it into a Key.
    /// </summary>
    internal static unsafe Jaltevio.ObjectSets.Key[] KeyArrayFromNative(NativeLayouts.agd* unmanagedArray) {
        long size = (long)bucd(unmanagedArray);
        Jaltevio.ObjectSets.Key[] result = new Jaltevio.ObjectSets.Key[(int)size];
        for (long index = size - 1L; index >= 0L; index--)
        {
            result[index] = axwv(*bucc(unmanagedArray, (ulong)index));
        }
        return result;
    }

    /// <summary>
    /// Follows the Key reader's shape: bubv gives the count, and each dereferenced bubu element
    /// goes to axwv.
    /// </summary>
    internal static unsafe Jaltevio.System.Rational[] RationalArrayFromNative(Jaltevio.Interop.Template.NativeBlock32* unmanagedArray) {
        long size = (long)bubv(unmanagedArray);
        Jaltevio.System.Rational[] result = new Jaltevio.System.Rational[(int)size];
        for (long index = size - 1L; index >= 0L; index--)
        {
            result[index] = axwv(*bubu(unmanagedArray, (ulong)index));
        }
        return result;
    }

    /// <summary>
    /// Each budi element goes through PointFromNative, so X and Y are read the same way as for a
    /// single Point.
    /// </summary>
    internal static unsafe System.Drawing.Point[] PointArrayFromNative(NativeLayouts.fpi* unmanagedArray) {
        long size = (long)budj(unmanagedArray);
        System.Drawing.Point[] result = new System.Drawing.Point[(int)size];
        for (long index = size - 1L; index >= 0L; index--)
        {
            result[index] = PointFromNative(budi(unmanagedArray, (ulong)index));
        }
        return result;
    }

    /// <summary>
    /// Unlike the Key and Rational readers, this one passes the pointer from bubs to axwv without
    /// dereferencing it.
    /// </summary>
    internal static unsafe System.Drawing.PointF[] PointFArrayFromNative(NativeLayouts.afg* unmanagedArray) {
        long size = (long)bubt(unmanagedArray);
        System.Drawing.PointF[] result = new System.Drawing.PointF[(int)size];
        for (long index = size - 1L; index >= 0L; index--)
        {
            result[index] = axwv(bubs(unmanagedArray, (ulong)index));
        }
        return result;
    }

    /// <summary>
    /// bubp gives the count, and each bubo element goes through PointDFromNative.
    /// </summary>
    internal static unsafe Jaltevio.Drawing.PointD[] PointDArrayFromNative(NativeLayouts.frh* unmanagedArray) {
        long size = (long)bubp(unmanagedArray);
        Jaltevio.Drawing.PointD[] result = new Jaltevio.Drawing.PointD[(int)size];
        for (long index = size - 1L; index >= 0L; index--)
        {
            result[index] = PointDFromNative(bubo(unmanagedArray, (ulong)index));
        }
        return result;
    }

    /// <summary>
    /// Runs bqal, then frees 24 bytes when flags is odd. This block is smaller than the 48-byte
    /// Template blocks.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(NativeLayouts.NativeBlock41* native, uint flags) {
        bqal(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 24ul);
        }
        return native;
    }

    /// <summary>
    /// Calls ReleaseNativeList on the contents before the optional 56-byte free, so the contents
    /// are handled even when the caller keeps the memory.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(NativeLayouts.fov* native, uint flags) {
        ReleaseNativeList(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 56ul);
        }
        return native;
    }

    /// <summary>
    /// Same as the fov overload, except overload resolution picks the fos ReleaseNativeList.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(NativeLayouts.fos* native, uint flags) {
        ReleaseNativeList(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 56ul);
        }
        return native;
    }

    /// <summary>
    /// Runs bikk, then frees 48 bytes only when flags is odd.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(NativeLayouts.foo* native, uint flags) {
        bikk(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 48ul);
        }
        return native;
    }

    /// <summary>
    /// Runs ReleaseIntArrayNative, then frees 32 bytes when flags is odd.
    /// </summary>
    internal static unsafe void* ReleaseNativeWithFree(NativeLayouts.fom* native, uint flags) {
        ReleaseIntArrayNative(native);
        if ((flags & 1u) != 0u)
        {
            delete(native, 32ul);
        }
        return native;
    }

    /// <summary>
    /// source is never read and target is returned unchanged, so assigning through this overload
    /// copies nothing. The same holds for each OperatorAssign overload below.
    /// </summary>
    internal static unsafe NativeLayouts.fpt* OperatorAssign(NativeLayouts.fpt* target, NativeLayouts.fpt* source) {
        return target;
    }

    internal static unsafe NativeLayouts.fpu* OperatorAssign(NativeLayouts.fpu* target, NativeLayouts.fpu* source) {
        return target;
    }

    internal static unsafe NativeLayouts.fpv* OperatorAssign(NativeLayouts.fpv* target, NativeLayouts.fpv* source) {
        return target;
    }

    internal static unsafe NativeLayouts.fpw* OperatorAssign(NativeLayouts.fpw* target, NativeLayouts.fpw* source) {
        return target;
    }

    internal static unsafe NativeLayouts.fpx* OperatorAssign(NativeLayouts.fpx* target, NativeLayouts.fpx* source) {
        return target;
    }

    /// <summary>
    /// The overloads from fsw through ftc repeat that behaviour, each for its own layout.
    /// </summary>
    internal static unsafe NativeLayouts.fsw* OperatorAssign(NativeLayouts.fsw* target, NativeLayouts.fsw* source) {
        return target;
    }

    internal static unsafe NativeLayouts.fsx* OperatorAssign(NativeLayouts.fsx* target, NativeLayouts.fsx* source) {
        return target;
    }

    internal static unsafe NativeLayouts.fsy* OperatorAssign(NativeLayouts.fsy* target, NativeLayouts.fsy* source) {
        return target;
    }

    internal static unsafe NativeLayouts.fsz* OperatorAssign(NativeLayouts.fsz* target, NativeLayouts.fsz* source) {
        return target;
    }

    internal static unsafe NativeLayouts.fta* OperatorAssign(NativeLayouts.fta* target, NativeLayouts.fta* source) {
        return target;
    }

    internal static unsafe NativeLayouts.ftb* OperatorAssign(NativeLayouts.ftb* target, NativeLayouts.ftb* source) {
        return target;
    }

    /// <summary>
    /// The last overload: ftc also returns target untouched.
    /// </summary>
    internal static unsafe NativeLayouts.ftc* OperatorAssign(NativeLayouts.ftc* target, NativeLayouts.ftc* source) {
        return target;
    }
}
