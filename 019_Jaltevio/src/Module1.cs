/*
 * Bridges managed code and native objects that are reached only through raw pointers, using static
 * helpers on one partial class. Most helpers reinterpret a pointer at the same address as a base
 * or sibling layout and pass it on to a native routine that destroys, constructs, copies or
 * assigns the object. Dispose helpers first run a destroy routine and then, depending on flag
 * bits, release the storage with a fixed byte count. Conversion helpers copy option structs,
 * points, strings, double vectors and enum values between native and managed form. Another group
 * keeps a GCHandle value in the first 8 bytes of a slot, which must be allocated before its target
 * is set and freed once at the end.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Jaltevio.Images.Matching;

partial class Module1
{
	/// <summary>
	/// Reinterprets e as sp_counted_base at the same address, with no offset, and hands it to afay,
	/// so the object must begin with that layout.
	/// </summary>
	internal static unsafe void ReleaseSharedCount(boost.detail.ul* e)
	{
		boost.detail.sp_counted_base* ptr = (boost.detail.sp_counted_base*)e;
		afay(ptr);
	}
	/// <summary>
	/// Reinterprets e as boost.uq at the same address and passes it to adrb; nothing else is read
	/// or changed here.
	/// </summary>
	internal static unsafe void ReleaseBoostPointer(boost.ur* e)
	{
		boost.uq* ptr = (boost.uq*)e;
		adrb(ptr);
	}
	/// <summary>
	/// Builds an iterator in place at _ThisObj by giving advc the iterator, the container pointer
	/// and the parent base, then returns _ThisObj so the call can be chained. The chain of local
	/// copies changes no value.
	/// </summary>
	internal static unsafe NativeLayouts.wf* ConstructWfIterator(NativeLayouts.wf* _ThisObj, uint* _Cont_, NativeLayouts._Container_base12* _Parent_)
	{
		NativeLayouts.wf* ptr = _ThisObj;
		NativeLayouts.wf* result = ptr;
		NativeLayouts.wf* iterator = ptr;
		uint* container = _Cont_;
		uint* p = container;
		NativeLayouts._Container_base12* parent = _Parent_;
		NativeLayouts._Container_base12* parentContainer = parent;
		advc((NativeLayouts.we*)iterator, p, (NativeLayouts._Container_base12*)parentContainer);
		return result;
	}
	/// <summary>
	/// One step of a destroy chain: DestroyContainerIterator casts wf to we and calls this, which
	/// casts to Opaque32Block43 and calls DestroyIteratorBase, which ends in afbc. Every step keeps
	/// the same address.
	/// </summary>
	internal static unsafe void DestroyContainerNode(NativeLayouts.we* e)
	{
		NativeLayouts.Opaque32Block43* ptr = (NativeLayouts.Opaque32Block43*)e;
		DestroyIteratorBase(ptr);
	}
	internal static unsafe void DestroyContainerIterator(NativeLayouts.wf* e)
	{
		NativeLayouts.we* ptr = (NativeLayouts.we*)e;
		DestroyContainerNode(ptr);
	}
	/// <summary>
	/// Shared end point of the iterator destroy chains. DestroyIteratorDerived and
	/// DestroyContainerNode come through here, while DestroyIteratorHolder, DestroyFileEntryBase,
	/// DestroyIteratorAlt and DestroyAviIterator call afbc directly.
	/// </summary>
	internal static unsafe void DestroyIteratorBase(NativeLayouts.Opaque32Block43* e)
	{
		NativeLayouts._Iterator_base12* ptr = (NativeLayouts._Iterator_base12*)e;
		afbc(ptr);
	}
	/// <summary>
	/// Takes the same path as DestroyContainerNode, starting from the Opaque32Block44 layout.
	/// </summary>
	internal static unsafe void DestroyIteratorDerived(NativeLayouts.Opaque32Block44* e)
	{
		NativeLayouts.Opaque32Block43* ptr = (NativeLayouts.Opaque32Block43*)e;
		DestroyIteratorBase(ptr);
	}
	/// <summary>
	/// Reinterprets wn as wi at the same address before calling adrl.
	/// </summary>
	internal static unsafe void DestroyWrapperNode(NativeLayouts.wn* e)
	{
		NativeLayouts.wi* ptr = (NativeLayouts.wi*)e;
		adrl(ptr);
	}
	/// <summary>
	/// Writes zero into the first 8 bytes of e and returns e. No other byte of the object changes,
	/// and nothing the old value pointed to is released.
	/// </summary>
	internal static unsafe NativeLayouts._Container_base12* ResetContainerBase(NativeLayouts._Container_base12* e)
	{
		long* ptr = (long*)e;
		*ptr = 0L;
		return e;
	}
	/// <summary>
	/// Reinterprets xb as vy and hands it to adro.
	/// </summary>
	internal static unsafe void DestroyContainerView(NativeLayouts.xb* e)
	{
		NativeLayouts.vy* ptr = (NativeLayouts.vy*)e;
		adro(ptr);
	}
	/// <summary>
	/// Obtains no memory. size is ignored and _Where is returned, so the caller must supply storage
	/// of at least size bytes. The placement argument only selects this overload, and every
	/// PlacementAllocate overload here works the same way.
	/// </summary>
	internal static unsafe void* PlacementAllocate(ulong size, void* _Where, j.__clr_placement_new_t placement)
	{
		void* ptr = _Where;
		return ptr;
	}
	/// <summary>
	/// Moves ownership to the caller: it reads the pointer held in the first 8 bytes, zeroes that
	/// slot and returns the pointer. Afterwards PeekStringPointer and FreeStringPointer on the same
	/// e see zero, not the buffer.
	/// </summary>
	internal static unsafe sbyte* TakeStringPointer(msclr.interop.details.abj* e)
	{
		long* ptr = (long*)e;
		sbyte* str = (sbyte*)*ptr;
		long* slot = (long*)e;
		long* destination = slot;
		*destination = 0L;
		sbyte* result = str;
		return result;
	}
	/// <summary>
	/// Reads the stored pointer without clearing the slot, so the slot keeps holding the buffer.
	/// </summary>
	internal static unsafe sbyte* PeekStringPointer(msclr.interop.details.abj* e)
	{
		long* ptr = (long*)e;
		sbyte* result = (sbyte*)*ptr;
		return result;
	}
	/// <summary>
	/// Passes the stored address to afbe. The slot is left as it was, still holding that address.
	/// </summary>
	internal static unsafe void FreeStringPointer(msclr.interop.details.abj* e)
	{
		long* ptr = (long*)e;
		long address = *ptr;
		sbyte* p = (sbyte*)address;
		afbe(p);
	}
	/// <summary>
	/// Gets a _size-byte buffer from afes and stores its address in the first 8 bytes of e.
	/// Whatever the slot held before is overwritten without being read. Returns e.
	/// </summary>
	internal static unsafe msclr.interop.details.abj* AssignStringPointer(msclr.interop.details.abj* e, ulong _size)
	{
		sbyte* buffer = (sbyte*)afes(_size);
		long address = (long)buffer;
		long* slot = (long*)e;
		long* destination = slot;
		*destination = address;
		msclr.interop.details.abj* result = e;
		return result;
	}
	internal static unsafe void* DisposeLocale(NativeLayouts.locale* e, uint flags)
	{
		NativeLayouts.locale* ptr = e;
		NativeLayouts.locale* instance = ptr;
		afbr(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			// Bit value 4 is read only when bit value 1 is set. It chooses between afbq and the
			// sized delete.
			bool unsizedDelete = (flags & 4U) == 0U;
			if (unsizedDelete)
			{
				NativeLayouts.locale* freed = ptr;
				NativeLayouts.locale* storage = freed;
				afbq(storage);
			}
			else
			{
				@delete(ptr, 16UL);
			}
		}
		return ptr;
	}
	/// <summary>
	/// Reinterprets aoe as _Iterator_base12 and calls afbc.
	/// </summary>
	internal static unsafe void DestroyIteratorHolder(NativeLayouts.aoe* e)
	{
		NativeLayouts._Iterator_base12* ptr = (NativeLayouts._Iterator_base12*)e;
		afbc(ptr);
	}
	/// <summary>
	/// Returns e without reading _Right or writing e, so this assignment leaves the target's bytes
	/// unchanged. Every Assign*Handle below whose body is only return e behaves the same way.
	/// </summary>
	[SpecialName]
	internal static unsafe NativeLayouts.amk* AssignAmkHandle(NativeLayouts.amk* e, NativeLayouts.amk* _Right)
	{
		return e;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.ank* AssignAnkHandle(NativeLayouts.ank* e, NativeLayouts.ank* _Right)
	{
		return e;
	}
	/// <summary>
	/// Goes through DestroyFileEntryBase and ends in afbc at the same address.
	/// </summary>
	internal static unsafe void DestroyFileEntry(NativeLayouts.aof* e)
	{
		NativeLayouts.aog* ptr = (NativeLayouts.aog*)e;
		DestroyFileEntryBase(ptr);
	}
	internal static unsafe void DestroyFileEntryBase(NativeLayouts.aog* e)
	{
		NativeLayouts._Iterator_base12* ptr = (NativeLayouts._Iterator_base12*)e;
		afbc(ptr);
	}
	/// <summary>
	/// Reinterprets both operands as aog and calls ands. AssignAofHandle takes the same aof
	/// operands but calls adse, so the two helpers are not interchangeable.
	/// </summary>
	internal static unsafe NativeLayouts.aof* AssignFileEntry(NativeLayouts.aof* e, NativeLayouts.aof* p)
	{
		NativeLayouts.aog* ptr = (NativeLayouts.aog*)e;
		NativeLayouts.aog* right = (NativeLayouts.aog*)p;
		ands(ptr, right);
		return e;
	}
	/// <summary>
	/// Reinterprets aoi as _Iterator_base12 and calls afbc.
	/// </summary>
	internal static unsafe void DestroyIteratorAlt(NativeLayouts.aoi* e)
	{
		NativeLayouts._Iterator_base12* ptr = (NativeLayouts._Iterator_base12*)e;
		afbc(ptr);
	}
	[SpecialName]
	internal static unsafe NativeLayouts.xa* AssignXaHandle(NativeLayouts.xa* e, NativeLayouts.xa* _Right)
	{
		return e;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.wl* AssignWlHandle(NativeLayouts.wl* e, NativeLayouts.wl* _Right)
	{
		return e;
	}
	/// <summary>
	/// Reinterprets both sides as aoi and assigns through adsh, then returns the left operand.
	/// </summary>
	[SpecialName]
	internal static unsafe NativeLayouts.aoh* AssignAohHandle(NativeLayouts.aoh* e, NativeLayouts.aoh* _Right)
	{
		NativeLayouts.aoi* ptr = (NativeLayouts.aoi*)e;
		NativeLayouts.aoi* p = (NativeLayouts.aoi*)_Right;
		adsh(ptr, p);
		return e;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.aof* AssignAofHandle(NativeLayouts.aof* e, NativeLayouts.aof* _Right)
	{
		NativeLayouts.aog* ptr = (NativeLayouts.aog*)e;
		NativeLayouts.aog* p = (NativeLayouts.aog*)_Right;
		adse(ptr, p);
		return e;
	}
	/// <summary>
	/// Follows the same flag rules as DisposeLocale. It destroys with afet, frees through afeu when
	/// bit value 4 is clear, and otherwise uses a sized delete of 80 bytes.
	/// </summary>
	internal static unsafe void* DisposeDirectoryIterator(boost.filesystem.detail.dir_itr_imp* e, uint flags)
	{
		boost.filesystem.detail.dir_itr_imp* ptr = e;
		boost.filesystem.detail.dir_itr_imp* instance = ptr;
		afet(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			bool unsizedDelete = (flags & 4U) == 0U;
			if (unsizedDelete)
			{
				boost.filesystem.detail.dir_itr_imp* freed = ptr;
				boost.filesystem.detail.dir_itr_imp* storage = freed;
				afeu(storage);
			}
			else
			{
				@delete(ptr, 80UL);
			}
		}
		return ptr;
	}
	/// <summary>
	/// Only bit value 1 is read here. Bit value 4 has no effect, and freeing always uses the
	/// 48-byte sized delete after adub.
	/// </summary>
	internal static unsafe void* DisposeRecursiveDirectoryIterator(boost.filesystem.detail.recur_dir_itr_imp* e, uint flags)
	{
		boost.filesystem.detail.recur_dir_itr_imp* ptr = e;
		boost.filesystem.detail.recur_dir_itr_imp* instance = ptr;
		adub(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 48UL);
		}
		return ptr;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.aju* AssignAjuHandle(NativeLayouts.aju* e, NativeLayouts.aju* _Right)
	{
		return e;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.ajv* AssignAjvHandle(NativeLayouts.ajv* e, NativeLayouts.ajv* _Right)
	{
		return e;
	}
	/// <summary>
	/// Destroys through DestroyAaiImplementation and, when bit value 1 is set, frees 104 bytes.
	/// </summary>
	internal static unsafe void* DisposeAaiImplementation(Jaltevio_.System.Functions.Template.aai.Implementation* e, uint flags)
	{
		Jaltevio_.System.Functions.Template.aai.Implementation* ptr = e;
		Jaltevio_.System.Functions.Template.aai.Implementation* instance = ptr;
		DestroyAaiImplementation(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 104UL);
		}
		return ptr;
	}
	/// <summary>
	/// Runs afee, then frees 8 bytes when bit value 1 is set. The other Dispose*Object helpers
	/// below follow this pattern with their own destroy routine and size.
	/// </summary>
	internal static unsafe void* DisposeAbbObject(Jaltevio_.System.Template.abb* e, uint flags)
	{
		Jaltevio_.System.Template.abb* ptr = e;
		Jaltevio_.System.Template.abb* instance = ptr;
		afee(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 8UL);
		}
		return ptr;
	}
	/// <summary>
	/// Runs afbv on the directory iterator handle and frees 8 bytes when bit value 1 is set.
	/// </summary>
	internal static unsafe void* DisposeDirectoryIteratorHandle(boost.filesystem.directory_iterator* e, uint flags)
	{
		boost.filesystem.directory_iterator* ptr = e;
		boost.filesystem.directory_iterator* instance = ptr;
		afbv(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 8UL);
		}
		return ptr;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.ajs* AssignAjsHandle(NativeLayouts.ajs* e, NativeLayouts.ajs* _Right)
	{
		return e;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.ajt* AssignAjtHandle(NativeLayouts.ajt* e, NativeLayouts.ajt* _Right)
	{
		return e;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.xi* AssignXiHandle(NativeLayouts.xi* e, NativeLayouts.xi* _Right)
	{
		return e;
	}
	/// <summary>
	/// Reinterprets the Template.aai.Implementation as Functions.Detail.Implementation at the same
	/// address before afeq runs.
	/// </summary>
	internal static unsafe void DestroyAaiImplementation(Jaltevio_.System.Functions.Template.aai.Implementation* e)
	{
		Jaltevio_.System.Functions.Detail.Implementation* ptr = (Jaltevio_.System.Functions.Detail.Implementation*)e;
		afeq(ptr);
	}
	[SpecialName]
	internal static unsafe NativeLayouts.aum* AssignAumHandle(NativeLayouts.aum* e, NativeLayouts.aum* _Right)
	{
		return e;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.auo* AssignAuoHandle(NativeLayouts.auo* e, NativeLayouts.auo* _Right)
	{
		return e;
	}
	/// <summary>
	/// Assignment chain from wf to we to Opaque32Block43 that ends in andx. The copy helpers
	/// CopyWfIterator and CopyWeContainer end in advd instead.
	/// </summary>
	internal static unsafe NativeLayouts.wf* AssignWfContainer(NativeLayouts.wf* e, NativeLayouts.wf* _Right)
	{
		NativeLayouts.we* ptr = (NativeLayouts.we*)e;
		NativeLayouts.we* right = (NativeLayouts.we*)_Right;
		AssignWeContainer(ptr, right);
		return e;
	}
	internal static unsafe NativeLayouts.we* AssignWeContainer(NativeLayouts.we* e, NativeLayouts.we* _Right)
	{
		NativeLayouts.Opaque32Block43* ptr = (NativeLayouts.Opaque32Block43*)e;
		NativeLayouts.Opaque32Block43* right = (NativeLayouts.Opaque32Block43*)_Right;
		andx(ptr, right);
		return e;
	}
	/// <summary>
	/// Reaches advd through the Opaque32Block43 view, the same routine that CopyWeContainer uses.
	/// </summary>
	[SpecialName]
	internal static unsafe NativeLayouts.Opaque32Block44* AssignWdHandle(NativeLayouts.Opaque32Block44* e, NativeLayouts.Opaque32Block44* _Right)
	{
		NativeLayouts.Opaque32Block43* ptr = (NativeLayouts.Opaque32Block43*)e;
		NativeLayouts.Opaque32Block43* right = (NativeLayouts.Opaque32Block43*)_Right;
		advd(ptr, right);
		return e;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.wf* CopyWfIterator(NativeLayouts.wf* e, NativeLayouts.wf* _Right)
	{
		NativeLayouts.we* ptr = (NativeLayouts.we*)e;
		NativeLayouts.we* right = (NativeLayouts.we*)_Right;
		CopyWeContainer(ptr, right);
		return e;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.we* CopyWeContainer(NativeLayouts.we* e, NativeLayouts.we* _Right)
	{
		NativeLayouts.Opaque32Block43* ptr = (NativeLayouts.Opaque32Block43*)e;
		NativeLayouts.Opaque32Block43* right = (NativeLayouts.Opaque32Block43*)_Right;
		advd(ptr, right);
		return e;
	}
	/// <summary>
	/// Reinterprets avi as _Iterator_base12 and calls afbc.
	/// </summary>
	internal static unsafe void DestroyAviIterator(NativeLayouts.avi* e)
	{
		NativeLayouts._Iterator_base12* ptr = (NativeLayouts._Iterator_base12*)e;
		afbc(ptr);
	}
	[SpecialName]
	internal static unsafe NativeLayouts.Opaque24Block47* CopyAvhIterator(NativeLayouts.Opaque24Block47* e, NativeLayouts.Opaque24Block47* _Right)
	{
		NativeLayouts.avi* ptr = (NativeLayouts.avi*)e;
		NativeLayouts.avi* p = (NativeLayouts.avi*)_Right;
		advf(ptr, p);
		return e;
	}
	/// <summary>
	/// Runs afem, then frees 40 bytes when bit value 1 is set.
	/// </summary>
	internal static unsafe void* DisposeTpObject(NativeLayouts.tp* e, uint flags)
	{
		NativeLayouts.tp* ptr = e;
		NativeLayouts.tp* instance = ptr;
		afem(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 40UL);
		}
		return ptr;
	}
	/// <summary>
	/// Three helpers assign boost.ve through the optional_detail.vf view, each through a different
	/// routine: this one through afer, AssignBoostVeCopy through afwl and AssignBoostVeOptional
	/// through anei.
	/// </summary>
	[SpecialName]
	internal static unsafe boost.ve* AssignBoostVeHandle(boost.ve* e, boost.ve* _Right)
	{
		boost.optional_detail.vf* ptr = (boost.optional_detail.vf*)e;
		boost.optional_detail.vf* p = (boost.optional_detail.vf*)_Right;
		afer(ptr, p);
		return e;
	}
	/// <summary>
	/// Reads each native option through its own accessor into a new managed object.
	/// HessianThreshold and Threshold come back as double and are cast to int, which truncates
	/// toward zero: 299.9 becomes 299 and -0.5 becomes 0. The boolean options are copied unchanged.
	/// </summary>
	internal static unsafe BBFAffineMatchingOptions ToManaged(Jaltevio_.Images.Matching.BBFAffineMatchingOptions* umValue)
	{
		BBFAffineMatchingOptions bbfaffineMatchingOptions = new BBFAffineMatchingOptions();
		bool deterministic = affl(umValue);
		bbfaffineMatchingOptions.Deterministic = deterministic;
		double hessianThreshold = affk(umValue);
		bbfaffineMatchingOptions.HessianThreshold = (int)hessianThreshold;
		bool keepKeyPointOrientation = affj(umValue);
		bbfaffineMatchingOptions.KeepKeyPointOrientation = keepKeyPointOrientation;
		double threshold = affi(umValue);
		bbfaffineMatchingOptions.Threshold = (int)threshold;
		bool retrieveMatchedKeyPoints = affh(umValue);
		bbfaffineMatchingOptions.RetrieveMatchedKeyPoints = retrieveMatchedKeyPoints;
		bool directSimilarity = affg(umValue);
		bbfaffineMatchingOptions.DirectSimilarity = directSimilarity;
		BBFAffineMatchingOptions result = bbfaffineMatchingOptions;
		return result;
	}
	/// <summary>
	/// X comes from affr and Y from affq. The default Point is overwritten before it is returned.
	/// </summary>
	internal static unsafe Point ToManaged(Jaltevio_.Drawing.Template.IntBlock8* point)
	{
		Point result = default(Point);
		Point managedPoint = new Point(affr(point), affq(point));
		result = managedPoint;
		return result;
	}
	/// <summary>
	/// Writes point.X and point.Y into e through affs and returns e, so the call can be used inside
	/// an expression.
	/// </summary>
	internal static unsafe Jaltevio_.Drawing.Template.IntBlock8* ToNative(Jaltevio_.Drawing.Template.IntBlock8* e, Point point)
	{
		int x = point.X;
		int y = point.Y;
		affs(e, x, y);
		Jaltevio_.Drawing.Template.IntBlock8* result = e;
		return result;
	}
	/// <summary>
	/// Reads the element count from afie once to size the array and again to drive the loop. It
	/// then fills the array backwards: for a count of 3, indices 2, 1 and 0 are each converted with
	/// ToManaged(IntBlock8*). A count of 0 gives an empty array, and the count is narrowed with
	/// (int).
	/// </summary>
	internal static unsafe Point[] ToPointArray(NativeLayouts.bco* unmanagedArray)
	{
		NativeLayouts.bco* ptr = unmanagedArray;
		NativeLayouts.bco* container = ptr;
		ulong size = afie(container);
		Point[] array = new Point[(int)size];
		ulong loopSize = afie(unmanagedArray);
		for (long index = (long)loopSize - 1L; index >= 0L; index += -1L)
		{
			NativeLayouts.bco* elementContainer = unmanagedArray;
			NativeLayouts.bco* elementSource = elementContainer;
			ulong nativeIndex = (ulong)index;
			Jaltevio_.Drawing.Template.IntBlock8* element = afid(elementSource, nativeIndex);
			Point point = ToManaged(element);
			array[(int)index] = point;
		}
		return array;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.bdg* AssignBdgHandle(NativeLayouts.bdg* e, NativeLayouts.bdg* _Right)
	{
		return e;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.bdz* AssignBdzHandle(NativeLayouts.bdz* e, NativeLayouts.bdz* _Right)
	{
		return e;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.beb* AssignBebHandle(NativeLayouts.beb* e, NativeLayouts.beb* _Right)
	{
		return e;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.bed* AssignBedHandle(NativeLayouts.bed* e, NativeLayouts.bed* _Right)
	{
		return e;
	}
	[SpecialName]
	internal static unsafe boost.bef* AssignBefHandle(boost.bef* e, boost.bef* _Right)
	{
		return e;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.beh* AssignBehHandle(NativeLayouts.beh* e, NativeLayouts.beh* _Right)
	{
		return e;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.bej* AssignBejHandle(NativeLayouts.bej* e, NativeLayouts.bej* _Right)
	{
		return e;
	}
	/// <summary>
	/// Runs afih, then frees 184 bytes when bit value 1 is set.
	/// </summary>
	internal static unsafe void* DisposeInputEvent(Jaltevio_.Windows.InputEvent* e, uint flags)
	{
		Jaltevio_.Windows.InputEvent* ptr = e;
		Jaltevio_.Windows.InputEvent* instance = ptr;
		afih(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 184UL);
		}
		return ptr;
	}
	internal static unsafe void* DisposeAanObject(Jaltevio_.System.Template.aan* e, uint flags)
	{
		Jaltevio_.System.Template.aan* ptr = e;
		Jaltevio_.System.Template.aan* instance = ptr;
		afdq(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 8UL);
		}
		return ptr;
	}
	internal static unsafe void* DisposeAaoObject(Jaltevio_.System.Template.aao* e, uint flags)
	{
		Jaltevio_.System.Template.aao* ptr = e;
		Jaltevio_.System.Template.aao* instance = ptr;
		afdo(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 8UL);
		}
		return ptr;
	}
	internal static unsafe void* DisposeAapObject(Jaltevio_.System.Template.aap* e, uint flags)
	{
		Jaltevio_.System.Template.aap* ptr = e;
		Jaltevio_.System.Template.aap* instance = ptr;
		afdm(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 8UL);
		}
		return ptr;
	}
	internal static unsafe void @delete(void* _Where, void* placement, f.__clr_placement_new_t placement2)
	{
	}
	internal static unsafe void* PlacementAllocate(ulong size, void* _Where, f.__clr_placement_new_t placement)
	{
		void* ptr = _Where;
		return ptr;
	}
	/// <summary>
	/// Empty body: finalizing this object does nothing.
	/// </summary>
	internal static unsafe void FinalizeBfvObject(Jaltevio.Interop.Template.TemplateBlockA* e)
	{
	}
	/// <summary>
	/// Returns false for every input and writes nothing through target or fastCast, so a caller
	/// never receives an interface pointer from it. CastBvyToType, CastBxyToType and CastBzbToType
	/// behave the same way.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastBorToType(Jaltevio.Interop.Template.TemplateSmallBlockA* e, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** target, bool* fastCast)
	{
		bool result = false;
		return result;
	}
	/// <summary>
	/// A zero slot means no handle was allocated, so t is dropped and e returned. Otherwise the
	/// GCHandle is rebuilt from the stored value and only its target is replaced; the handle stays
	/// allocated.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe Handle* SetGcHandleTarget(Handle* e, object t)
	{
		Handle* result;
		if ((IntPtr)(*(long*)e) == IntPtr.Zero)
		{
			result = e;
		}
		else
		{
			long* ptr = (long*)e;
			IntPtr intPtr = new IntPtr(*ptr);
			GCHandle gchandle = (GCHandle)intPtr;
			gchandle.Target = t;
			result = e;
		}
		return result;
	}
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeGcHandle(Handle* e)
	{
		long* ptr = (long*)e;
		IntPtr intPtr = new IntPtr(*ptr);
		GCHandle gchandle = (GCHandle)intPtr;
		gchandle.Free();
		long* slot = (long*)e;
		long* destination = slot;
		*destination = 0L;
	}
	[SecuritySafeCritical]
	internal static unsafe WeakReference GetWeakReferenceTarget(Token* e)
	{
		long* ptr = (long*)e;
		IntPtr intPtr = new IntPtr(*ptr);
		GCHandle gchandle = (GCHandle)intPtr;
		object target = gchandle.Target;
		return (WeakReference)target;
	}
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeWeakGcHandle(Token* e)
	{
		long* ptr = (long*)e;
		IntPtr intPtr = new IntPtr(*ptr);
		GCHandle gchandle = (GCHandle)intPtr;
		gchandle.Free();
		long* slot = (long*)e;
		long* destination = slot;
		*destination = 0L;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.bsa* AssignBsaHandle(NativeLayouts.bsa* e, NativeLayouts.bsa* t)
	{
		return e;
	}
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe Handle* AllocateGcHandle(Handle* e)
	{
		Handle* ptr = e;
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		long* slot = (long*)ptr;
		long* destination = slot;
		*destination = (long)intPtr;
		return ptr;
	}
	/// <summary>
	/// GCHandle.Alloc(object) makes a Normal handle. The WeakReference object itself is therefore
	/// kept alive, while whatever it refers to is held only weakly by the WeakReference.
	/// </summary>
	internal static unsafe Token* AllocateWeakGcHandle(Token* ptr, WeakReference value)
	{
		Token* result = ptr;
		object target = value;
		GCHandle gchandle = GCHandle.Alloc(target);
		IntPtr intPtr = (IntPtr)gchandle;
		long* slot = (long*)ptr;
		long* destination = slot;
		*destination = (long)intPtr;
		return result;
	}
	/// <summary>
	/// Destroys through DestroyBomContents, then frees 40 bytes when bit value 1 is set.
	/// </summary>
	internal static unsafe void* DisposeBomObject(NativeLayouts.bom* e, uint flags)
	{
		NativeLayouts.bom* ptr = e;
		NativeLayouts.bom* instance = ptr;
		DestroyBomContents(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 40UL);
		}
		return ptr;
	}
	/// <summary>
	/// Reinterprets bom as abh at the same address and calls afwn.
	/// </summary>
	internal static unsafe void DestroyBomContents(NativeLayouts.bom* e)
	{
		NativeLayouts.abh* ptr = (NativeLayouts.abh*)e;
		afwn(ptr);
	}
	[SpecialName]
	internal static unsafe NativeLayouts.bto* AssignBtoHandle(NativeLayouts.bto* e, NativeLayouts.bto* _Right)
	{
		return e;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.btq* AssignBtqHandle(NativeLayouts.btq* e, NativeLayouts.btq* _Right)
	{
		return e;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.bts* AssignBtsHandle(NativeLayouts.bts* e, NativeLayouts.bts* _Right)
	{
		return e;
	}
	internal static unsafe void* DisposeBtmObject(Jaltevio_.System.Template.btm* e, uint flags)
	{
		Jaltevio_.System.Template.btm* ptr = e;
		Jaltevio_.System.Template.btm* instance = ptr;
		afvw(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 48UL);
		}
		return ptr;
	}
	internal static unsafe void* DisposeBtnObject(Jaltevio_.System.Template.btn* e, uint flags)
	{
		Jaltevio_.System.Template.btn* ptr = e;
		Jaltevio_.System.Template.btn* instance = ptr;
		afvv(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 48UL);
		}
		return ptr;
	}
	internal static unsafe void* DisposeBtvObject(Jaltevio_.System.Template.Ledger* e, uint flags)
	{
		Jaltevio_.System.Template.Ledger* ptr = e;
		Jaltevio_.System.Template.Ledger* instance = ptr;
		afvx(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 8UL);
		}
		return ptr;
	}
	internal static unsafe void* DisposeBltObject(Jaltevio_.System.Template.blt* e, uint flags)
	{
		Jaltevio_.System.Template.blt* ptr = e;
		Jaltevio_.System.Template.blt* instance = ptr;
		afoj(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 8UL);
		}
		return ptr;
	}
	/// <summary>
	/// Runs afwp on the LIString and frees 48 bytes when bit value 1 is set.
	/// </summary>
	internal static unsafe void* DisposeLiStringObject(Jaltevio_.System.LIString* e, uint flags)
	{
		Jaltevio_.System.LIString* ptr = e;
		Jaltevio_.System.LIString* instance = ptr;
		afwp(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 48UL);
		}
		return ptr;
	}
	internal static unsafe boost.ve* AssignBoostVeCopy(boost.ve* ves, boost.ve* rhs)
	{
		boost.optional_detail.vf* ptr = (boost.optional_detail.vf*)ves;
		boost.optional_detail.vf* right = (boost.optional_detail.vf*)rhs;
		afwl(ptr, right);
		return ves;
	}
	/// <summary>
	/// Assigns through andy and returns _ThisObj. CopyAvhIterator uses advf on the same layouts.
	/// </summary>
	internal static unsafe NativeLayouts.Opaque24Block47* AssignAvhCopy(NativeLayouts.Opaque24Block47* _ThisObj, NativeLayouts.Opaque24Block47* _AssignThis)
	{
		NativeLayouts.avi* ptr = (NativeLayouts.avi*)_ThisObj;
		NativeLayouts.avi* right = (NativeLayouts.avi*)_AssignThis;
		andy(ptr, right);
		return _ThisObj;
	}
	/// <summary>
	/// Same shape as ConstructWfIterator, but the avi view is built by the three-argument advf.
	/// </summary>
	internal static unsafe NativeLayouts.Opaque24Block47* ConstructAvhIterator(NativeLayouts.Opaque24Block47* _ThisObj, uint* _Cont_, NativeLayouts._Container_base12* _Parent_)
	{
		NativeLayouts.Opaque24Block47* ptr = _ThisObj;
		NativeLayouts.Opaque24Block47* result = ptr;
		NativeLayouts.Opaque24Block47* iterator = ptr;
		uint* container = _Cont_;
		uint* p = container;
		NativeLayouts._Container_base12* parent = _Parent_;
		NativeLayouts._Container_base12* parentContainer = parent;
		advf((NativeLayouts.avi*)iterator, p, parentContainer);
		return result;
	}
	/// <summary>
	/// Goes through DestroyAviIterator and ends in afbc.
	/// </summary>
	internal static unsafe void DestroyAvhIterator(NativeLayouts.Opaque24Block47* e)
	{
		NativeLayouts.avi* ptr = (NativeLayouts.avi*)e;
		DestroyAviIterator(ptr);
	}
	internal static unsafe boost.ve* AssignBoostVeOptional(boost.ve* e, boost.ve* _Right)
	{
		boost.optional_detail.vf* ptr = (boost.optional_detail.vf*)e;
		boost.optional_detail.vf* p = (boost.optional_detail.vf*)_Right;
		anei(ptr, p);
		return e;
	}
	/// <summary>
	/// Runs afcu, then frees 16 bytes when bit value 1 is set.
	/// </summary>
	internal static unsafe void* DisposeAnyObject(Jaltevio_.System.Any* e, uint flags)
	{
		Jaltevio_.System.Any* ptr = e;
		Jaltevio_.System.Any* instance = ptr;
		afcu(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 16UL);
		}
		return ptr;
	}
	/// <summary>
	/// Every Destroy*AnyHolder helper reinterprets its holder as AnyHolderBase at the same address
	/// and calls afxx.
	/// </summary>
	internal static unsafe void DestroyAnyHolder(Jaltevio_.System.Detail.arp* e)
	{
		Jaltevio_.System.Detail.AnyHolderBase* ptr = (Jaltevio_.System.Detail.AnyHolderBase*)e;
		afxx(ptr);
	}
	internal static unsafe void* DisposeAjrObject(NativeLayouts.ajr* e, uint flags)
	{
		NativeLayouts.ajr* ptr = e;
		NativeLayouts.ajr* instance = ptr;
		aeba(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 48UL);
		}
		return ptr;
	}
	/// <summary>
	/// new string(sbyte*) reads bytes only up to the first zero byte, so anything after an embedded
	/// zero is not included.
	/// </summary>
	internal static unsafe string ToManaged(NativeLayouts.tp* unmanagedString)
	{
		NativeLayouts.tp* ptr = unmanagedString;
		NativeLayouts.tp* nativeString = ptr;
		string result = new string(afwz(nativeString));
		return result;
	}
	internal static double ToManaged(double value)
	{
		double result = value;
		return result;
	}
	internal static unsafe double[] ToDoubleArray(NativeLayouts.abh* unmanagedArray)
	{
		NativeLayouts.abh* ptr = unmanagedArray;
		NativeLayouts.abh* container = ptr;
		ulong size = afxa(container);
		double[] array = new double[(int)size];
		ulong loopSize = afxa(unmanagedArray);
		// The loop runs backwards over the same range. A size of 0 makes index start at -1, so the
		// loop body is skipped.
		for (long index = (long)loopSize - 1L; index >= 0L; index += -1L)
		{
			NativeLayouts.abh* elementContainer = unmanagedArray;
			NativeLayouts.abh* elementSource = elementContainer;
			ulong nativeIndex = (ulong)index;
			double* element = afxb(elementSource, nativeIndex);
			double value = ToManaged(*element);
			array[(int)index] = value;
		}
		return array;
	}
	internal static unsafe double[] ToManaged(NativeLayouts.abh* vector)
	{
		double[] array = ToDoubleArray(vector);
		return array;
	}
	/// <summary>
	/// Runs aebd, then frees 160 bytes when bit value 1 is set.
	/// </summary>
	internal static unsafe void* DisposeWbObject(boost.io.detail.wb* e, uint flags)
	{
		boost.io.detail.wb* ptr = e;
		boost.io.detail.wb* instance = ptr;
		aebd(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 160UL);
		}
		return ptr;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastBvyToType(Jaltevio.Interop.Template.TemplateSmallBlockB* e, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** target, bool* fastCast)
	{
		bool result = false;
		return result;
	}
	internal static unsafe void* PlacementAllocate(ulong size, void* _Where, bc.__clr_placement_new_t placement)
	{
		void* ptr = _Where;
		return ptr;
	}
	internal static unsafe void FinalizeBvoObject(Jaltevio.Interop.Template.TemplateBlockB* e)
	{
	}
	internal static unsafe void* DisposeAbmObject(Jaltevio_.System.Template.abm* e, uint flags)
	{
		Jaltevio_.System.Template.abm* ptr = e;
		Jaltevio_.System.Template.abm* instance = ptr;
		afzq(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 8UL);
		}
		return ptr;
	}
	internal static unsafe void* DisposeBwkObject(Jaltevio_.System.Template.bwk* e, uint flags)
	{
		Jaltevio_.System.Template.bwk* ptr = e;
		Jaltevio_.System.Template.bwk* instance = ptr;
		afzl(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 48UL);
		}
		return ptr;
	}
	internal static unsafe void* DisposeBwlObject(Jaltevio_.System.Template.bwl* e, uint flags)
	{
		Jaltevio_.System.Template.bwl* ptr = e;
		Jaltevio_.System.Template.bwl* instance = ptr;
		afzk(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 48UL);
		}
		return ptr;
	}
	/// <summary>
	/// Returns value unchanged.
	/// </summary>
	internal static double ToNative(double value)
	{
		double result = value;
		return result;
	}
	internal static unsafe void @delete(void* _Where, void* placement, ay.__clr_placement_new_t placement2)
	{
	}
	internal static unsafe void* PlacementAllocate(ulong size, void* _Where, ay.__clr_placement_new_t placement)
	{
		void* ptr = _Where;
		return ptr;
	}
	internal static unsafe void FinalizeBxaObject(Jaltevio.Interop.Template.TemplateBlockC* e)
	{
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastBxyToType(Jaltevio.Interop.Template.TemplateSmallBlockC* e, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** target, bool* fastCast)
	{
		bool result = false;
		return result;
	}
	[SpecialName]
	internal static unsafe NativeLayouts.byk* AssignBykHandle(NativeLayouts.byk* e, NativeLayouts.byk* _Right)
	{
		return e;
	}
	internal static unsafe void* DisposeByiObject(Jaltevio_.System.Template.byi* e, uint flags)
	{
		Jaltevio_.System.Template.byi* ptr = e;
		Jaltevio_.System.Template.byi* instance = ptr;
		agbr(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 48UL);
		}
		return ptr;
	}
	internal static unsafe void* DisposeByjObject(Jaltevio_.System.Template.byj* e, uint flags)
	{
		Jaltevio_.System.Template.byj* ptr = e;
		Jaltevio_.System.Template.byj* instance = ptr;
		agbq(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 48UL);
		}
		return ptr;
	}
	internal static unsafe void @delete(void* _Where, void* placement, u.__clr_placement_new_t placement2)
	{
	}
	internal static unsafe void* PlacementAllocate(ulong size, void* _Where, u.__clr_placement_new_t placement)
	{
		void* ptr = _Where;
		return ptr;
	}
	internal static unsafe void FinalizeBytObject(Jaltevio.Interop.Template.TemplateBlockD* e)
	{
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastBzbToType(Jaltevio.Interop.Template.TemplateSmallBlockD* e, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** target, bool* fastCast)
	{
		bool result = false;
		return result;
	}
	internal static unsafe void* DisposeBzeObject(Jaltevio_.System.Template.bze* e, uint flags)
	{
		Jaltevio_.System.Template.bze* ptr = e;
		Jaltevio_.System.Template.bze* instance = ptr;
		agcl(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 48UL);
		}
		return ptr;
	}
	internal static unsafe void* DisposeBzfObject(Jaltevio_.System.Template.bzf* e, uint flags)
	{
		Jaltevio_.System.Template.bzf* ptr = e;
		Jaltevio_.System.Template.bzf* instance = ptr;
		agck(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 48UL);
		}
		return ptr;
	}
	internal static unsafe void @delete(void* _Where, void* placement, ar.__clr_placement_new_t placement2)
	{
	}
	internal static unsafe void* PlacementAllocate(ulong size, void* _Where, ar.__clr_placement_new_t placement)
	{
		void* ptr = _Where;
		return ptr;
	}
	/// <summary>
	/// The enum fields pass through int and ushort before the enum cast. That cast does not check
	/// the value, so a number with no named member becomes an unnamed enum value.
	/// AggressiveRegistrationPref and LayoutPrefForAuto are truncated from double, so 2.7 becomes
	/// 2.
	/// </summary>
	internal static unsafe Jaltevio.Images.Matching.DAMatchingOptions ToManaged(Jaltevio_.Images.Matching.DAMatchingOptions* umValue)
	{
		Jaltevio.Images.Matching.DAMatchingOptions daMatchingOptions = new Jaltevio.Images.Matching.DAMatchingOptions();
		ushort imagesType = (ushort)(int)agdb(umValue);
		daMatchingOptions.ImagesType = (Jaltevio.Images.Matching.DAMatchingOptions.ImageTypeEnum)imagesType;
		ushort layoutType = (ushort)(int)agda(umValue);
		daMatchingOptions.LayoutType = (Jaltevio.Images.Matching.DAMatchingOptions.LayoutTypeEnum)layoutType;
		double aggressiveRegistrationPref = agcz(umValue);
		daMatchingOptions.AggressiveRegistrationPref = (int)aggressiveRegistrationPref;
		double layoutPrefForAuto = agcy(umValue);
		daMatchingOptions.LayoutPrefForAuto = (int)layoutPrefForAuto;
		bool useDistortionCorrection = agcx(umValue);
		daMatchingOptions.UseDistortionCorrection = useDistortionCorrection;
		return daMatchingOptions;
	}
	/// <summary>
	/// TransformType is narrowed and cast as in the options conversion. QualityMeasure is copied as
	/// a double without truncation.
	/// </summary>
	internal static unsafe Jaltevio.Images.Matching.DAMatchingResults ToManaged(Jaltevio_.Images.Matching.DAMatchingResults* umValue)
	{
		Jaltevio.Images.Matching.DAMatchingResults daMatchingResults = new Jaltevio.Images.Matching.DAMatchingResults();
		ushort transformType = (ushort)(int)agdj(umValue);
		daMatchingResults.TransformType = (Jaltevio.Images.Matching.DAMatchingResults.TransformTypeEnum)transformType;
		double qualityMeasure = agdi(umValue);
		daMatchingResults.QualityMeasure = qualityMeasure;
		return daMatchingResults;
	}
	/// <summary>
	/// NumKeypoints and KeypointsStep are truncated from double. Scale is built from a bool through
	/// Convert.ToSingle, so it can only be 1.0f for true or 0.0f for false.
	/// </summary>
	internal static unsafe Jaltevio.Images.Matching.OpticalFlowMatchingOptions ToManaged(Jaltevio_.Images.Matching.OpticalFlowMatchingOptions* umValue)
	{
		Jaltevio.Images.Matching.OpticalFlowMatchingOptions opticalFlowMatchingOptions = new Jaltevio.Images.Matching.OpticalFlowMatchingOptions();
		bool imageMeanCorrection = ageb(umValue);
		opticalFlowMatchingOptions.ImageMeanCorrection = imageMeanCorrection;
		bool gridKeypoints = agea(umValue);
		opticalFlowMatchingOptions.GridKeypoints = gridKeypoints;
		double numKeypoints = agdz(umValue);
		opticalFlowMatchingOptions.NumKeypoints = (int)numKeypoints;
		double keypointsStep = agdy(umValue);
		opticalFlowMatchingOptions.KeypointsStep = (int)keypointsStep;
		bool ransac = agdx(umValue);
		opticalFlowMatchingOptions.Ransac = ransac;
		bool partialAffine = agdw(umValue);
		opticalFlowMatchingOptions.PartialAffine = partialAffine;
		bool scale = agdv(umValue);
		opticalFlowMatchingOptions.Scale = Convert.ToSingle(scale);
		return opticalFlowMatchingOptions;
	}
	internal static unsafe void @delete(void* _Where, void* placement, d.__clr_placement_new_t placement2)
	{
	}
	internal static unsafe void* PlacementAllocate(ulong size, void* _Where, d.__clr_placement_new_t placement)
	{
		void* ptr = _Where;
		return ptr;
	}
	/// <summary>
	/// Returns the raw first 8 bytes of the options object as a long. Nothing is dereferenced
	/// beyond that read.
	/// </summary>
	internal static unsafe long GetMultiFocusResiduesOptionsHandle(Jaltevio_.Images.Reconstruction.MultiFocusFromResiduesOptions* e)
	{
		long* ptr = (long*)e;
		long result = *ptr;
		return result;
	}
	internal static unsafe void* PlacementAllocate(ulong size, void* _Where, c.__clr_placement_new_t placement)
	{
		void* ptr = _Where;
		return ptr;
	}
	/// <summary>
	/// Reads the first 8 bytes of the sharpness options in the same way.
	/// </summary>
	internal static unsafe long GetMultiFocusSharpnessOptionsHandle(Jaltevio_.Images.Reconstruction.MultiFocusFromSharpnessOptions* e)
	{
		long* ptr = (long*)e;
		long result = *ptr;
		return result;
	}
	/// <summary>
	/// aehx takes its values by position, in the order KernelSize, EdgeFilteringFactor,
	/// SigmoidAlpha, SigmoidCenter. Reordering them changes which native field each value lands in.
	/// </summary>
	internal static unsafe Jaltevio_.Images.Reconstruction.MultiFocusFromSharpnessOptions* ToNative(Jaltevio_.Images.Reconstruction.MultiFocusFromSharpnessOptions* e, Jaltevio.Images.Reconstruction.MultiFocusFromSharpnessOptions value)
	{
		aehx(e, value.KernelSize, value.EdgeFilteringFactor, value.SigmoidAlpha, value.SigmoidCenter);
		return e;
	}
	internal static unsafe void DestroyCausalAnyHolder(Jaltevio_.System.Detail.caa* e)
	{
		Jaltevio_.System.Detail.AnyHolderBase* ptr = (Jaltevio_.System.Detail.AnyHolderBase*)e;
		afxx(ptr);
	}
	internal static unsafe void @delete(void* _Where, void* placement, bb.__clr_placement_new_t placement2)
	{
	}
	internal static unsafe void* PlacementAllocate(ulong size, void* _Where, bb.__clr_placement_new_t placement)
	{
		void* ptr = _Where;
		return ptr;
	}
	internal static unsafe void @delete(void* _Where, void* placement, aw.__clr_placement_new_t placement2)
	{
	}
	internal static unsafe void* PlacementAllocate(ulong size, void* _Where, aw.__clr_placement_new_t placement)
	{
		void* ptr = _Where;
		return ptr;
	}
	internal static unsafe void DestroyArqAnyHolder(Jaltevio_.System.Detail.arq* e)
	{
		Jaltevio_.System.Detail.AnyHolderBase* ptr = (Jaltevio_.System.Detail.AnyHolderBase*)e;
		afxx(ptr);
	}
	/// <summary>
	/// MarshalAs U1 makes the bool cross the native boundary as a single byte. The value itself is
	/// returned unchanged.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ToNative([MarshalAs(UnmanagedType.U1)] bool value)
	{
		bool result = value;
		return result;
	}
	internal static unsafe void DestroyArnAnyHolder(Jaltevio_.System.Detail.arn* e)
	{
		Jaltevio_.System.Detail.AnyHolderBase* ptr = (Jaltevio_.System.Detail.AnyHolderBase*)e;
		afxx(ptr);
	}
	internal static unsafe void @delete(void* _Where, void* placement, w.__clr_placement_new_t placement2)
	{
	}
	internal static unsafe void* PlacementAllocate(ulong size, void* _Where, w.__clr_placement_new_t placement)
	{
		void* ptr = _Where;
		return ptr;
	}
	/// <summary>
	/// A plain numeric cast: each managed member maps to the native tag with the same underlying
	/// number, and values are not validated. The two enums must therefore keep matching numbers,
	/// and the other enum conversions here follow the same rule.
	/// </summary>
	internal static Jaltevio_.Geometry.PredefinedStructuringElementEnumTag ToNative(Jaltevio.Geometry.PredefinedStructuringElementEnum value)
	{
		Jaltevio_.Geometry.PredefinedStructuringElementEnumTag v = (Jaltevio_.Geometry.PredefinedStructuringElementEnumTag)value;
		Jaltevio_.Geometry.PredefinedStructuringElementEnumTag result = v;
		return result;
	}
	internal static Jaltevio_.Images.EdgeDetection.MorphoGradientTypeEnumTag ToNative(Jaltevio.Images.EdgeDetection.MorphoGradientTypeEnum value)
	{
		Jaltevio_.Images.EdgeDetection.MorphoGradientTypeEnumTag v = (Jaltevio_.Images.EdgeDetection.MorphoGradientTypeEnumTag)value;
		Jaltevio_.Images.EdgeDetection.MorphoGradientTypeEnumTag result = v;
		return result;
	}
	internal static Jaltevio_.Images.EdgeDetection.EdgeTypeEnumTag ToNative(Jaltevio.Images.EdgeDetection.EdgeTypeEnum value)
	{
		Jaltevio_.Images.EdgeDetection.EdgeTypeEnumTag v = (Jaltevio_.Images.EdgeDetection.EdgeTypeEnumTag)value;
		Jaltevio_.Images.EdgeDetection.EdgeTypeEnumTag result = v;
		return result;
	}
	internal static unsafe void DestroyCejAnyHolder(Jaltevio_.System.Detail.cej* e)
	{
		Jaltevio_.System.Detail.AnyHolderBase* ptr = (Jaltevio_.System.Detail.AnyHolderBase*)e;
		afxx(ptr);
	}
	internal static unsafe void DestroyBspAnyHolder(Jaltevio_.System.Detail.bsp* e)
	{
		Jaltevio_.System.Detail.AnyHolderBase* ptr = (Jaltevio_.System.Detail.AnyHolderBase*)e;
		afxx(ptr);
	}
	internal static unsafe void DestroyCepAnyHolder(Jaltevio_.System.Detail.cep* e)
	{
		Jaltevio_.System.Detail.AnyHolderBase* ptr = (Jaltevio_.System.Detail.AnyHolderBase*)e;
		afxx(ptr);
	}
	/// <summary>
	/// Returns value unchanged.
	/// </summary>
	internal static int ToNative(int value)
	{
		int result = value;
		return result;
	}
	internal static unsafe void* PlacementAllocate(ulong size, void* _Where, au.__clr_placement_new_t placement)
	{
		void* ptr = _Where;
		return ptr;
	}
	internal static unsafe void* PlacementAllocate(ulong size, void* _Where, i.__clr_placement_new_t placement)
	{
		void* ptr = _Where;
		return ptr;
	}
	internal static Jaltevio_.Geometry.PredefinedKernelEnumTag ToNative(Jaltevio.Geometry.PredefinedKernelEnum value)
	{
		Jaltevio_.Geometry.PredefinedKernelEnumTag v = (Jaltevio_.Geometry.PredefinedKernelEnumTag)value;
		Jaltevio_.Geometry.PredefinedKernelEnumTag result = v;
		return result;
	}
	internal static unsafe void DestroyBsoAnyHolder(Jaltevio_.System.Detail.bso* e)
	{
		Jaltevio_.System.Detail.AnyHolderBase* ptr = (Jaltevio_.System.Detail.AnyHolderBase*)e;
		afxx(ptr);
	}
	[SpecialName]
	internal static unsafe NativeLayouts.cly* AssignClyHandle(NativeLayouts.cly* e, NativeLayouts.cly* _Right)
	{
		return e;
	}
	/// <summary>
	/// Runs afpv, then frees 8 bytes when bit value 1 is set.
	/// </summary>
	internal static unsafe void* DisposeBlmObject(Jaltevio_.System.Template.blm* e, uint flags)
	{
		Jaltevio_.System.Template.blm* ptr = e;
		Jaltevio_.System.Template.blm* instance = ptr;
		afpv(instance);
		bool freeStorage = (flags & 1U) > 0U;
		if (freeStorage)
		{
			@delete(ptr, 8UL);
		}
		return ptr;
	}
}
