internal partial class Module1 {
  /// <summary>
  /// Views the holder as its shared counter layout and hands it to rzf. The cast keeps the same
  /// address, so the counter part has to start at offset zero of tr.
  /// </summary>
  internal static unsafe void ReleaseSharedHolder(boost.detail.tr* s) {
    rzf((boost.detail.sp_counted_base*)s);
  }
  /// <summary>
  /// Uses the same pattern as ReleaseSharedHolder: the tx address is viewed as tw and passed on
  /// unchanged, and nothing is returned.
  /// </summary>
  internal static unsafe void ReleaseTxHolder(boost.tx* s) {
    rgd((boost.tw*)s);
  }
  /// <summary>
  /// Forwards the container pointer and parent to rkj through the vk view of s, then returns s so
  /// the call can be chained like a constructor result.
  /// </summary>
  internal static unsafe NativeLayouts.vl* ConstructFromRange(NativeLayouts.vl* s, uint* container, NativeLayouts._Container_base12* parent) {
    rkj((NativeLayouts.vk*)s, container, parent);
    return s;
  }
  /// <summary>
  /// vl, vk and vj all reach the same teardown. DestroyVl calls DestroyVk, both DestroyVk and
  /// DestroyVj call DestroyVn, and DestroyVn passes the address to rzj as an _Iterator_base12.
  /// </summary>
  internal static unsafe void DestroyVk(NativeLayouts.vk* s) {
    DestroyVn((NativeLayouts.vn*)s);
  }
  internal static unsafe void DestroyVl(NativeLayouts.vl* s) {
    DestroyVk((NativeLayouts.vk*)s);
  }
  /// <summary>
  /// Every destroy in the vl, vk and vj family ends here, so changing this call changes the
  /// teardown of all three layouts.
  /// </summary>
  internal static unsafe void DestroyVn(NativeLayouts.vn* s) {
    rzj((NativeLayouts._Iterator_base12*)s);
  }
  internal static unsafe void DestroyVj(NativeLayouts.vj* s) {
    DestroyVn((NativeLayouts.vn*)s);
  }
  /// <summary>
  /// Tears down FixedBlock119 through the vo view of the same address. Nothing else is released
  /// here.
  /// </summary>
  internal static unsafe void DestroyVt(NativeLayouts.FixedBlock119* s) {
    rgn((NativeLayouts.vo*)s);
  }
  /// <summary>
  /// Zeroes the first eight bytes of the container base and returns it for chaining. Any bytes
  /// after that first long are left as they were.
  /// </summary>
  internal static unsafe NativeLayouts._Container_base12* ClearContainerBase(NativeLayouts._Container_base12* s) {
    *(((long*)s)+(0UL)) = (long)0;
    return s;
  }
  internal static unsafe void DestroyWh(NativeLayouts.wh* s) {
    rgq((boost.ve*)s);
  }
  /// <summary>
  /// No memory is taken here. The requested size is ignored and the caller's address _Where comes
  /// back as is, so the object is built in storage the caller already owns. The third argument only
  /// selects this overload.
  /// </summary>
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, aa.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  internal static unsafe void delete(void* A_0, void* A_1, aa.__clr_placement_new_t A_2) {}
  /// <summary>
  /// Hands ownership of the stored pointer to the caller. Slot 0 is read and then set to null
  /// before the old value is returned, so a later FreeOwnedPointer on this holder passes null
  /// rather than the released block.
  /// </summary>
  internal static unsafe sbyte* ReleaseOwnedPointer(msclr.interop.details.aap* s) {
    sbyte* t;
    sbyte* @as = *(((sbyte**)s)+(0UL));
    *(((sbyte**)s)+(0UL)) = (sbyte*)0;
    t = @as;
    return t;
  }
  /// <summary>
  /// Reads slot 0 without changing it. Unlike ReleaseOwnedPointer, the holder keeps the pointer, so
  /// a later FreeOwnedPointer still passes this same value.
  /// </summary>
  internal static unsafe sbyte* PeekOwnedPointer(msclr.interop.details.aap* s) {
    sbyte* t = *(((sbyte**)s)+(0UL));
    return t;
  }
  /// <summary>
  /// Passes slot 0 to rzl but leaves the slot's value in place, so a second call on the same holder
  /// passes the same pointer again.
  /// </summary>
  internal static unsafe void FreeOwnedPointer(msclr.interop.details.aap* s) {
    rzl(*(((sbyte**)s)+(0UL)));
  }
  /// <summary>
  /// Requests _size bytes from sdd and stores the result in slot 0. Any earlier value in the slot
  /// is overwritten without going through FreeOwnedPointer, so callers release a still-owned
  /// pointer first. Returns the holder for chaining.
  /// </summary>
  internal static unsafe msclr.interop.details.aap* AllocateOwnedPointer(msclr.interop.details.aap* s, ulong _size) {
    sbyte* t = (sbyte*)sdd(_size);
    *(((sbyte**)s)+(0UL)) = (sbyte*)t;
    return s;
  }
  /// <summary>
  /// ank follows the same teardown path as DestroyVn, handing its address to rzj as an
  /// _Iterator_base12.
  /// </summary>
  internal static unsafe void DestroyAnk(NativeLayouts.ank* s) {
    rzj((NativeLayouts._Iterator_base12*)s);
  }
  /// <summary>
  /// Writes nothing: source is never read and the destination comes back unchanged. The same holds
  /// for every Copy method in this class whose body is only a return statement.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.alq* CopyAlq(NativeLayouts.alq* s, NativeLayouts.alq* source) {
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.amp* CopyAmp(NativeLayouts.amp* s, NativeLayouts.amp* source) {
    return s;
  }
  /// <summary>
  /// anl is destroyed through its anm view, which ends at rzj like the iterator layouts above.
  /// </summary>
  internal static unsafe void DestroyAnl(NativeLayouts.anl* s) {
    DestroyAnm((NativeLayouts.anm*)s);
  }
  internal static unsafe void DestroyAnm(NativeLayouts.anm* s) {
    rzj((NativeLayouts._Iterator_base12*)s);
  }
  /// <summary>
  /// Assignment and copy of anl go through different routines. AssignAnl calls xsv on the anm
  /// views, while CopyAnl calls rhh, so editing one path leaves the other as it is.
  /// </summary>
  internal static unsafe NativeLayouts.anl* AssignAnl(NativeLayouts.anl* s, NativeLayouts.anl* source) {
    xsv((NativeLayouts.anm*)s, (NativeLayouts.anm*)source);
    return s;
  }
  internal static unsafe void DestroyAno(NativeLayouts.ano* s) {
    rzj((NativeLayouts._Iterator_base12*)s);
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.wg* CopyWg(NativeLayouts.wg* s, NativeLayouts.wg* source) {
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.vr* CopyVr(NativeLayouts.vr* s, NativeLayouts.vr* source) {
    return s;
  }
  /// <summary>
  /// Forwards to rhl on the ano views of both objects and returns the destination for chaining.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.ann* CopyAnn(NativeLayouts.ann* s, NativeLayouts.ann* source) {
    rhl((NativeLayouts.ano*)s, (NativeLayouts.ano*)source);
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.anl* CopyAnl(NativeLayouts.anl* s, NativeLayouts.anl* source) {
    rhh((NativeLayouts.anm*)s, (NativeLayouts.anm*)source);
    return s;
  }
  /// <summary>
  /// Teardown by sde always runs first. Bit 1 of flags then decides whether the block is released,
  /// and bit 4 decides how. With 4 clear the pointer goes to sdf; with 4 set it goes to delete
  /// along with the 80-byte size. For example, flags 1 goes to sdf, flags 5 goes to delete with 80,
  /// and flags 0 or 4 run only the teardown.
  /// </summary>
  internal static unsafe void* DestroyDirIteratorImpl(boost.filesystem.detail.dir_itr_imp* s, uint flags) {
    sde((boost.filesystem.detail.dir_itr_imp*)s);
    if (((int)flags & 1) != 0) {
      if (((int)flags & 4) == 0) {
        sdf((void*)s);
      } else {
        delete((void*)s, 80UL);
      }
    }
    // The result is s even when the block was released in the branch above, so callers may compare
    // it but must not read through it.
    void* t = (void*)s;
    return t;
  }
  /// <summary>
  /// Bit 1 of flags frees the 48-byte block after teardown. Other bits are ignored here, and flags = 0
  /// only runs the teardown.
  /// </summary>
  internal static unsafe void* DestroyRecursiveDirIteratorImpl(boost.filesystem.detail.recur_dir_itr_imp* s, uint flags) {
    // rjg runs before the flag test, as sde does in DestroyDirIteratorImpl. Here a set bit 1
    // always goes to delete with 48 bytes, so flags 5 behaves exactly like flags 1.
    rjg((boost.filesystem.detail.recur_dir_itr_imp*)s);
    if (((int)flags & 1) != 0) {
      delete((void*)s, 48UL);
    }
    void* t = (void*)s;
    return t;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.aja* CopyAja(NativeLayouts.aja* s, NativeLayouts.aja* source) {
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.ajb* CopyAjb(NativeLayouts.ajb* s, NativeLayouts.ajb* source) {
    return s;
  }
  /// <summary>
  /// Finalizes the implementation, then frees its 104 bytes only when bit 1 of flags is set. The
  /// pointer is returned even after it has been freed, so callers must not use it in that case.
  /// </summary>
  internal static unsafe void* DestroyFunctionImplementation(Jaltevio_.System.Functions.Template.zo.Implementation* s, uint flags) {
    // Teardown goes through FinalizeFunctionImplementation, which reaches sda via the
    // Detail.Implementation view. This destroy path and the finalize path therefore share a single
    // teardown routine.
    FinalizeFunctionImplementation((Jaltevio_.System.Functions.Template.zo.Implementation*)s);
    if (((int)flags & 1) != 0) {
      delete((void*)s, 104UL);
    }
    void* t = (void*)s;
    return t;
  }
  /// <summary>
  /// Teardown always runs. The 8-byte block is freed only when bit 1 of flags is set.
  /// </summary>
  internal static unsafe void* DestroyTemplateAah(Jaltevio_.System.Template.aah* s, uint flags) {
    // A worked case: flags 3 gives 3 & 1 = 1, so the 8 bytes are released after scm; flags 2 gives
    // 2 & 1 = 0, so only scm runs.
    scm((Jaltevio_.System.Template.aah*)s);
    if (((int)flags & 1) != 0) {
      delete((void*)s, 8UL);
    }
    void* t = (void*)s;
    return t;
  }
  /// <summary>
  /// Teardown always runs. The 160-byte block is freed only when bit 1 of flags is set.
  /// </summary>
  internal static unsafe void* DestroyIoDetailVh(boost.io.detail.vh* s, uint flags) {
    // rjt finishes before the release check, so the object's teardown never touches memory already
    // handed to delete.
    rjt((boost.io.detail.vh*)s);
    if (((int)flags & 1) != 0) {
      delete((void*)s, 160UL);
    }
    void* t = (void*)s;
    return t;
  }
  /// <summary>
  /// Teardown always runs. The 8-byte iterator is freed only when bit 1 of flags is set.
  /// </summary>
  internal static unsafe void* DestroyDirectoryIterator(boost.filesystem.directory_iterator* s, uint flags) {
    // sad runs first, so the iterator is torn down before any release. With flags 1 the 8-byte
    // block then goes to delete.
    sad((boost.filesystem.directory_iterator*)s);
    if (((int)flags & 1) != 0) {
      delete((void*)s, 8UL);
    }
    void* t = (void*)s;
    return t;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.aiy* CopyAiy(NativeLayouts.aiy* s, NativeLayouts.aiy* source) {
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.aiz* CopyAiz(NativeLayouts.aiz* s, NativeLayouts.aiz* source) {
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.wo* CopyWo(NativeLayouts.wo* s, NativeLayouts.wo* source) {
    return s;
  }
  /// <summary>
  /// Views the template implementation as Detail.Implementation and calls sda on the same address.
  /// No memory is released here; DestroyFunctionImplementation does that after this returns when
  /// bit 1 is set.
  /// </summary>
  internal static unsafe void FinalizeFunctionImplementation(Jaltevio_.System.Functions.Template.zo.Implementation* s) {
    sda((Jaltevio_.System.Functions.Detail.Implementation*)s);
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.atu* CopyAtu(NativeLayouts.atu* s, NativeLayouts.atu* source) {
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.atw* CopyAtw(NativeLayouts.atw* s, NativeLayouts.atw* source) {
    return s;
  }
  /// <summary>
  /// vl assignment goes through AssignVk, which calls xtb on the vn views. Copy construction
  /// (CopyVl, CopyVk, CopyVj) calls rkk instead, so assignment and copy follow separate routines.
  /// </summary>
  internal static unsafe NativeLayouts.vl* AssignVl(NativeLayouts.vl* s, NativeLayouts.vl* source) {
    AssignVk((NativeLayouts.vk*)s, (NativeLayouts.vk*)source);
    return s;
  }
  internal static unsafe NativeLayouts.vk* AssignVk(NativeLayouts.vk* s, NativeLayouts.vk* source) {
    xtb((NativeLayouts.vn*)s, (NativeLayouts.vn*)source);
    return s;
  }
  /// <summary>
  /// CopyVj and CopyVk both call rkk on the vn views directly. CopyVl reaches rkk one step later,
  /// through CopyVk.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.vj* CopyVj(NativeLayouts.vj* s, NativeLayouts.vj* source) {
    rkk((NativeLayouts.vn*)s, (NativeLayouts.vn*)source);
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.vl* CopyVl(NativeLayouts.vl* s, NativeLayouts.vl* source) {
    CopyVk((NativeLayouts.vk*)s, (NativeLayouts.vk*)source);
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.vk* CopyVk(NativeLayouts.vk* s, NativeLayouts.vk* source) {
    rkk((NativeLayouts.vn*)s, (NativeLayouts.vn*)source);
    return s;
  }
  /// <summary>
  /// aup mirrors the vl family with auq as its base view. Destroy ends at rzj, copy and range
  /// construction both call rkn, and assignment calls xtc.
  /// </summary>
  internal static unsafe void DestroyAup(NativeLayouts.aup* s) {
    DestroyAuq((NativeLayouts.auq*)s);
  }
  internal static unsafe void DestroyAuq(NativeLayouts.auq* s) {
    rzj((NativeLayouts._Iterator_base12*)s);
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.aup* CopyAup(NativeLayouts.aup* s, NativeLayouts.aup* source) {
    rkn((NativeLayouts.auq*)s, (NativeLayouts.auq*)source);
    return s;
  }
  internal static unsafe NativeLayouts.aup* AssignAup(NativeLayouts.aup* s, NativeLayouts.aup* source) {
    xtc((NativeLayouts.auq*)s, (NativeLayouts.auq*)source);
    return s;
  }
  /// <summary>
  /// This rkn call takes three arguments, container and parent included, so it is a different
  /// overload from the two-argument call in CopyAup.
  /// </summary>
  internal static unsafe NativeLayouts.aup* ConstructAupFromRange(NativeLayouts.aup* s, uint* container, NativeLayouts._Container_base12* parent) {
    rkn((NativeLayouts.auq*)s, (uint*)container, (NativeLayouts._Container_base12*)parent);
    return s;
  }
  /// <summary>
  /// Teardown always runs. The 40-byte string object is freed only when bit 1 of flags is set.
  /// </summary>
  internal static unsafe void* DestroyUnmanagedString(NativeLayouts.su* s, uint flags) {
    // scw runs before the release check, so the string's own teardown happens either way. With
    // flags 0 the 40 bytes of object storage stay with the caller.
    scw((NativeLayouts.su*)s);
    if (((int)flags & 1) != 0) {
      delete((void*)s, 40UL);
    }
    void* t = (void*)s;
    return t;
  }
  /// <summary>
  /// Assignment from another optional goes through sdb on the uk views. The result is s, returned
  /// for chaining as an assignment operator would be.
  /// </summary>
  internal static unsafe boost.uj* AssignOptional(boost.uj* s, boost.uj* rhs) {
    sdb((boost.optional_detail.uk*)s, (boost.optional_detail.uk*)rhs);
    boost.uj* t = (boost.uj*)s;
    return t;
  }
  /// <summary>
  /// Copy construction calls sdc, which differs from the sdb used by AssignOptional and the xti
  /// used by AssignOptionalValue.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe boost.uj* CopyOptional(boost.uj* s, boost.uj* source) {
    sdc((boost.optional_detail.uk*)s, (boost.optional_detail.uk*)source);
    return s;
  }
  /// <summary>
  /// Has the same shape as AssignOptional but forwards to xti, with the source again viewed as uk.
  /// </summary>
  internal static unsafe boost.uj* AssignOptionalValue(boost.uj* s, boost.uj* source) {
    xti((boost.optional_detail.uk*)s, (boost.optional_detail.uk*)source);
    return s;
  }
  /// <summary>
  /// Builds a fresh managed options object and fills its four properties, one per native accessor,
  /// all read from the same umValue. The default assignment is replaced at once by the new object,
  /// and the repeated casts to the same type change nothing.
  /// </summary>
  internal static unsafe Jaltevio.ObjectSets.Matching.DescriptorMatchingOptions ReadMatchingOptions(Jaltevio_.ObjectSets.Matching.DescriptorMatchingOptions* umValue) {
    Jaltevio.ObjectSets.Matching.DescriptorMatchingOptions s = default;
    s = new Jaltevio.ObjectSets.Matching.DescriptorMatchingOptions();
    ((Jaltevio.ObjectSets.Matching.DescriptorMatchingOptions)s).PreselectionMatchesCount = sds((Jaltevio_.ObjectSets.Matching.DescriptorMatchingOptions*)umValue);
    ((Jaltevio.ObjectSets.Matching.DescriptorMatchingOptions)s).GetAllMatches = sdr((Jaltevio_.ObjectSets.Matching.DescriptorMatchingOptions*)umValue);
    ((Jaltevio.ObjectSets.Matching.DescriptorMatchingOptions)s).GetPreselectedMatches = sdq((Jaltevio_.ObjectSets.Matching.DescriptorMatchingOptions*)umValue);
    ((Jaltevio.ObjectSets.Matching.DescriptorMatchingOptions)s).FullAffineTransform = sdp((Jaltevio_.ObjectSets.Matching.DescriptorMatchingOptions*)umValue);
    Jaltevio.ObjectSets.Matching.DescriptorMatchingOptions t = (Jaltevio.ObjectSets.Matching.DescriptorMatchingOptions)s;
    return t;
  }
  /// <summary>
  /// Converts the managed key's Value to long and passes it into the native key through sfl.
  /// Returns the native pointer for chaining.
  /// </summary>
  internal static unsafe Jaltevio_.ObjectSets.Key* WriteKey(Jaltevio_.ObjectSets.Key* s, Jaltevio.ObjectSets.Key value) {
    sfl((Jaltevio_.ObjectSets.Key*)s, (long)((Jaltevio.ObjectSets.Key)value).Value);
    Jaltevio_.ObjectSets.Key* t = (Jaltevio_.ObjectSets.Key*)s;
    return t;
  }
  /// <summary>
  /// Hands the native pointer to the managed results constructor and returns what it builds. This
  /// method copies nothing itself.
  /// </summary>
  internal static unsafe Jaltevio.ObjectSets.Matching.DescriptorMatchingResults ReadMatchingResults(Jaltevio_.ObjectSets.Matching.DescriptorMatchingResults* umValue) {
    Jaltevio.ObjectSets.Matching.DescriptorMatchingResults s = new Jaltevio.ObjectSets.Matching.DescriptorMatchingResults((Jaltevio_.ObjectSets.Matching.DescriptorMatchingResults*)umValue);
    return s;
  }
  /// <summary>
  /// Sizes the managed array from sff, then fills it from the last index down to zero, converting
  /// each native element from sfe through rlx. For a native length of 3 the writes go to indices 2,
  /// 1 and 0. For length 0 the loop never runs and an empty array is returned.
  /// </summary>
  internal static unsafe Jaltevio.System.Collections.Generic.Pair<Jaltevio.ObjectSets.Key, Jaltevio.ObjectSets.Key>[] ReadPairArray(NativeLayouts.NativeBlock130* unmanagedArray) {
    Jaltevio.System.Collections.Generic.Pair<Jaltevio.ObjectSets.Key, Jaltevio.ObjectSets.Key>[] t = new Jaltevio.System.Collections.Generic.Pair<Jaltevio.ObjectSets.Key, Jaltevio.ObjectSets.Key>[(int)sff(unmanagedArray)];
    // sff is called again for the loop start. The native array must keep its length between the
    // allocation above and this line, or the indexes would fall outside t.
    for (long s = (long)sff(unmanagedArray) - 1; s >= 0; s--) {
      t[s] = rlx(sfe(unmanagedArray, (ulong)s));
    }
    return t;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.azn* CopyAzn(NativeLayouts.azn* s, NativeLayouts.azn* source) {
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.azu* CopyAzu(NativeLayouts.azu* s, NativeLayouts.azu* source) {
    return s;
  }
  /// <summary>
  /// Another placement overload in which only the tag type differs. _Where is returned unchanged
  /// and no memory is taken.
  /// </summary>
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, aj.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  /// <summary>
  /// A plain integer cast with no range check. A managed value outside the defined members reaches
  /// the tag unchanged (a raw 7 stays 7), so both enums must keep the same numbering.
  /// </summary>
  internal static Jaltevio_.Images.EdgeDetection.EdgeTypeEnumTag ToEnumTag(Jaltevio.Images.EdgeDetection.EdgeTypeEnum value) {
    Jaltevio_.Images.EdgeDetection.EdgeTypeEnumTag s = (Jaltevio_.Images.EdgeDetection.EdgeTypeEnumTag)value;
    return s;
  }
  /// <summary>
  /// Uses the same one-to-one cast as the other ToEnumTag overloads. Which overload runs is chosen
  /// by the managed enum type of the argument.
  /// </summary>
  internal static Jaltevio_.Geometry.PredefinedNgbGraphEnumTag ToEnumTag(Jaltevio.Geometry.PredefinedNgbGraphEnum value) {
    Jaltevio_.Geometry.PredefinedNgbGraphEnumTag s = (Jaltevio_.Geometry.PredefinedNgbGraphEnumTag)value;
    return s;
  }
  /// <summary>
  /// Every DisposeAnyHolder method views its argument as AnyHolderBase and calls sjp on that
  /// address. All holder kinds share one disposal path and differ only in the pointer type they
  /// accept.
  /// </summary>
  internal static unsafe void DisposeAnyHolderBjl(Jaltevio_.System.Detail.DetailLength* s) {
    sjp((Jaltevio_.System.Detail.AnyHolderBase*)s);
  }
  internal static unsafe void DisposeAnyHolderBjm(Jaltevio_.System.Detail.DetailCounter* s) {
    sjp((Jaltevio_.System.Detail.AnyHolderBase*)s);
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.bkr* CopyBkr(NativeLayouts.bkr* s, NativeLayouts.bkr* source) {
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.bkt* CopyBkt(NativeLayouts.bkt* s, NativeLayouts.bkt* source) {
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.bkv* CopyBkv(NativeLayouts.bkv* s, NativeLayouts.bkv* source) {
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.bkx* CopyBkx(NativeLayouts.bkx* s, NativeLayouts.bkx* source) {
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.bkz* CopyBkz(NativeLayouts.bkz* s, NativeLayouts.bkz* source) {
    return s;
  }
  /// <summary>
  /// Teardown always runs. The 8-byte block is freed only when bit 1 of flags is set.
  /// </summary>
  internal static unsafe void* DestroyTemplateZt(Jaltevio_.System.Template.zt* s, uint flags) {
    // Each template type keeps its own teardown routine: sby here, sbw for zu and sbu for zv, even
    // though all three release 8 bytes the same way.
    sby((Jaltevio_.System.Template.zt*)s);
    if (((int)flags & 1) != 0) {
      delete((void*)s, 8UL);
    }
    void* t = (void*)s;
    return t;
  }
  /// <summary>
  /// Teardown always runs. The 8-byte block is freed only when bit 1 of flags is set.
  /// </summary>
  internal static unsafe void* DestroyTemplateZu(Jaltevio_.System.Template.zu* s, uint flags) {
    sbw((Jaltevio_.System.Template.zu*)s);
    if (((int)flags & 1) != 0) {
      delete((void*)s, 8UL);
    }
    void* t = (void*)s;
    return t;
  }
  /// <summary>
  /// Teardown always runs. The 8-byte block is freed only when bit 1 of flags is set.
  /// </summary>
  internal static unsafe void* DestroyTemplateZv(Jaltevio_.System.Template.zv* s, uint flags) {
    sbu((Jaltevio_.System.Template.zv*)s);
    if (((int)flags & 1) != 0) {
      delete((void*)s, 8UL);
    }
    void* t = (void*)s;
    return t;
  }
  /// <summary>
  /// An identity conversion that returns the value as given. ToInt32 and ToInt64 follow the same
  /// pattern for their types.
  /// </summary>
  internal static double ToDouble(double value) {
    double s = value;
    return s;
  }
  internal static unsafe void DisposeAnyHolderAqx(Jaltevio_.System.Detail.DetailLink* s) {
    sjp((Jaltevio_.System.Detail.AnyHolderBase*)s);
  }
  /// <summary>
  /// Teardown always runs. The 48-byte block is freed only when bit 1 of flags is set.
  /// </summary>
  internal static unsafe void* DestroyAix(NativeLayouts.aix* s, uint flags) {
    // aix uses the same 48-byte size as the recursive directory iterator. Only bit 1 decides the
    // release, so flags 2 runs just rns.
    rns((NativeLayouts.aix*)s);
    if (((int)flags & 1) != 0) {
      delete((void*)s, 48UL);
    }
    void* t = (void*)s;
    return t;
  }
  internal static unsafe void delete(void* A_0, void* A_1, i.__clr_placement_new_t A_2) {}
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, i.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  internal static unsafe void delete(void* A_0, void* A_1, z.__clr_placement_new_t A_2) {}
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, z.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.bqr* CopyBqr(NativeLayouts.bqr* s, NativeLayouts.bqr* source) {
    return s;
  }
  /// <summary>
  /// Teardown always runs. The 8-byte block is freed only when bit 1 of flags is set.
  /// </summary>
  internal static unsafe void* DestroyTemplateBeo(Jaltevio_.System.Template.beo* s, uint flags) {
    // A worked case: flags 1 runs shb and then releases 8 bytes, while flags 0 runs shb only. The
    // pointer is returned in both cases.
    shb((Jaltevio_.System.Template.beo*)s);
    if (((int)flags & 1) != 0) {
      delete((void*)s, 8UL);
    }
    void* t = (void*)s;
    return t;
  }
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, g.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  /// <summary>
  /// The U1 marshalling on both the return value and the parameter makes the bool cross the native
  /// boundary as one byte. The value itself passes through unchanged.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool ToBoolean([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool value) {
    bool s = value;
    return s;
  }
  internal static unsafe void DisposeAnyHolderAqu(Jaltevio_.System.Detail.DetailFrame* s) {
    sjp((Jaltevio_.System.Detail.AnyHolderBase*)s);
  }
  internal static unsafe void delete(void* A_0, void* A_1, n.__clr_placement_new_t A_2) {}
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, n.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  internal static Jaltevio_.Images.Geometry.InterpolationTypeEnumTag ToEnumTag(Jaltevio.Images.Geometry.InterpolationTypeEnum value) {
    Jaltevio_.Images.Geometry.InterpolationTypeEnumTag s = (Jaltevio_.Images.Geometry.InterpolationTypeEnumTag)value;
    return s;
  }
  internal static unsafe void DisposeAnyHolderBuh(Jaltevio_.System.Detail.DetailState* s) {
    sjp((Jaltevio_.System.Detail.AnyHolderBase*)s);
  }
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, ak.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  internal static unsafe void DisposeAnyHolderBzu(Jaltevio_.System.Detail.DetailBucket* s) {
    sjp((Jaltevio_.System.Detail.AnyHolderBase*)s);
  }
  internal static unsafe void DisposeAnyHolderAqw(Jaltevio_.System.Detail.DetailToken* s) {
    sjp((Jaltevio_.System.Detail.AnyHolderBase*)s);
  }
  /// <summary>
  /// Gets a byte pointer from spj and builds a new managed string from the bytes up to the first
  /// zero byte. The result is a separate copy, so later changes to the native string do not reach
  /// it.
  /// </summary>
  internal static unsafe string ReadUnmanagedString(NativeLayouts.su* unmanagedString) {
    string s = new string((sbyte*)spj((NativeLayouts.su*)unmanagedString));
    return s;
  }
  internal static unsafe void delete(void* A_0, void* A_1, ai.__clr_placement_new_t A_2) {}
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, ai.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  internal static Jaltevio_.ObjectSets.Measurements.StatisticsEnumTag ToEnumTag(Jaltevio.ObjectSets.Measurements.StatisticsEnum value) {
    Jaltevio_.ObjectSets.Measurements.StatisticsEnumTag s = (Jaltevio_.ObjectSets.Measurements.StatisticsEnumTag)value;
    return s;
  }
  internal static Jaltevio_.ObjectSets.Measurements.StandardShapeMeasurementEnumTag ToEnumTag(Jaltevio.ObjectSets.Measurements.StandardShapeMeasurementEnum value) {
    Jaltevio_.ObjectSets.Measurements.StandardShapeMeasurementEnumTag s = (Jaltevio_.ObjectSets.Measurements.StandardShapeMeasurementEnumTag)value;
    return s;
  }
  internal static Jaltevio_.ObjectSets.Measurements.FeretShapeMeasurementEnumTag ToEnumTag(Jaltevio.ObjectSets.Measurements.FeretShapeMeasurementEnum value) {
    Jaltevio_.ObjectSets.Measurements.FeretShapeMeasurementEnumTag s = (Jaltevio_.ObjectSets.Measurements.FeretShapeMeasurementEnumTag)value;
    return s;
  }
  internal static Jaltevio_.ObjectSets.Measurements.ProjectionShapeMeasurementEnumTag ToEnumTag(Jaltevio.ObjectSets.Measurements.ProjectionShapeMeasurementEnum value) {
    Jaltevio_.ObjectSets.Measurements.ProjectionShapeMeasurementEnumTag s = (Jaltevio_.ObjectSets.Measurements.ProjectionShapeMeasurementEnumTag)value;
    return s;
  }
  internal static Jaltevio_.ObjectSets.Measurements.TextureMeasurementEnumTag ToEnumTag(Jaltevio.ObjectSets.Measurements.TextureMeasurementEnum value) {
    Jaltevio_.ObjectSets.Measurements.TextureMeasurementEnumTag s = (Jaltevio_.ObjectSets.Measurements.TextureMeasurementEnumTag)value;
    return s;
  }
  internal static Jaltevio_.ObjectSets.Measurements.ChainMeasurementEnumTag ToEnumTag(Jaltevio.ObjectSets.Measurements.ChainMeasurementEnum value) {
    Jaltevio_.ObjectSets.Measurements.ChainMeasurementEnumTag s = (Jaltevio_.ObjectSets.Measurements.ChainMeasurementEnumTag)value;
    return s;
  }
  internal static Jaltevio_.ObjectSets.Measurements.LineMeasurementEnumTag ToEnumTag(Jaltevio.ObjectSets.Measurements.LineMeasurementEnum value) {
    Jaltevio_.ObjectSets.Measurements.LineMeasurementEnumTag s = (Jaltevio_.ObjectSets.Measurements.LineMeasurementEnumTag)value;
    return s;
  }
  /// <summary>cpp module does not support exporting global enumerations.
  ///             As a workaround, e_export calls expects this function to be
  ///             available from the libraries requesting the conversion between the
  ///             Tag and Enum.</summary>
  internal static Jaltevio_.ObjectSets.Measurements.DescriptorExtractorEnumTag ToEnumTag(Jaltevio.ObjectSets.Measurements.DescriptorExtractorEnum value) {
    Jaltevio_.ObjectSets.Measurements.DescriptorExtractorEnumTag s = (Jaltevio_.ObjectSets.Measurements.DescriptorExtractorEnumTag)value;
    return s;
  }
  /// <summary>
  /// Starts from a default Moments and sets six fields, minimum through kurtosis, each from its own
  /// native accessor on the same pointer. Any field not listed here keeps its default value.
  /// </summary>
  internal static unsafe Jaltevio.Math.Moments ReadMoments(Jaltevio_.Math.Moments* moments) {
    Jaltevio.Math.Moments s, t;
    t = default;
    t.Minimum = spl((Jaltevio_.Math.Moments*)moments);
    t.Maximum = spm((Jaltevio_.Math.Moments*)moments);
    t.Mean = spn((Jaltevio_.Math.Moments*)moments);
    t.StandardDeviation = spo((Jaltevio_.Math.Moments*)moments);
    t.Skewness = spp((Jaltevio_.Math.Moments*)moments);
    t.Kurtosis = spq((Jaltevio_.Math.Moments*)moments);
    s = t;
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.cgd* CopyCgd(NativeLayouts.cgd* s, NativeLayouts.cgd* source) {
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.cge* CopyCge(NativeLayouts.cge* s, NativeLayouts.cge* source) {
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.cgf* CopyCgf(NativeLayouts.cgf* s, NativeLayouts.cgf* source) {
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.cgg* CopyCgg(NativeLayouts.cgg* s, NativeLayouts.cgg* source) {
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.cgh* CopyCgh(NativeLayouts.cgh* s, NativeLayouts.cgh* source) {
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.cgi* CopyCgi(NativeLayouts.cgi* s, NativeLayouts.cgi* source) {
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.cgj* CopyCgj(NativeLayouts.cgj* s, NativeLayouts.cgj* source) {
    return s;
  }
  internal static unsafe void DisposeAnyHolderCih(Jaltevio_.System.Detail.cih* s) {
    sjp((Jaltevio_.System.Detail.AnyHolderBase*)s);
  }
  internal static unsafe void DisposeAnyHolderCin(Jaltevio_.System.Detail.DetailGroup* s) {
    sjp((Jaltevio_.System.Detail.AnyHolderBase*)s);
  }
  internal static unsafe void DisposeAnyHolderCio(Jaltevio_.System.Detail.DetailBuffer* s) {
    sjp((Jaltevio_.System.Detail.AnyHolderBase*)s);
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.ckp* CopyCkp(NativeLayouts.ckp* s, NativeLayouts.ckp* source) {
    return s;
  }
  /// <summary>
  /// Teardown always runs. The 8-byte block is freed only when bit 1 of flags is set.
  /// </summary>
  internal static unsafe void* DestroyTemplateAbz(Jaltevio_.System.Template.abz* s, uint flags) {
    // sov finishes before the flag test. With flags 1 the 8-byte block is then given to delete,
    // and the returned pointer must not be read afterwards.
    sov((Jaltevio_.System.Template.abz*)s);
    if (((int)flags & 1) != 0) {
      delete((void*)s, 8UL);
    }
    void* t = (void*)s;
    return t;
  }
  internal static int ToInt32(int value) {
    int s = value;
    return s;
  }
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, f.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  internal static unsafe void delete(void* A_0, void* A_1, p.__clr_placement_new_t A_2) {}
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, p.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  internal static Jaltevio_.Geometry.PredefinedStructuringElementEnumTag ToEnumTag(Jaltevio.Geometry.PredefinedStructuringElementEnum value) {
    Jaltevio_.Geometry.PredefinedStructuringElementEnumTag s = (Jaltevio_.Geometry.PredefinedStructuringElementEnumTag)value;
    return s;
  }
  internal static unsafe void DisposeAnyHolderBjj(Jaltevio_.System.Detail.DetailOffset* s) {
    sjp((Jaltevio_.System.Detail.AnyHolderBase*)s);
  }
  internal static unsafe void delete(void* A_0, void* A_1, y.__clr_placement_new_t A_2) {}
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, y.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  internal static long ToInt64(long value) {
    long s = value;
    return s;
  }
  internal static unsafe void delete(void* A_0, void* A_1, x.__clr_placement_new_t A_2) {}
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, x.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, u.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  internal static unsafe void delete(void* A_0, void* A_1, ah.__clr_placement_new_t A_2) {}
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, ah.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  internal static unsafe void DisposeAnyHolderDcm(Jaltevio_.System.Detail.DetailHandle* s) {
    sjp((Jaltevio_.System.Detail.AnyHolderBase*)s);
  }
  internal static unsafe void delete(void* A_0, void* A_1, l.__clr_placement_new_t A_2) {}
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, l.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  /// <summary>
  /// Reads the first four bytes of the native options as an int and casts them to the graph tag.
  /// The graph field has to sit at offset zero of TreeSkeletonOptions for this to read the right
  /// value.
  /// </summary>
  internal static unsafe Jaltevio_.Geometry.PredefinedNgbGraphEnumTag ReadTreeSkeletonGraph(Jaltevio_.ObjectSets.Skeletons.TreeSkeletonOptions* s) {
    Jaltevio_.Geometry.PredefinedNgbGraphEnumTag t = (Jaltevio_.Geometry.PredefinedNgbGraphEnumTag)(*(int*)s);
    return t;
  }
  /// <summary>
  /// Passes Graph, FilterSize and TipAspect to rvi in that order, casting only TipAspect to its
  /// native tag. Returns s for chaining.
  /// </summary>
  internal static unsafe Jaltevio_.ObjectSets.Skeletons.TreeSkeletonOptions* WriteTreeSkeletonOptions(Jaltevio_.ObjectSets.Skeletons.TreeSkeletonOptions* s, Jaltevio.ObjectSets.Skeletons.TreeSkeletonOptions value) {
    rvi((Jaltevio_.ObjectSets.Skeletons.TreeSkeletonOptions*)s, value.Graph, value.FilterSize, (Jaltevio_.ObjectSets.Skeletons.TipAspectEnumTag)value.TipAspect);
    Jaltevio_.ObjectSets.Skeletons.TreeSkeletonOptions* t = (Jaltevio_.ObjectSets.Skeletons.TreeSkeletonOptions*)s;
    return t;
  }
  internal static unsafe void delete(void* A_0, void* A_1, ab.__clr_placement_new_t A_2) {}
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, ab.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  internal static unsafe void delete(void* A_0, void* A_1, e.__clr_placement_new_t A_2) {}
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, e.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  internal static unsafe void delete(void* A_0, void* A_1, c.__clr_placement_new_t A_2) {}
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, c.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.diy* CopyDiy(NativeLayouts.diy* s, NativeLayouts.diy* source) {
    return s;
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe NativeLayouts.dja* CopyDja(NativeLayouts.dja* s, NativeLayouts.dja* source) {
    return s;
  }
  internal static unsafe void delete(void* A_0, void* A_1, h.__clr_placement_new_t A_2) {}
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, h.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, af.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  /// <summary>
  /// Uses the same unchecked cast as the measurement overloads, so the key point detector enums
  /// must keep matching integer values.
  /// </summary>
  internal static Jaltevio_.ObjectSets.Points.Generation.KeyPointDetectorEnumTag ToEnumTag(Jaltevio.ObjectSets.Points.Generation.KeyPointDetectorEnum value) {
    Jaltevio_.ObjectSets.Points.Generation.KeyPointDetectorEnumTag s = (Jaltevio_.ObjectSets.Points.Generation.KeyPointDetectorEnumTag)value;
    return s;
  }
  internal static unsafe void DisposeAnyHolderDkm(Jaltevio_.System.Detail.DetailScope* s) {
    sjp((Jaltevio_.System.Detail.AnyHolderBase*)s);
  }
  internal static unsafe void delete(void* A_0, void* A_1, o.__clr_placement_new_t A_2) {}
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, o.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  internal static Jaltevio_.ObjectSets.Rectangles.Generation.SelectiveSearchStrategyEnumTag ToEnumTag(Jaltevio.ObjectSets.Rectangles.Generation.SelectiveSearchStrategyEnum value) {
    Jaltevio_.ObjectSets.Rectangles.Generation.SelectiveSearchStrategyEnumTag s = (Jaltevio_.ObjectSets.Rectangles.Generation.SelectiveSearchStrategyEnumTag)value;
    return s;
  }
  internal static unsafe void DisposeAnyHolderDkx(Jaltevio_.System.Detail.DetailContext* s) {
    sjp((Jaltevio_.System.Detail.AnyHolderBase*)s);
  }
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, d.__clr_placement_new_t __unnamed002) {
    void* s = _Where;
    return s;
  }
  /// <summary>Throws an exception similar to the native runtime's, with a nested exception containing the initial exception.</summary>
  /// <param name="innerException">The initial exception that caused the module load exception handler to fail.</param>
  /// <param name="nestedException">The exception that was nested.</param>
  internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException) {
    // The message text is fixed. Both the first failure and the later one are handed to the new
    // exception, so neither is lost when this throws.
    throw new c.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
  }
  /// <summary>
  /// Always throws with the given message and never returns normally, so code after a call to it
  /// does not run.
  /// </summary>
  internal static void ThrowModuleLoadException(string errorMessage) {
    throw new c.ModuleLoadException(errorMessage);
  }
}
