/*
 * Provides Module1's low-level helpers, which work on raw pointers to native blocks. Most of them
 * come in repeating groups, one per block type: a TryFastCast overload that reports no fast cast,
 * a GetCastTable method that returns a fixed table address whatever block it gets, placement new
 * and delete pairs chosen by a tag type, and scalar deleting destructors that run a type-specific
 * helper and then call delete depending on bit 0 of flags. A few methods cross into managed code.
 * Two copy a native array into a managed array index by index. Three read or write a GCHandle
 * value kept in the first 8 bytes of a native slot.
 */
using System;
using System.Runtime.InteropServices;

#region Runtime helpers
internal partial class Module1
{
	/// <summary>
	/// Returns false without writing *result or *fastCast, so a caller that reads either output
	/// after this call sees whatever it held before. Neither block nor type is examined. Every
	/// TryFastCast overload here has this same body; the block pointer type only decides which
	/// overload the compiler binds.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock106* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	/// <summary>
	/// Returns the address held in acnf and never dereferences block, so the result is the same for
	/// every NativeBlock106 pointer, null included.
	/// </summary>
	internal unsafe static void* GetCastTable(global::Jaltevio.Interop.Template.NativeBlock106* block)
	{
		return acnf;
	}
	
	/// <summary>
	/// The body is empty, so neither pointer nor place is released or changed; the gw tag type only
	/// makes this overload distinct from the other tagged deletes.
	/// </summary>
	internal unsafe static void delete(void* pointer, void* place, gw.__clr_placement_new_t tag)
	{
	}
	
	/// <summary>
	/// Allocates nothing and constructs nothing: it hands back where unchanged and ignores size.
	/// PlacementNew(48, p, tag) returns p, so the caller must already hold at least size usable
	/// bytes at where.
	/// </summary>
	internal unsafe static void* PlacementNew(ulong size, void* where, gw.__clr_placement_new_t tag)
	{
		return where;
	}
	
	/// <summary>
	/// Each call creates a new ImageCollection and returns it through the IImageCollection
	/// interface, so two calls never give back the same instance.
	/// </summary>
	internal static global::Jaltevio.Images.IImageCollection CreateImageCollection()
	{
		return new global::Jaltevio.Images.ImageCollection();
	}

	/// <summary>
	/// Empty body: block is neither read nor released, so a null or already released pointer passes
	/// through here with no effect.
	/// </summary>
	internal unsafe static void ReleaseHandleExk(global::Jaltevio.Interop.Template.NativeTemplateRecord31* block)
	{
	}

	/// <summary>
	/// Same cast probe as the NativeBlock106 overload: returns false and leaves both outputs
	/// untouched.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock107* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	/// <summary>
	/// Returns the acpx address; block only selects this overload and is never read.
	/// </summary>
	internal unsafe static void* GetCastTableExm(global::Jaltevio.Interop.Template.NativeBlock107* block)
	{
		return acpx;
	}
	
	/// <summary>
	/// Runs the type's helper bsye on block first. Only when bit 0 of flags is set does it then
	/// pass block and 48 to the two-argument delete. In both cases it returns the same pointer.
	/// Because the helper runs before delete, it never sees a block that has already gone to
	/// delete. Every ScalarDeletingDestructor overload here repeats these steps with its own
	/// helper, passing either 48 or 8 as delete's second argument.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.StagingBuffer* block, uint flags)
	{
		bsye(block);
		// Only the lowest bit is tested. Flags 1 or 3 call delete, flags 0 or 2 skip it, and
		// higher bits have no effect.
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		// The returned pointer is always the argument block, whether or not delete ran.
		return block;
	}
	
	internal unsafe static void delete(void* pointer, void* place, gd.__clr_placement_new_t tag)
	{
	}
	
	/// <summary>
	/// Like the gw overload, this returns where unchanged and ignores size; the gd tag type only
	/// picks this overload.
	/// </summary>
	internal unsafe static void* PlacementNew(ulong size, void* where, gd.__clr_placement_new_t tag)
	{
		return where;
	}
	
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock112* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	/// <summary>
	/// Returns actw and never reads block.
	/// </summary>
	internal unsafe static void* GetCastTableExt(global::Jaltevio.Interop.Template.NativeBlock112* block)
	{
		return actw;
	}
	
	internal unsafe static void delete(void* pointer, void* place, fr.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, fr.__clr_placement_new_t tag)
	{
		return where;
	}

	/// <summary>
	/// Does nothing with the RecordEntry block; the pointer is not dereferenced, so null is
	/// accepted.
	/// </summary>
	internal unsafe static void ReleaseHandleEyf(global::Jaltevio.Interop.Template.RecordEntry* block)
	{
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock109* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	internal unsafe static void* GetCastTableEyg(global::Jaltevio.Interop.Template.NativeBlock109* block)
	{
		return acxw;
	}
	
	/// <summary>
	/// Same two steps with bsyu as the helper: flags 0 only runs bsyu, while flags 1 also calls
	/// delete(block, 48).
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.Block48Part18* block, uint flags)
	{
		bsyu(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	/// <summary>
	/// Helper bsyw, then delete with 48 only when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio.Interop.Template.RouteHeader* block, uint flags)
	{
		bsyw(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	/// <summary>
	/// Helper bsyv; the flag test and returned pointer work as in the StagingBuffer overload.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.QueueSlot* block, uint flags)
	{
		bsyv(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	internal unsafe static void delete(void* pointer, void* place, cn.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, cn.__clr_placement_new_t tag)
	{
		return where;
	}

	/// <summary>
	/// Empty release for RecordLayout blocks; nothing is read or freed.
	/// </summary>
	internal unsafe static void ReleaseHandleEym(global::Jaltevio.Interop.Template.RecordLayout* block)
	{
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock110* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	internal unsafe static void* GetCastTableEyu(global::Jaltevio.Interop.Template.NativeBlock110* block)
	{
		return addq;
	}
	
	/// <summary>
	/// Helper bszy, then the optional delete with 48.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.RouteBuffer* block, uint flags)
	{
		bszy(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	/// <summary>
	/// Helper bszx, with the same bit-0 rule for calling delete.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.RouteRecord* block, uint flags)
	{
		bszx(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	internal unsafe static void delete(void* pointer, void* place, gl.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, gl.__clr_placement_new_t tag)
	{
		return where;
	}

	/// <summary>
	/// No-op release for BlockHeader blocks.
	/// </summary>
	internal unsafe static void ReleaseHandleEzr(global::Jaltevio.Interop.Template.BlockHeader* block)
	{
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock113* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	internal unsafe static void* GetCastTableEzs(global::Jaltevio.Interop.Template.NativeBlock113* block)
	{
		return adjl;
	}
	
	/// <summary>
	/// Helper btak; flags 1 adds delete(block, 48), flags 0 does not.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.Block48Part19* block, uint flags)
	{
		btak(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	/// <summary>
	/// Helper btam, same pattern.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.SensorRecord* block, uint flags)
	{
		btam(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	/// <summary>
	/// Helper btal, same pattern.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.SensorHeader* block, uint flags)
	{
		btal(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	internal unsafe static void delete(void* pointer, void* place, bu.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, bu.__clr_placement_new_t tag)
	{
		return where;
	}

	/// <summary>
	/// Empty release for RecordMap blocks; the pointer is not read.
	/// </summary>
	internal unsafe static void ReleaseHandleFaj(global::Jaltevio.Interop.Template.RecordMap* block)
	{
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock108* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	/// <summary>
	/// Returns adpj regardless of the block passed in.
	/// </summary>
	internal unsafe static void* GetCastTableFak(global::Jaltevio.Interop.Template.NativeBlock108* block)
	{
		return adpj;
	}
	
	/// <summary>
	/// Builds a managed array with one element per native entry. For each index, btba fetches the
	/// native element, axwv converts it, and the result is stored at that index. The length comes
	/// from btbb cast to int. A count of 0 gives an empty array, and the loop body never runs.
	/// </summary>
	internal unsafe static global::Jaltevio.System.Collections.Generic.Pair<object, global::Jaltevio.System.LIString>[] ToManagedPairArray(global::Jaltevio.Interop.Template.NativeBlock48* unmanagedArray)
	{
		var managedArray = new global::Jaltevio.System.Collections.Generic.Pair<object, global::Jaltevio.System.LIString>[(int)btbb(unmanagedArray)];
		// Walks from the last index down to 0, so a count of 3 visits indices 2, 1 and 0. Each
		// value lands at the index it had natively, so the order is kept despite the reverse walk.
		// btbb is called again here and must return the same count as for the allocation, or the
		// first store falls outside the array.
		for (long i = (long)btbb(unmanagedArray) - 1L; i >= 0L; i--)
		{
			// i is never negative inside the loop, so converting it to ulong for btba keeps its
			// value.
			var t = axwv(btba(unmanagedArray, (ulong)i));
			managedArray[i] = t;
		}
		return managedArray;
	}

	/// <summary>
	/// Returns target without reading source, so the fam block at target keeps the contents it had
	/// before the call. Callers that chain the result get target back.
	/// </summary>
	[global::System.Runtime.CompilerServices.SpecialName]
	internal unsafe static global::NativeLayouts.fam* AssignFrom(global::NativeLayouts.fam* target, global::NativeLayouts.fam* source)
	{
		return target;
	}

	/// <summary>
	/// Helper btbe, then delete with 48 only when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.Block48A08* block, uint flags)
	{
		btbe(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	/// <summary>
	/// Reinterprets holder as an AnyHolderBase pointer and passes it to bpun. A pointer cast
	/// changes only the static type, not the address, so bpun receives the same memory the caller
	/// gave.
	/// </summary>
	internal unsafe static void ReleaseAnyHolder(global::Jaltevio_.System.Detail.far* holder)
	{
		bpun((global::Jaltevio_.System.Detail.AnyHolderBase*)holder);
	}
	
	/// <summary>
	/// Helper btbg; the flag test works as in the other destructors.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.QueueNode* block, uint flags)
	{
		btbg(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	/// <summary>
	/// Helper btbf, same pattern.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.QueueBuffer* block, uint flags)
	{
		btbf(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	internal unsafe static void delete(void* pointer, void* place, ae.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, ae.__clr_placement_new_t tag)
	{
		return where;
	}

	/// <summary>
	/// Empty body: the NativeBlock160 image block is neither read nor released here.
	/// </summary>
	internal unsafe static void ReleaseImage(global::Jaltevio.Images.NativeBlock160* block)
	{
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock114* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	/// <summary>
	/// Returns adty; block is unused.
	/// </summary>
	internal unsafe static void* GetCastTableFbd(global::Jaltevio.Interop.Template.NativeBlock114* block)
	{
		return adty;
	}
	
	/// <summary>
	/// Helper btbm, then the optional delete with 48.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.Block48A01* block, uint flags)
	{
		btbm(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	internal unsafe static void delete(void* pointer, void* place, af.__clr_placement_new_t tag)
	{
	}
	
	/// <summary>
	/// Returns where unchanged for the af tag; size is ignored.
	/// </summary>
	internal unsafe static void* PlacementNew(ulong size, void* where, af.__clr_placement_new_t tag)
	{
		return where;
	}
	
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock115* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	/// <summary>
	/// Returns adwv without dereferencing block.
	/// </summary>
	internal unsafe static void* GetCastTableFbg(global::Jaltevio.Interop.Template.NativeBlock115* block)
	{
		return adwv;
	}
	
	internal unsafe static void delete(void* pointer, void* place, gr.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, gr.__clr_placement_new_t tag)
	{
		return where;
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock116* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	/// <summary>
	/// Returns adzg without dereferencing block.
	/// </summary>
	internal unsafe static void* GetCastTableFbm(global::Jaltevio.Interop.Template.NativeBlock116* block)
	{
		return adzg;
	}
	
	internal unsafe static void delete(void* pointer, void* place, dc.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, dc.__clr_placement_new_t tag)
	{
		return where;
	}

	/// <summary>
	/// No-op release for BlockState blocks.
	/// </summary>
	internal unsafe static void ReleaseHandleFby(global::Jaltevio.Interop.Template.BlockState* block)
	{
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock120* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	/// <summary>
	/// Returns aecr for any NativeBlock120 pointer.
	/// </summary>
	internal unsafe static void* GetCastTableFcb(global::Jaltevio.Interop.Template.NativeBlock120* block)
	{
		return aecr;
	}
	
	/// <summary>
	/// Helper btco; flags 1 also calls delete(block, 48).
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.SensorNode* block, uint flags)
	{
		btco(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	/// <summary>
	/// Helper btcn, same pattern.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.SensorBuffer* block, uint flags)
	{
		btcn(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	internal unsafe static void delete(void* pointer, void* place, fi.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, fi.__clr_placement_new_t tag)
	{
		return where;
	}
	
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock082* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	/// <summary>
	/// Returns aefr; block only picks the overload.
	/// </summary>
	internal unsafe static void* GetCastTableFcg(global::Jaltevio.Interop.Template.NativeBlock082* block)
	{
		return aefr;
	}
	
	/// <summary>
	/// Same pattern with bpeo as the helper, but the second argument to delete is 8 rather than 48.
	/// The NativeCell36, wo, NativeCell05 and NativeColorDistance overloads are the ones that pass
	/// 8.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.NativeCell36* block, uint flags)
	{
		bpeo(block);
		if ((flags & 1U) != 0)
		 delete(block, 8UL);
		return block;
	}
	
	internal unsafe static void delete(void* pointer, void* place, m.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, m.__clr_placement_new_t tag)
	{
		return where;
	}

	/// <summary>
	/// Empty release for StreamInfo blocks.
	/// </summary>
	internal unsafe static void ReleaseHandleFcn(global::Jaltevio.Interop.Template.StreamInfo* block)
	{
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock102* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	internal unsafe static void* GetCastTableFcs(global::Jaltevio.Interop.Template.NativeBlock102* block)
	{
		return aekd;
	}
	
	/// <summary>
	/// Helper bpdw, with 8 as delete's second argument when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::NativeLayouts.wo* block, uint flags)
	{
		bpdw(block);
		if ((flags & 1U) != 0)
		 delete(block, 8UL);
		return block;
	}
	
	/// <summary>
	/// Helper btee, with 48 as delete's second argument.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.WindowRecord* block, uint flags)
	{
		btee(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	/// <summary>
	/// Helper bted, same pattern.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.WindowHeader* block, uint flags)
	{
		bted(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	internal unsafe static void delete(void* pointer, void* place, gp.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, gp.__clr_placement_new_t tag)
	{
		return where;
	}
	
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock117* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	/// <summary>
	/// Returns aeoa; block is never read.
	/// </summary>
	internal unsafe static void* GetCastTableFda(global::Jaltevio.Interop.Template.NativeBlock117* block)
	{
		return aeoa;
	}
	
	internal unsafe static void delete(void* pointer, void* place, dv.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, dv.__clr_placement_new_t tag)
	{
		return where;
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock092* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	/// <summary>
	/// Returns aeqb; block is never read.
	/// </summary>
	internal unsafe static void* GetCastTableFdd(global::Jaltevio.Interop.Template.NativeBlock092* block)
	{
		return aeqb;
	}
	
	internal unsafe static void delete(void* pointer, void* place, ij.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, ij.__clr_placement_new_t tag)
	{
		return where;
	}

	/// <summary>
	/// No-op release for StreamChunk blocks; null is accepted since nothing is dereferenced.
	/// </summary>
	internal unsafe static void ReleaseHandleFdf(global::Jaltevio.Interop.Template.StreamChunk* block)
	{
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock122* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	internal unsafe static void* GetCastTableFdl(global::Jaltevio.Interop.Template.NativeBlock122* block)
	{
		return aete;
	}
	
	/// <summary>
	/// Helper btfd, then the optional delete with 48.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.WindowNode* block, uint flags)
	{
		btfd(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	/// <summary>
	/// Helper btfc, same pattern.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.WindowBuffer* block, uint flags)
	{
		btfc(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	internal unsafe static void delete(void* pointer, void* place, he.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, he.__clr_placement_new_t tag)
	{
		return where;
	}

	/// <summary>
	/// Empty release for HandleMap blocks.
	/// </summary>
	internal unsafe static void ReleaseHandleFdu(global::Jaltevio.Interop.Template.HandleMap* block)
	{
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock92* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	internal unsafe static void* GetCastTableFek(global::Jaltevio.Interop.Template.NativeBlock92* block)
	{
		return aezr;
	}

	/// <summary>
	/// Empty release for HandleEntry blocks.
	/// </summary>
	internal unsafe static void ReleaseHandleFds(global::Jaltevio.Interop.Template.HandleEntry* block)
	{
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock93* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	internal unsafe static void* GetCastTableFen(global::Jaltevio.Interop.Template.NativeBlock93* block)
	{
		return aezo;
	}
	
	/// <summary>
	/// The four Network destructors differ only in their helper: btgj here, then btgi, btgh and
	/// btgg. Each calls delete with 48 when flags has bit 0 set.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.NetworkSlot* block, uint flags)
	{
		btgj(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.NetworkNode* block, uint flags)
	{
		btgi(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.NetworkBuffer* block, uint flags)
	{
		btgh(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.NetworkRecord* block, uint flags)
	{
		btgg(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	internal unsafe static void delete(void* pointer, void* place, ac.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, ac.__clr_placement_new_t tag)
	{
		return where;
	}

	/// <summary>
	/// No-op release for FrameInfo blocks.
	/// </summary>
	internal unsafe static void ReleaseHandleFfg(global::Jaltevio.Interop.Template.FrameInfo* block)
	{
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock94* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	/// <summary>
	/// Returns afhm for any NativeBlock94 pointer.
	/// </summary>
	internal unsafe static void* GetCastTableFfh(global::Jaltevio.Interop.Template.NativeBlock94* block)
	{
		return afhm;
	}

	/// <summary>
	/// Uses the same reverse-index copy as ToManagedPairArray. Here the count comes from btgv, each
	/// element is fetched with cerd, and Converter.ToManaged turns it into an LIString. For a
	/// native count of 2 the loop fills index 1 and then index 0. A count of 0 returns an empty
	/// array.
	/// </summary>
	internal unsafe static global::Jaltevio.System.LIString[] ToManagedStringArray(global::Jaltevio.Interop.Template.NativeBlock02* unmanagedArray)
	{
		var managedArray = new global::Jaltevio.System.LIString[(int)btgv(unmanagedArray)];
		for (long i = (long)btgv(unmanagedArray) - 1L; i >= 0L; i--)
		{
			// cerd gets the index as ulong, and the converted value is stored at that same index,
			// so the native order is kept.
			var t = global::Jaltevio.Interop.Converter.ToManaged(cerd(unmanagedArray, (ulong)i));
			managedArray[i] = t;
		}
		return managedArray;
	}

	/// <summary>
	/// Helper btgy, then the optional delete with 48.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.MirrorEnvelope* block, uint flags)
	{
		btgy(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	/// <summary>
	/// Helper bthb, same pattern.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.StagingSession* block, uint flags)
	{
		bthb(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	/// <summary>
	/// Helper btha, same pattern.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.StagingSegment* block, uint flags)
	{
		btha(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	internal unsafe static void delete(void* pointer, void* place, iz.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, iz.__clr_placement_new_t tag)
	{
		return where;
	}

	/// <summary>
	/// Empty release for HandleInfo blocks.
	/// </summary>
	internal unsafe static void ReleaseHandleFfr(global::Jaltevio.Interop.Template.HandleInfo* block)
	{
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock90* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	internal unsafe static void* GetCastTableFfx(global::Jaltevio.Interop.Template.NativeBlock90* block)
	{
		return afns;
	}
	
	/// <summary>
	/// Helper btho; flags 1 adds delete(block, 48).
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.MeshNode* block, uint flags)
	{
		btho(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	/// <summary>
	/// Helper bthn, same pattern.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.MeshBuffer* block, uint flags)
	{
		bthn(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	internal unsafe static void delete(void* pointer, void* place, ap.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, ap.__clr_placement_new_t tag)
	{
		return where;
	}

	/// <summary>
	/// This and the next three cast pairs, for NativeBlock81, 84, 82 and 832, follow the same
	/// scheme. Each probe returns false, and each table getter returns its own field.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock81* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	internal unsafe static void* GetCastTableFgd(global::Jaltevio.Interop.Template.NativeBlock81* block)
	{
		return afua;
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock84* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	internal unsafe static void* GetCastTableFge(global::Jaltevio.Interop.Template.NativeBlock84* block)
	{
		return aftz;
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock82* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	internal unsafe static void* GetCastTableFgg(global::Jaltevio.Interop.Template.NativeBlock82* block)
	{
		return afty;
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock832* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	internal unsafe static void* GetCastTableFgh(global::Jaltevio.Interop.Template.NativeBlock832* block)
	{
		return aftx;
	}
	
	/// <summary>
	/// Reads the first 8 bytes at stamp as a GCHandle value and returns the object that handle
	/// currently refers to. The slot must hold the value of a handle that is still allocated. A
	/// zero value cannot be converted to a GCHandle, and the conversion throws
	/// InvalidOperationException.
	/// </summary>
	[global::System.Security.SecuritySafeCritical]
	internal unsafe static object GetHandleTarget(global::ReservedStamp* stamp)
	{
		// The long becomes an IntPtr and then a GCHandle through the explicit conversion, which
		// only wraps the existing handle value and allocates nothing.
		var result = (global::System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)stamp);
		// Target gives whatever object was last stored in the handle, or null if none was stored.
		return result.Target;
	}

	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.NativeCell05* block, uint flags)
	{
		bphe(block);
		if ((flags & 1U) != 0)
		 delete(block, 8UL);
		return block;
	}
	
	/// <summary>
	/// Returns target and never reads source, so the fgm block at target is unchanged by this call.
	/// </summary>
	[global::System.Runtime.CompilerServices.SpecialName]
	internal unsafe static global::NativeLayouts.fgm* AssignFromFgm(global::NativeLayouts.fgm* target, global::NativeLayouts.fgm* source)
	{
		return target;
	}

	internal unsafe static void delete(void* pointer, void* place, dd.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, dd.__clr_placement_new_t tag)
	{
		return where;
	}

	/// <summary>
	/// Empty release for NativeTemplateRecord29 blocks.
	/// </summary>
	internal unsafe static void ReleaseHandleFha(global::Jaltevio.Interop.Template.NativeTemplateRecord29* block)
	{
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock1022* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	internal unsafe static void* GetCastTableFhc(global::Jaltevio.Interop.Template.NativeBlock1022* block)
	{
		return agdk;
	}
	
	/// <summary>
	/// Helper btjt, then the optional delete with 48.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.SecondaryToken* block, uint flags)
	{
		btjt(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	internal unsafe static void delete(void* pointer, void* place, iw.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, iw.__clr_placement_new_t tag)
	{
		return where;
	}
	
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock902* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	internal unsafe static void* GetCastTableFhk(global::Jaltevio.Interop.Template.NativeBlock902* block)
	{
		// Returns agiz without reading block.
		return agiz;
	}
	
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock85* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	internal unsafe static void* GetCastTableFhj(global::Jaltevio.Interop.Template.NativeBlock85* block)
	{
		return agiy;
	}
	
	/// <summary>
	/// Replaces the target of the GCHandle stored in the first 8 bytes of seal with the
	/// WeakReference t itself, then returns seal so calls can be chained. The handle then refers to
	/// the WeakReference object, not to the object that t tracks.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThroughAttribute()]
	[global::System.Security.SecurityCritical()]
	internal unsafe static global::ReservedSeal* SetWeakTarget(global::ReservedSeal* seal, global::System.WeakReference t)
	{
		// target is a struct copy of the handle value. Setting its Target still writes to the
		// runtime handle it names, so the change is seen through every copy of the same value,
		// including the one kept in seal.
		var target = (global::System.Runtime.InteropServices.GCHandle)new global::System.IntPtr(*(long*)seal);
		target.Target = t;
		return seal;
	}
	
	/// <summary>
	/// Allocates a new GCHandle with a null target and writes its value as a 64-bit integer over
	/// the first 8 bytes of seal, returning seal. The slot then holds a handle that stays allocated
	/// until Free is called on it. So this must not be called twice on the same slot unless the
	/// earlier handle was freed first. SetWeakTarget can later give the handle an object.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThroughAttribute()]
	[global::System.Security.SecuritySafeCritical()]
	internal unsafe static global::ReservedSeal* AllocHandle(global::ReservedSeal* seal)
	{
		// GCHandle.Alloc with no type argument creates a Normal handle. The cast to IntPtr yields
		// its value, and ToInt64 keeps all 64 bits for the store.
		var result = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(long*)seal = result.ToInt64();
		return seal;
	}
	
	internal unsafe static void delete(void* pointer, void* place, bd.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, bd.__clr_placement_new_t tag)
	{
		return where;
	}

	/// <summary>
	/// Empty release for NativeTemplateRecord30 blocks.
	/// </summary>
	internal unsafe static void ReleaseHandleFhu(global::Jaltevio.Interop.Template.NativeTemplateRecord30* block)
	{
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock103* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	internal unsafe static void* GetCastTableFhw(global::Jaltevio.Interop.Template.NativeBlock103* block)
	{
		// The table comes from CastTableNativeBlock103; block is unused here as well.
		return CastTableNativeBlock103;
	}
	
	/// <summary>
	/// Helper btle, then delete with 48 only when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.SecondaryVector* block, uint flags)
	{
		btle(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
	
	internal unsafe static void delete(void* pointer, void* place, cq.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, cq.__clr_placement_new_t tag)
	{
		return where;
	}
	
	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock97* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	internal unsafe static void* GetCastTableFid(global::Jaltevio.Interop.Template.NativeBlock97* block)
	{
		// Returns agrj for any NativeBlock97 pointer.
		return agrj;
	}
	
	internal unsafe static void delete(void* pointer, void* place, fd.__clr_placement_new_t tag)
	{
	}
	
	internal unsafe static void* PlacementNew(ulong size, void* where, fd.__clr_placement_new_t tag)
	{
		return where;
	}

	/// <summary>
	/// No-op release for RecordHeader blocks.
	/// </summary>
	internal unsafe static void ReleaseHandleFif(global::Jaltevio.Interop.Template.RecordHeader* block)
	{
	}

	[return: global::System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)]
	internal unsafe static bool TryFastCast(global::Jaltevio.Interop.Template.NativeBlock98* block, global::Jaltevio_.System.Type* type, global::Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
	
	internal unsafe static void* GetCastTableFij(global::Jaltevio.Interop.Template.NativeBlock98* block)
	{
		// Returns agvg; block only selects the overload.
		return agvg;
	}
	
	/// <summary>
	/// Helper bpco, with 8 as delete's second argument when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.NativeColorDistance* block, uint flags)
	{
		bpco(block);
		if ((flags & 1U) != 0)
		 delete(block, 8UL);
		return block;
	}
	
	/// <summary>
	/// Like the fam and fgm versions, returns target without reading source.
	/// </summary>
	[global::System.Runtime.CompilerServices.SpecialName]
	internal unsafe static global::NativeLayouts.fik* AssignFromFik(global::NativeLayouts.fik* target, global::NativeLayouts.fik* source)
	{
		return target;
	}
	
	/// <summary>
	/// Helper btmg, then the optional delete with 48; the returned pointer is always block.
	/// </summary>
	internal unsafe static void* ScalarDeletingDestructor(global::Jaltevio_.System.Template.PacketHeader* block, uint flags)
	{
		btmg(block);
		if ((flags & 1U) != 0)
		 delete(block, 48UL);
		return block;
	}
}
#endregion
