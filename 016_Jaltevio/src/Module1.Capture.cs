/*
 * Gathers static interop helpers that connect native records to managed objects. The
 * ReleaseTemplate routines run a type-specific cleanup call on a native block. They then free the
 * block's 48 bytes only when bit 0 of flags is set, and return the block pointer in both cases.
 * Each PlacementNew overload returns the address it was given, and each CanCast routine reports
 * false. Each Get…Handle routine returns a static field and ignores its argument. The Alloc, Set,
 * Get and Free groups keep a managed object in a GCHandle whose 64-bit value lives in a native
 * slot, and they must run in that order with one Free per Alloc. The remaining helpers convert
 * native input and mouse-button values into managed ones.
 */
using System;

internal partial class Module1
{
  /// <summary>
  /// Ignores block and returns the static field anhr as a pointer, so every NativeBlock382
  /// argument, null included, gives the same value.
  /// </summary>
  internal static unsafe void* GetNativeBlock382Handle(Jaltevio.Interop.Template.NativeBlock382* block)
  {
    return (void*) Module1.anhr;
  }

  /// <summary>
  /// Cleans up a Block48Part26 with buqh and then, depending on flags, releases its storage. With
  /// flags 1 or 3 both steps happen; with 0 or 2 only buqh runs. The pointer comes back either way,
  /// so a caller that set bit 0 gets an address it must no longer read.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGfd(
    Jaltevio_.System.Template.Block48Part26* block,
    uint flags)
  {
    // buqh has to run before delete, while the block's memory is still valid; swapping the two
    // calls would hand freed storage to buqh.
    Module1.buqh(block);
    // Only the lowest bit is tested and higher bits are ignored, so 0xFFFFFFFE behaves like 0 and
    // frees nothing.
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Same two-step release for a ZoneSlot, with buqj as the cleanup call and the constant 48 as the
  /// size given to delete.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGfe(
    Jaltevio_.System.Template.ZoneSlot* block,
    uint flags)
  {
    Module1.buqj(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Runs buqi on the ZoneNode; bit 0 of flags alone decides whether the 48-byte block is also
  /// passed to delete.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGff(
    Jaltevio_.System.Template.ZoneNode* block,
    uint flags)
  {
    Module1.buqi(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Placement form chosen by the dr tag type, paired with the PlacementNew below; its body is
  /// empty, so nothing is released at where.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, dr.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Gets no memory: it returns where unchanged and ignores size and tag. The caller owns the
  /// storage and must supply at least size bytes, so PlacementNew(48, p, tag) simply yields p.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    dr.__clr_placement_new_t tag)
  {
    return where;
  }

  /// <summary>
  /// Placement delete selected by the dz tag; like the dr form it leaves the memory at where
  /// untouched.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, dz.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// The dz tag only selects this overload; the result is where exactly as passed.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    dz.__clr_placement_new_t tag)
  {
    return where;
  }

  /// <summary>
  /// Calls burg on the Block48Part32, then frees 48 bytes only if flags has bit 0 set, and returns
  /// block in both cases.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGfm(
    Jaltevio_.System.Template.Block48Part32* block,
    uint flags)
  {
    Module1.burg(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Calls burf on the Block48Part33; flags 1 also deletes the block, flags 0 leaves the memory to
  /// the caller.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGfn(
    Jaltevio_.System.Template.Block48Part33* block,
    uint flags)
  {
    Module1.burf(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Placement delete for the bs tag; the empty body means the storage at where stays allocated.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, bs.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Returns where for the bs tag without allocating, so the storage must already exist.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    bs.__clr_placement_new_t tag)
  {
    return where;
  }

  /// <summary>
  /// Placement delete for the hu tag, with no effect on the memory.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, hu.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Returns where unchanged for the hu tag.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    hu.__clr_placement_new_t tag)
  {
    return where;
  }

  /// <summary>
  /// Always returns false and writes neither result nor fastCast, so after this call a caller must
  /// not read either out value. Every type query on a NativeBlock722 fails here.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastGfr(
    Jaltevio.Interop.Template.NativeBlock722* block,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Returns the static field anqa whatever NativeBlock722 pointer is passed.
  /// </summary>
  internal static unsafe void* GetInteropGfrHandle(Jaltevio.Interop.Template.NativeBlock722* block)
  {
    return (void*) Module1.anqa;
  }

  /// <summary>
  /// Reinterprets the gfz pointer as AnyHolderBase* and passes it to bpun. Nothing is converted, so
  /// the gfz layout must begin with the AnyHolderBase part for bpun to read valid fields.
  /// </summary>
  internal static unsafe void ReleaseDetailGfz(Jaltevio_.System.Detail.gfz* holder)
  {
    Module1.bpun((Jaltevio_.System.Detail.AnyHolderBase*) holder);
  }

  /// <summary>
  /// Placement delete for the bw tag; nothing is freed.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, bw.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Returns where for the bw tag; size is not checked against the storage.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    bw.__clr_placement_new_t tag)
  {
    return where;
  }

  /// <summary>
  /// Builds a new managed InputState from the native pointer on each call. Two calls with the same
  /// pointer return two distinct objects, so comparing the results by reference gives false.
  /// </summary>
  internal static unsafe Jaltevio.Windows.InputState ToManagedInputState(Jaltevio_.Windows.InputState* inputState)
  {
    return new Jaltevio.Windows.InputState(inputState);
  }

  /// <summary>
  /// Wraps the native input event in a new managed InputEvent each time it is called, with the same
  /// identity rule as ToManagedInputState.
  /// </summary>
  internal static unsafe Jaltevio.Windows.InputEvent ToManagedInputEvent(Jaltevio_.Windows.InputEvent* inputEvent)
  {
    return new Jaltevio.Windows.InputEvent(inputEvent);
  }

  /// <summary>
  /// Placement delete for the g tag; empty body.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, g.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Returns where for the g tag, ignoring size.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    g.__clr_placement_new_t tag)
  {
    return where;
  }

  internal static unsafe void DestroyNativeTemplateRecord46(Jaltevio.Interop.Template.NativeTemplateRecord46* record)
  {
  }

  /// <summary>
  /// Reports that a NativeBlock732 cannot be cast to any type, and leaves result and fastCast
  /// unwritten.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastGgf(
    Jaltevio.Interop.Template.NativeBlock732* block,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Returns the static field antb for any NativeBlock732 argument.
  /// </summary>
  internal static unsafe void* GetInteropGgfHandle(Jaltevio.Interop.Template.NativeBlock732* block)
  {
    return (void*) Module1.antb;
  }

  /// <summary>
  /// Calls busa on the StagingPacket and, when bit 0 of flags is set, passes its 48 bytes to
  /// delete; the pointer is returned in both cases.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGgi(
    Jaltevio_.System.Template.StagingPacket* block,
    uint flags)
  {
    Module1.busa(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Placement delete for the hz tag; the memory at where is kept.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, hz.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Returns where for the hz tag.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    hz.__clr_placement_new_t tag)
  {
    return where;
  }

  /// <summary>
  /// Always false for NativeBlock742, with the out parameters untouched.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastGgm(
    Jaltevio.Interop.Template.NativeBlock742* block,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Returns the static field anwz; block is not read.
  /// </summary>
  internal static unsafe void* GetInteropGgmHandle(Jaltevio.Interop.Template.NativeBlock742* block)
  {
    return (void*) Module1.anwz;
  }

  /// <summary>
  /// Placement delete for the gz tag, with no effect.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, gz.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Returns where for the gz tag.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    gz.__clr_placement_new_t tag)
  {
    return where;
  }

  /// <summary>
  /// Maps a native button tag to the matching Windows Forms flag. Each input gives exactly one
  /// flag, never a combination. Any tag other than Left, Right, Middle, X1 or X2 becomes
  /// MouseButtons.None.
  /// </summary>
  internal static unsafe System.Windows.Forms.MouseButtons ToMouseButtons(
    Jaltevio_.Windows.MouseButtonEnumTag button)
  {
    // Four tags have their own case; X2 is tested inside default, so an unlisted tag first fails
    // the X2 comparison and then falls to None.
    switch (button)
    {
      case Jaltevio_.Windows.MouseButtonEnumTag.Left:
        return System.Windows.Forms.MouseButtons.Left;
      case Jaltevio_.Windows.MouseButtonEnumTag.Right:
        return System.Windows.Forms.MouseButtons.Right;
      case Jaltevio_.Windows.MouseButtonEnumTag.Middle:
        return System.Windows.Forms.MouseButtons.Middle;
      case Jaltevio_.Windows.MouseButtonEnumTag.X1:
        // X1 becomes XButton1, the Windows Forms name for the first extra button.
        return System.Windows.Forms.MouseButtons.XButton1;
      default:
        // X2 gives XButton2; every remaining value, including ones outside the enum's named
        // members, gives None.
        return button == Jaltevio_.Windows.MouseButtonEnumTag.X2 ? System.Windows.Forms.MouseButtons.XButton2 : System.Windows.Forms.MouseButtons.None;
    }
  }

  /// <summary>
  /// Same as ReleaseDetailGfz for a ggw holder: the pointer is passed to bpun through a plain
  /// reinterpretation.
  /// </summary>
  internal static unsafe void ReleaseDetailGgw(Jaltevio_.System.Detail.ggw* holder)
  {
    Module1.bpun((Jaltevio_.System.Detail.AnyHolderBase*) holder);
  }

  /// <summary>
  /// Passes the ggx holder to bpun as an AnyHolderBase*, which again requires that base part to
  /// come first in its layout.
  /// </summary>
  internal static unsafe void ReleaseDetailGgx(Jaltevio_.System.Detail.ggx* holder)
  {
    Module1.bpun((Jaltevio_.System.Detail.AnyHolderBase*) holder);
  }

  /// <summary>
  /// Placement delete for the ei tag; nothing happens.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, ei.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Returns where for the ei tag.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    ei.__clr_placement_new_t tag)
  {
    return where;
  }

  internal static unsafe void DestroyPageHeader(Jaltevio.Interop.Template.PageHeader* record)
  {
  }

  /// <summary>
  /// Always false for NativeBlock752; result and fastCast are not set.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastNativeBlock752(
    Jaltevio.Interop.Template.NativeBlock752* block,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Returns the static field aoaz for any NativeBlock752.
  /// </summary>
  internal static unsafe void* GetNativeBlock752Handle(Jaltevio.Interop.Template.NativeBlock752* block)
  {
    return (void*) Module1.aoaz;
  }

  /// <summary>
  /// Runs busu on the StagingQueue, then frees 48 bytes if flags has bit 0 set. For example, flags
  /// 3 frees the block and flags 2 does not.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGhi(
    Jaltevio_.System.Template.StagingQueue* block,
    uint flags)
  {
    Module1.busu(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Placement delete for the dg tag, with an empty body.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, dg.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Returns where for the dg tag.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    dg.__clr_placement_new_t tag)
  {
    return where;
  }

  internal static unsafe void DestroyPageState(Jaltevio.Interop.Template.PageState* record)
  {
  }

  /// <summary>
  /// Always false for NativeBlock762, with nothing written through the out pointers.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastNativeBlock762(
    Jaltevio.Interop.Template.NativeBlock762* block,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Returns the static field aofu; block is ignored.
  /// </summary>
  internal static unsafe void* GetNativeBlock762Handle(Jaltevio.Interop.Template.NativeBlock762* block)
  {
    return (void*) Module1.aofu;
  }

  /// <summary>
  /// Calls bute on the StagingRegistry; only bit 0 of flags leads to delete.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGhs(
    Jaltevio_.System.Template.StagingRegistry* block,
    uint flags)
  {
    Module1.bute(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Placement delete for the hk tag; no memory is released.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, hk.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Returns where for the hk tag.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    hk.__clr_placement_new_t tag)
  {
    return where;
  }

  internal static unsafe void DestroyPageInfo(Jaltevio.Interop.Template.PageInfo* record)
  {
  }

  /// <summary>
  /// Always false for NativeBlock782.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastNativeBlock782(
    Jaltevio.Interop.Template.NativeBlock782* block,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Returns the static field aomf for any NativeBlock782.
  /// </summary>
  internal static unsafe void* GetNativeBlock782Handle(Jaltevio.Interop.Template.NativeBlock782* block)
  {
    return (void*) Module1.aomf;
  }

  internal static unsafe void DestroyRouteChunk(Jaltevio.Interop.Template.RouteChunk* record)
  {
  }

  /// <summary>
  /// Always false for NativeBlock772, with the out parameters untouched.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastNativeBlock772(
    Jaltevio.Interop.Template.NativeBlock772* block,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Returns the static field aomc regardless of block.
  /// </summary>
  internal static unsafe void* GetNativeBlock772Handle(Jaltevio.Interop.Template.NativeBlock772* block)
  {
    return (void*) Module1.aomc;
  }

  /// <summary>
  /// Calls butu on the StagingRelay and deletes the 48-byte block when flags has bit 0 set.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGik(
    Jaltevio_.System.Template.StagingRelay* block,
    uint flags)
  {
    Module1.butu(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Calls butw on the Block48Part16; with bit 0 of flags clear, the storage stays owned by the
  /// caller.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGil(
    Jaltevio_.System.Template.Block48Part16* block,
    uint flags)
  {
    Module1.butw(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Calls butv on the Block48Part15, then deletes it if bit 0 of flags is set.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGim(
    Jaltevio_.System.Template.Block48Part15* block,
    uint flags)
  {
    Module1.butv(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Placement delete for the hl tag; empty.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, hl.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Returns where for the hl tag.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    hl.__clr_placement_new_t tag)
  {
    return where;
  }

  /// <summary>
  /// Always false for NativeBlock432.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastNativeBlock432(
    Jaltevio.Interop.Template.NativeBlock432* block,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Returns the static field aosn; the argument is not read.
  /// </summary>
  internal static unsafe void* GetNativeBlock432Handle(Jaltevio.Interop.Template.NativeBlock432* block)
  {
    return (void*) Module1.aosn;
  }

  /// <summary>
  /// Placement delete for the bf tag, with no effect.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, bf.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Returns where for the bf tag.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    bf.__clr_placement_new_t tag)
  {
    return where;
  }

  /// <summary>
  /// Returns the static field apkr for every ImageSourceWrapper pointer.
  /// </summary>
  internal static unsafe void* GetImageSourceWrapperHandle(Jaltevio_.Interop.ImageSourceWrapper* wrapper)
  {
    return (void*) Module1.apkr;
  }

  /// <summary>
  /// Rejects every cast of an ImageSourceWrapper and leaves result and fastCast as they were.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastImageSourceWrapper(
    Jaltevio_.Interop.ImageSourceWrapper* wrapper,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Reinterprets the Block72A24 as a Block72A04* and runs buun on it. No memory is freed here;
  /// only buun acts on the block.
  /// </summary>
  internal static unsafe void DestroyBlock72A24(Jaltevio_.System.Template.Block72A24* block)
  {
    Module1.buun((Jaltevio_.System.Template.Block72A04*) block);
  }

  /// <summary>
  /// Returns the static field apkk for any VideoCameraWrapper.
  /// </summary>
  internal static unsafe void* GetVideoCameraWrapperHandle(Jaltevio_.Interop.VideoCameraWrapper* wrapper)
  {
    return (void*) Module1.apkk;
  }

  /// <summary>
  /// Always false for a VideoCameraWrapper.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastVideoCameraWrapper(
    Jaltevio_.Interop.VideoCameraWrapper* wrapper,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Returns the static field apjv for any VideoPlayerWrapper.
  /// </summary>
  internal static unsafe void* GetVideoPlayerWrapperHandle(Jaltevio_.Interop.VideoPlayerWrapper* wrapper)
  {
    return (void*) Module1.apjv;
  }

  /// <summary>
  /// Always false for a VideoPlayerWrapper, with no out value written.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastVideoPlayerWrapper(
    Jaltevio_.Interop.VideoPlayerWrapper* wrapper,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  internal static unsafe void DestroyTokenDescriptor(Jaltevio.Interop.Template.TokenDescriptor* record)
  {
  }

  /// <summary>
  /// Always false for NativeBlock46.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastNativeBlock46(
    Jaltevio.Interop.Template.NativeBlock46* block,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Returns the static field aphj; block is ignored.
  /// </summary>
  internal static unsafe void* GetNativeBlock46Handle(Jaltevio.Interop.Template.NativeBlock46* block)
  {
    return (void*) Module1.aphj;
  }

  internal static unsafe void DestroyHandleChunk(Jaltevio.Interop.Template.HandleChunk* record)
  {
  }

  /// <summary>
  /// Always false for NativeBlock91.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastNativeBlock91(
    Jaltevio.Interop.Template.NativeBlock91* block,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Returns the static field aphc for any NativeBlock91.
  /// </summary>
  internal static unsafe void* GetNativeBlock91Handle(Jaltevio.Interop.Template.NativeBlock91* block)
  {
    return (void*) Module1.aphc;
  }

  internal static unsafe void DestroyHandleDescriptor(Jaltevio.Interop.Template.HandleDescriptor* record)
  {
  }

  /// <summary>
  /// Always false for NativeBlock96.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastNativeBlock96(
    Jaltevio.Interop.Template.NativeBlock96* block,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Returns the static field apgv for any NativeBlock96.
  /// </summary>
  internal static unsafe void* GetNativeBlock96Handle(Jaltevio.Interop.Template.NativeBlock96* block)
  {
    return (void*) Module1.apgv;
  }

  internal static unsafe void DestroyHandleLayout(Jaltevio.Interop.Template.HandleLayout* record)
  {
  }

  /// <summary>
  /// Always false for NativeBlock95.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastNativeBlock95(
    Jaltevio.Interop.Template.NativeBlock95* block,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Returns the static field apgo for any NativeBlock95.
  /// </summary>
  internal static unsafe void* GetNativeBlock95Handle(Jaltevio.Interop.Template.NativeBlock95* block)
  {
    return (void*) Module1.apgo;
  }

  /// <summary>
  /// Reads the 64-bit slot at root as a GCHandle value and returns its Target cast to IVideoPlayer.
  /// A null target gives null, and a target of another type throws InvalidCastException. A slot
  /// zeroed by FreeVideoPlayer makes GCHandle.FromIntPtr throw InvalidOperationException.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static unsafe Jaltevio.Images.Capture.IVideoPlayer GetVideoPlayer(ReservedOffset* root)
  {
    return (Jaltevio.Images.Capture.IVideoPlayer) System.Runtime.InteropServices.GCHandle.FromIntPtr(new IntPtr(*(long*) root)).Target;
  }

  /// <summary>
  /// The body matches GetVideoPlayer exactly, so it returns the same object reference, not a
  /// duplicate player.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static unsafe Jaltevio.Images.Capture.IVideoPlayer GetVideoPlayerCopy(ReservedOffset* root)
  {
    return (Jaltevio.Images.Capture.IVideoPlayer) System.Runtime.InteropServices.GCHandle.FromIntPtr(new IntPtr(*(long*) root)).Target;
  }

  /// <summary>
  /// Points the existing handle at a new player instead of allocating a new handle, so the value
  /// stored in the slot stays the same. AllocVideoPlayer must have filled the slot first.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [System.Security.SecurityCritical]
  internal static unsafe ReservedOffset* SetVideoPlayer(ReservedOffset* root, Jaltevio.Images.Capture.IVideoPlayer t)
  {
    // GCHandle is a struct, yet setting Target on this local copy still updates the handle entry
    // that the slot's value identifies.
    System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new IntPtr(*(long*) root));
    handle.Target = (object) t;
    // Returning root lets the caller keep using the same slot pointer after assignment.
    return root;
  }

  /// <summary>
  /// Frees the handle and then clears the slot, so a later Get, Set or second Free fails in
  /// GCHandle.FromIntPtr instead of reaching a released handle.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [System.Security.SecurityCritical]
  internal static unsafe void FreeVideoPlayer(ReservedOffset* root)
  {
    // The handle value is read from the slot, so Free has to happen before the slot is overwritten
    // with 0.
    System.Runtime.InteropServices.GCHandle.FromIntPtr(new IntPtr(*(long*) root)).Free();
    *(long*) root = 0L;
  }

  /// <summary>
  /// Allocates a handle with a null target and stores its IntPtr as a long in the slot, overwriting
  /// the previous contents. Each Alloc therefore needs a matching Free before the slot is reused.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe ReservedOffset* AllocVideoPlayer(ReservedOffset* root)
  {
    *(long*) root = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc((object) null)).ToInt64();
    return root;
  }

  /// <summary>
  /// Camera counterpart of GetVideoPlayer. The slot is typed ReservedFlags* but is still read as a
  /// 64-bit handle value, with the same null, cast and zeroed-slot outcomes.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static unsafe Jaltevio.Images.Capture.IVideoCamera GetVideoCamera(ReservedFlags* root)
  {
    return (Jaltevio.Images.Capture.IVideoCamera) System.Runtime.InteropServices.GCHandle.FromIntPtr(new IntPtr(*(long*) root)).Target;
  }

  /// <summary>
  /// Identical to GetVideoCamera; both return the same camera object.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static unsafe Jaltevio.Images.Capture.IVideoCamera GetVideoCameraCopy(ReservedFlags* root)
  {
    return (Jaltevio.Images.Capture.IVideoCamera) System.Runtime.InteropServices.GCHandle.FromIntPtr(new IntPtr(*(long*) root)).Target;
  }

  /// <summary>
  /// Replaces the camera behind the existing handle and leaves the slot value unchanged.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [System.Security.SecurityCritical]
  internal static unsafe ReservedFlags* SetVideoCamera(ReservedFlags* root, Jaltevio.Images.Capture.IVideoCamera t)
  {
    System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new IntPtr(*(long*) root));
    handle.Target = (object) t;
    return root;
  }

  /// <summary>
  /// Frees the camera handle, then zeroes the slot so the old handle value cannot be used again.
  /// </summary>
  [System.Security.SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void FreeVideoCamera(ReservedFlags* root)
  {
    System.Runtime.InteropServices.GCHandle.FromIntPtr(new IntPtr(*(long*) root)).Free();
    *(long*) root = 0L;
  }

  /// <summary>
  /// Starts the camera slot's lifecycle: Alloc, then any number of Set and Get calls, then one
  /// Free.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe ReservedFlags* AllocVideoCamera(ReservedFlags* root)
  {
    *(long*) root = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc((object) null)).ToInt64();
    return root;
  }

  /// <summary>
  /// The event-proxy slot has only Alloc, Set and Free here. While the proxy is set, the handle
  /// keeps it alive for the garbage collector.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [System.Security.SecurityCritical]
  internal static unsafe ReservedCookie* SetImageSourceEventProxy(ReservedCookie* root, Jaltevio_.Interop.ImageSourceEventProxy t)
  {
    System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new IntPtr(*(long*) root));
    handle.Target = (object) t;
    return root;
  }

  /// <summary>
  /// Frees the proxy handle and zeroes the slot; calling it again on the zeroed slot throws.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [System.Security.SecurityCritical]
  internal static unsafe void FreeImageSourceEventProxy(ReservedCookie* root)
  {
    System.Runtime.InteropServices.GCHandle.FromIntPtr(new IntPtr(*(long*) root)).Free();
    *(long*) root = 0L;
  }

  /// <summary>
  /// Stores a new null-target handle in the proxy slot, replacing any earlier value.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe ReservedCookie* AllocImageSourceEventProxy(ReservedCookie* root)
  {
    *(long*) root = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc((object) null)).ToInt64();
    return root;
  }

  /// <summary>
  /// Returns the IImageSource held by the handle in a ReservedMarker slot; unlike the player and
  /// camera slots, this one has no Copy variant.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static unsafe Jaltevio.Images.IImageSource GetImageSource(ReservedMarker* root)
  {
    return (Jaltevio.Images.IImageSource) System.Runtime.InteropServices.GCHandle.FromIntPtr(new IntPtr(*(long*) root)).Target;
  }

  /// <summary>
  /// Retargets the image-source handle; AllocImageSource must have run first.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [System.Security.SecurityCritical]
  internal static unsafe ReservedMarker* SetImageSource(ReservedMarker* root, Jaltevio.Images.IImageSource t)
  {
    System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new IntPtr(*(long*) root));
    handle.Target = (object) t;
    return root;
  }

  /// <summary>
  /// Frees the image-source handle and writes 0 into the slot.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [System.Security.SecurityCritical]
  internal static unsafe void FreeImageSource(ReservedMarker* root)
  {
    System.Runtime.InteropServices.GCHandle.FromIntPtr(new IntPtr(*(long*) root)).Free();
    *(long*) root = 0L;
  }

  /// <summary>
  /// Creates the null-target handle for the image-source slot.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe ReservedMarker* AllocImageSource(ReservedMarker* root)
  {
    *(long*) root = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc((object) null)).ToInt64();
    return root;
  }

  /// <summary>
  /// Calls buwh on the Block48Part36. For example, flags = 5 (binary 101) has bit 0 set, so the
  /// block is deleted after buwh returns.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGkm(
    Jaltevio_.System.Template.Block48Part36* block,
    uint flags)
  {
    Module1.buwh(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Calls buwg on the Block48Part37, then deletes the block if flags is odd.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGkn(
    Jaltevio_.System.Template.Block48Part37* block,
    uint flags)
  {
    Module1.buwg(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Calls buwf on the Block48A02; an even flags value leaves the 48 bytes allocated.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGko(
    Jaltevio_.System.Template.Block48A02* block,
    uint flags)
  {
    Module1.buwf(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Calls buws on the OffsetRecord and deletes it only when bit 0 of flags is set.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGkp(
    Jaltevio_.System.Template.OffsetRecord* block,
    uint flags)
  {
    Module1.buws(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Calls buwr on the OffsetHeader, following the same cleanup-then-optional-delete order.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGkq(
    Jaltevio_.System.Template.OffsetHeader* block,
    uint flags)
  {
    Module1.buwr(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Calls buwq on the OffsetNode; flags 1 also frees it.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGkr(
    Jaltevio_.System.Template.OffsetNode* block,
    uint flags)
  {
    Module1.buwq(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Calls buwp on the OffsetBuffer before any delete, so the buffer is still readable during
  /// cleanup.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGks(
    Jaltevio_.System.Template.OffsetBuffer* block,
    uint flags)
  {
    Module1.buwp(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Calls buwo on the NetworkHeader, then deletes 48 bytes when bit 0 of flags is set.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGkt(
    Jaltevio_.System.Template.NetworkHeader* block,
    uint flags)
  {
    Module1.buwo(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Calls buwn on the MeshSlot; the block pointer is returned whether or not it was freed.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGku(
    Jaltevio_.System.Template.MeshSlot* block,
    uint flags)
  {
    Module1.buwn(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Calls buwm on the Block48Part08, with bit 0 of flags deciding the delete.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGkv(
    Jaltevio_.System.Template.Block48Part08* block,
    uint flags)
  {
    Module1.buwm(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Calls buwl on the Block48Part07, with the same flag rule.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGkw(
    Jaltevio_.System.Template.Block48Part07* block,
    uint flags)
  {
    Module1.buwl(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Placement delete for the ht tag; empty body.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, ht.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Returns where for the ht tag.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    ht.__clr_placement_new_t tag)
  {
    return where;
  }

  internal static unsafe void DestroyNativeTemplateRecord40(Jaltevio.Interop.Template.NativeTemplateRecord40* record)
  {
  }

  /// <summary>
  /// Always false for NativeBlock47.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastNativeBlock47(
    Jaltevio.Interop.Template.NativeBlock47* block,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Returns the static field aqbi for any NativeBlock47.
  /// </summary>
  internal static unsafe void* GetNativeBlock47Handle(Jaltevio.Interop.Template.NativeBlock47* block)
  {
    return (void*) Module1.aqbi;
  }

  /// <summary>
  /// Calls buxg on the StagingJournal and deletes the block when flags has bit 0 set.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGli(
    Jaltevio_.System.Template.StagingJournal* block,
    uint flags)
  {
    Module1.buxg(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Placement delete for the au tag, with no effect.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, au.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Returns where for the au tag.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    au.__clr_placement_new_t tag)
  {
    return where;
  }

  internal static unsafe void DestroyRouteHeader(Jaltevio.Interop.Template.RouteHeader* record)
  {
  }

  /// <summary>
  /// Always false for NativeBlock48.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastNativeBlock48(
    Jaltevio.Interop.Template.NativeBlock48* block,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Returns the static field aqif; block is ignored.
  /// </summary>
  internal static unsafe void* GetNativeBlock48Handle(Jaltevio.Interop.Template.NativeBlock48* block)
  {
    return (void*) Module1.aqif;
  }

  /// <summary>
  /// Calls buyk on the Block48A04, then deletes it if flags is odd.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGmi(
    Jaltevio_.System.Template.Block48A04* block,
    uint flags)
  {
    Module1.buyk(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Calls buyo on the Block48Part10, with the bit 0 delete rule.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGmj(
    Jaltevio_.System.Template.Block48Part10* block,
    uint flags)
  {
    Module1.buyo(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Calls buyn on the Block48Part09, with the bit 0 delete rule.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGmk(
    Jaltevio_.System.Template.Block48Part09* block,
    uint flags)
  {
    Module1.buyn(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Placement delete for the ak tag; nothing is freed.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, ak.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Returns where for the ak tag.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    ak.__clr_placement_new_t tag)
  {
    return where;
  }

  /// <summary>
  /// Returns a new DeviceControlDictionary through its interface on every call, so callers never
  /// share an instance through this method.
  /// </summary>
  internal static Jaltevio.System.IDeviceControlDictionary CreateDeviceControlDictionary()
  {
    return (Jaltevio.System.IDeviceControlDictionary) new Jaltevio.System.DeviceControlDictionary();
  }

  internal static unsafe void DestroyFrameDescriptor(Jaltevio.Interop.Template.FrameDescriptor* record)
  {
  }

  /// <summary>
  /// Always false for NativeBlock492.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastNativeBlock492(
    Jaltevio.Interop.Template.NativeBlock492* block,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Returns the static field aqok for any NativeBlock492.
  /// </summary>
  internal static unsafe void* GetNativeBlock492Handle(Jaltevio.Interop.Template.NativeBlock492* block)
  {
    return (void*) Module1.aqok;
  }

  /// <summary>
  /// Calls buze on the MirrorJournal, then frees the block if bit 0 of flags is set.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGmz(
    Jaltevio_.System.Template.MirrorJournal* block,
    uint flags)
  {
    Module1.buze(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Calls buzh on the MirrorCache, with the same optional 48-byte delete.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGna(
    Jaltevio_.System.Template.MirrorCache* block,
    uint flags)
  {
    Module1.buzh(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Calls buzg on the MirrorBuffer, with the same optional 48-byte delete.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGnb(
    Jaltevio_.System.Template.MirrorBuffer* block,
    uint flags)
  {
    Module1.buzg(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Placement delete for the cr tag; empty.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, cr.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Returns where for the cr tag.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    cr.__clr_placement_new_t tag)
  {
    return where;
  }

  /// <summary>
  /// Returns the static field aqtm for any DeviceFacetWrapper.
  /// </summary>
  internal static unsafe void* GetDeviceFacetWrapperHandle(Jaltevio_.Interop.DeviceFacetWrapper* wrapper)
  {
    return (void*) Module1.aqtm;
  }

  /// <summary>
  /// Always false for a DeviceFacetWrapper; result and fastCast are not written.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastDeviceFacetWrapper(
    Jaltevio_.Interop.DeviceFacetWrapper* wrapper,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Returns the IDeviceFacet behind the handle in a ReservedToken slot; it throws if the slot was
  /// zeroed by FreeDeviceFacet.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static unsafe Jaltevio.System.IDeviceFacet GetDeviceFacet(ReservedToken* root)
  {
    return (Jaltevio.System.IDeviceFacet) System.Runtime.InteropServices.GCHandle.FromIntPtr(new IntPtr(*(long*) root)).Target;
  }

  /// <summary>
  /// Same body as GetDeviceFacet, so it yields the identical facet reference.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static unsafe Jaltevio.System.IDeviceFacet GetDeviceFacetCopy(ReservedToken* root)
  {
    return (Jaltevio.System.IDeviceFacet) System.Runtime.InteropServices.GCHandle.FromIntPtr(new IntPtr(*(long*) root)).Target;
  }

  /// <summary>
  /// Retargets the facet handle in place and leaves the slot value unchanged.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [System.Security.SecurityCritical]
  internal static unsafe ReservedToken* SetDeviceFacet(ReservedToken* root, Jaltevio.System.IDeviceFacet t)
  {
    System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new IntPtr(*(long*) root));
    handle.Target = (object) t;
    return root;
  }

  /// <summary>
  /// Frees the facet handle and clears the slot to 0.
  /// </summary>
  [System.Security.SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void FreeDeviceFacet(ReservedToken* root)
  {
    System.Runtime.InteropServices.GCHandle.FromIntPtr(new IntPtr(*(long*) root)).Free();
    *(long*) root = 0L;
  }

  /// <summary>
  /// Stores a fresh null-target handle in the facet slot; it must be paired with one
  /// FreeDeviceFacet.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe ReservedToken* AllocDeviceFacet(ReservedToken* root)
  {
    *(long*) root = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc((object) null)).ToInt64();
    return root;
  }

  /// <summary>
  /// Placement delete for the gy tag, with no effect.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, gy.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Returns where for the gy tag.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    gy.__clr_placement_new_t tag)
  {
    return where;
  }

  internal static unsafe void DestroyNativeTemplateRecord41(Jaltevio.Interop.Template.NativeTemplateRecord41* record)
  {
  }

  /// <summary>
  /// Always false for NativeBlock50.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool CanCastNativeBlock50(
    Jaltevio.Interop.Template.NativeBlock50* block,
    Jaltevio_.System.Type* type,
    Jaltevio_.System.Interface** result,
    bool* fastCast)
  {
    return false;
  }

  /// <summary>
  /// Returns the static field aqvu for any NativeBlock50.
  /// </summary>
  internal static unsafe void* GetNativeBlock50Handle(Jaltevio.Interop.Template.NativeBlock50* block)
  {
    return (void*) Module1.aqvu;
  }

  /// <summary>
  /// Calls bvaa on the StagingKernel, then deletes 48 bytes when flags has bit 0 set, returning
  /// block either way.
  /// </summary>
  internal static unsafe void* ReleaseTemplateGno(
    Jaltevio_.System.Template.StagingKernel* block,
    uint flags)
  {
    Module1.bvaa(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block, 48UL);
    return (void*) block;
  }

  /// <summary>
  /// Placement delete for the im tag; empty body.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* where, im.__clr_placement_new_t tag)
  {
  }

  /// <summary>
  /// Returns where for the im tag, allocating nothing.
  /// </summary>
  internal static unsafe void* PlacementNew(
    ulong size,
    void* where,
    im.__clr_placement_new_t tag)
  {
    return where;
  }
}
