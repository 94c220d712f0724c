/*
 * Converts native containers into managed arrays and strings, releases native objects, and keeps
 * native addresses and GCHandles in small records. Each array reader asks its sequence for a
 * count, allocates a managed array of that size, and copies elements from the last index down to
 * zero. Jagged readers send each inner sequence through a flat reader. The Delete methods run a
 * release routine and free the storage with a fixed byte size only when bit 0 of their flag is
 * set, then return the same pointer. The handle helpers keep one pointer-sized value in a record's
 * first eight bytes; it must be stored before it is read, set or freed.
 */
using Jaltevio.System.Collections.Generic;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics;

internal partial class Module1
{
	/// <summary>
	/// Forwards to ReadIntArray, so the result is a new managed copy and later changes to the
	/// native sequence are not reflected in it.
	/// </summary>
	internal static unsafe int[] ToIntArray(std.SizedRecord120* vector)
	{
		return ReadIntArray(vector);
	}

	/// <summary>
	/// Reinterprets the std.gj pointer as SizedRecord120 and runs aevr on it; the storage itself is
	/// not freed here, unlike DeleteIntVector, which makes the same call and may also free it.
	/// </summary>
	internal static unsafe void ReleaseIntVector(std.gj* a)
	{
		aevr((std.SizedRecord120*)a);
	}

	/// <summary>
	/// The whole conversion is done by acil; this wrapper adds no copying or size handling.
	/// </summary>
	internal static unsafe Pair<int[], int>[] ToPairArray(std.SizedRecord133* unmanagedObject)
	{
		return acil(unmanagedObject);
	}

	internal static unsafe Pair<Pair<double[], int[]>, int>[] ToNestedPairArray(std.SizedRecord131* value)
	{
		return acin(value);
	}

	internal static unsafe int[] ReadIntArray(std.SizedRecord120* unmanagedArray)
	{
		// The count from aext sizes the managed array; a count of 0 gives an empty array, and the
		// loop below never runs.
		int size = (int)aext(unmanagedArray);
		int[] array = new int[size];
		// The count is read again to start at the last index. For a count of 3 the loop visits 2,
		// 1 and 0; for a count of 0 the start is -1, so the guard skips the loop.
		long index = (long)aext(unmanagedArray) - 1L;
		if (index >= 0)
		{
			do
			{
				// aexs yields a pointer to the element at index, read as 64 bits; the cast below
				// keeps only the low 32 bits, so 4294967297 becomes 1.
				long value = *aexs(unmanagedArray, (ulong)index);
				array[(int)index] = (int)value;
				index--;
			}
			while (index >= 0);
		}
		return array;
	}

	[SpecialName]
	internal static unsafe std.hr* op_Assign(std.hr* a, std.hr* _unnamed02)
	{
		return a;
	}

	/// <summary>
	/// Runs aevr, then frees 32 bytes only when bit 0 of the flag is set. With flag 0 the object is
	/// released but its memory stays; with flag 1 the returned pointer no longer refers to live
	/// storage.
	/// </summary>
	internal static unsafe void* DeleteIntVector(std.gj* a, uint _unnamed02)
	{
		aevr((std.SizedRecord120*)a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 32ul);
		}
		return (void*)a;
	}

	[SpecialName]
	internal static unsafe std.ij* op_Assign(std.ij* a, std.ij* _unnamed02)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe std.ik* op_Assign(std.ik* a, std.ik* _unnamed02)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe std.il* op_Assign(std.il* a, std.il* _unnamed02)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe std.im* op_Assign(std.im* a, std.im* _unnamed02)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe std.jy* op_Assign(std.jy* a, std.jy* _unnamed02)
	{
		return a;
	}

	/// <summary>
	/// Same release-then-optional-free order as DeleteIntVector, with aexx as the release step and
	/// 8 bytes freed.
	/// </summary>
	internal static unsafe void* DeleteTemplateKd(Jaltevio_.System.Template.kd* a, uint _unnamed02)
	{
		aexx(a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 8ul);
		}
		return (void*)a;
	}

	/// <summary>
	/// Returns its argument unchanged; IdentityLong, IdentityDouble and IdentityDouble2 do the same
	/// for their types.
	/// </summary>
	internal static int IdentityInt(int value)
	{
		return value;
	}

	internal static long IdentityLong(long value)
	{
		return value;
	}

	[SpecialName]
	internal static unsafe boost.yu* op_Assign(boost.yu* a, boost.yu* rhs)
	{
		// Both operands are viewed as boost.optional_detail.yt and passed to aeya, left operand
		// first; the left pointer is returned so that calls can be chained.
		aeya((boost.optional_detail.yt*)a, (boost.optional_detail.yt*)rhs);
		return a;
	}

	/// <summary>
	/// Releases through aeyr, then frees 32 bytes if bit 0 of the flag is set.
	/// </summary>
	internal static unsafe void* DeleteStdXu(std.xu* a, uint _unnamed02)
	{
		aeyr(a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 32ul);
		}
		return (void*)a;
	}

	/// <summary>
	/// Releases through aeyo; the optional free is 16 bytes.
	/// </summary>
	internal static unsafe void* DeleteLocale(NativeLayouts.locale* a, uint _unnamed02)
	{
		aeyo(a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 16ul);
		}
		return (void*)a;
	}

	internal static unsafe void ReleaseSpCountedBase(boost.detail.ack* a)
	{
		// Views the pointer as sp_counted_base and passes it to aeyk; nothing else happens here.
		aeyk((boost.detail.sp_counted_base*)a);
	}

	internal static unsafe std.yx* AssignContainer(std.yx* a, uint* _unnamed02, NativeLayouts._Container_base0* _unnamed03)
	{
		// Passes the object, viewed as std.yw, to aeyp together with the two extra pointers, then
		// returns the original pointer.
		aeyp((std.yw*)a, _unnamed02, _unnamed03);
		return a;
	}

	internal static unsafe void ReleaseBxty(std.abk* a)
	{
		aeyq((std.abk._Bxty*)a);
	}

	/// <summary>
	/// Takes std.aay but makes the same aeyq call through the same std.abk._Bxty view as
	/// ReleaseBxty.
	/// </summary>
	internal static unsafe void ReleaseBxtyAlt(std.aay* a)
	{
		aeyq((std.abk._Bxty*)a);
	}

	internal static unsafe void ReleaseAdnBxty(std.adn* a)
	{
		aeys((std.adn._Bxty*)a);
	}

	/// <summary>
	/// Takes std.adr but shares the aeys call and the std.adn._Bxty view with ReleaseAdnBxty.
	/// </summary>
	internal static unsafe void ReleaseAdrBxty(std.adr* a)
	{
		aeys((std.adn._Bxty*)a);
	}

	internal static double IdentityDouble(double value)
	{
		return value;
	}

	internal static double IdentityDouble2(double value)
	{
		return value;
	}

	internal static unsafe double[] ToDoubleArray2(std.SizedRecord126* unmanagedArray)
	{
		// Same countdown as ReadIntArray, but each element is copied as a double with no
		// narrowing.
		int size = (int)aezd(unmanagedArray);
		double[] array = new double[size];
		long index = (long)aezd(unmanagedArray) - 1L;
		if (index >= 0)
		{
			do
			{
				// algk yields a pointer to the double at index; its value is stored as is.
				double value = *algk(unmanagedArray, (ulong)index);
				array[(int)index] = value;
				index--;
			}
			while (index >= 0);
		}
		return array;
	}

	internal static unsafe double[] ToDoubleArray(std.SizedRecord126* vector)
	{
		return ToDoubleArray2(vector);
	}

	/// <summary>
	/// The matching PlacementNew allocates nothing, so this placement delete has nothing to free
	/// and its body is empty.
	/// </summary>
	internal static unsafe void delete(void* _unnamed00, void* _unnamed01, al.__clr_placement_new_t _unnamed02)
	{
	}

	/// <summary>
	/// Ignores the requested size and returns _Where as is, so the caller must supply storage of at
	/// least that size.
	/// </summary>
	internal static unsafe void* PlacementNew(ulong _unnamed00, void* _Where, al.__clr_placement_new_t _unnamed02)
	{
		return _Where;
	}



	internal static unsafe sbyte* ReleaseHandleValue(msclr.interop.details.ahn* a)
	{
		// Hands over the stored address and sets the slot to 0, so from here on the caller owns
		// whatever the address refers to.
		long address = *(long*)a;
		*(long*)a = 0L;
		return (sbyte*)address;
	}

	internal static unsafe sbyte* GetHandleValue(msclr.interop.details.ahn* a)
	{
		// Reads the stored address without clearing it, so the record keeps it.
		return (sbyte*)*(long*)a;
	}

	internal static unsafe void FreeHandle(msclr.interop.details.ahn* a)
	{
		// Passes the stored address to aeyy but leaves it in the record, so later reads still see
		// the old value.
		aeyy((sbyte*)*(long*)a);
	}

	internal static unsafe msclr.interop.details.ahn* AllocHandle(msclr.interop.details.ahn* a, ulong _size)
	{
		*(long*)a = (long)afby(_size);
		return a;
	}

	[SpecialName]
	internal static unsafe std.ask* op_Assign(std.ask* a, std.ask* _unnamed02)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe std.atj* op_Assign(std.atj* a, std.atj* _unnamed02)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe std.ys* op_Assign(std.ys* a, std.ys* _unnamed02)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe std.adq* op_Assign(std.adq* a, std.adq* _unnamed02)
	{
		return a;
	}

	internal static unsafe void* DeleteDirIterImp(boost.filesystem.detail.dir_itr_imp* a, uint _unnamed02)
	{
		afbz(a);
		if ((_unnamed02 & 1) != 0)
		{
			if ((_unnamed02 & 4) == 0)
			{
				afca((void*)a);
			}
			else
			{
				delete((void*)a, 72ul);
			}
		}
		return (void*)a;
	}

	[SpecialName]
	internal static unsafe std.aaj* op_Assign(std.aaj* a, std.aaj* _unnamed02)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe std.apw* op_Assign(std.apw* a, std.apw* _unnamed02)
	{
		return a;
	}

	internal static unsafe void* DeleteImplementation(Jaltevio_.System.Functions.Template.agr.Implementation* a, uint _unnamed02)
	{
		afbx((Jaltevio_.System.Functions.Detail.Implementation*)a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 88ul);
		}
		return (void*)a;
	}

	internal static unsafe void* DeleteTemplateAah(Jaltevio_.System.Template.aah* a, uint _unnamed02)
	{
		afbp(a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 8ul);
		}
		return (void*)a;
	}

	internal static unsafe void* DeleteDirectoryIterator(boost.filesystem.directory_iterator* a, uint _unnamed02)
	{
		aezp(a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 8ul);
		}
		return (void*)a;
	}

	[SpecialName]
	internal static unsafe std.aeb* op_Assign(std.aeb* a, std.aeb* _unnamed02)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe std.aeg* op_Assign(std.aeg* a, std.aeg* _unnamed02)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe std.kg* op_Assign(std.kg* a, std.kg* _unnamed02)
	{
		return a;
	}

	internal static unsafe void ReleaseImplementation(Jaltevio_.System.Functions.Template.agr.Implementation* a)
	{
		afbx((Jaltevio_.System.Functions.Detail.Implementation*)a);
	}

	[SpecialName]
	internal static unsafe std.aas* op_Assign(std.aas* a, std.aas* _unnamed02)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe std.azb* op_Assign(std.azb* a, std.azb* _unnamed02)
	{
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastTo(Jaltevio.Interop.Template.NativeBaseProxy* a, Jaltevio_.System.Type* _unnamed00, Jaltevio_.System.Interface** _unnamed01, bool* fastCast)
	{
		// Always reports no cast and writes nothing through _unnamed01 or fastCast, so those
		// outputs hold whatever the caller put there.
		return false;
	}

	internal static unsafe void* GetInterfaceTable(Jaltevio.Interop.Template.NativeBaseProxy* a)
	{
		// Ignores the proxy and returns the pointer held in feq, so every NativeBaseProxy gets the
		// same table; the other GetInterfaceTable overloads each return their own stored pointer
		// in the same way.
		return feq;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe bda* SetGcHandleTarget(bda* a, object t)
	{
		// The first eight bytes hold the handle's IntPtr form, as written by AllocGcHandle;
		// converting it back gives the same GCHandle.
		IntPtr intPtr = new IntPtr(*(long*)a);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		// Replaces the target in place, so the stored handle value stays the same and no new
		// handle is allocated.
		gCHandle.Target = t;
		return a;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(bda* a)
	{
		IntPtr intPtr = new IntPtr(*(long*)a);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		// After Free the handle value is invalid, so the slot is zeroed; converting a zero value
		// back to a GCHandle throws InvalidOperationException.
		gCHandle.Free();
		*(long*)a = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe bda* AllocGcHandle(bda* a)
	{
		// Allocates a normal handle with a null target for SetGcHandleTarget to fill in later, and
		// stores its IntPtr as a 64-bit value.
		IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(long*)a = (long)intPtr.ToPointer();
		return a;
	}

	[SecuritySafeCritical]
	internal static unsafe WeakReference GetWeakReferenceTarget(bdb* a)
	{
		IntPtr intPtr = new IntPtr(*(long*)a);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		// A null target gives null; a target of any other type makes this cast throw
		// InvalidCastException.
		return (WeakReference)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeWeakGcHandle(bdb* a)
	{
		IntPtr intPtr = new IntPtr(*(long*)a);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		// Frees the handle and clears the slot, as FreeGcHandle does.
		gCHandle.Free();
		*(long*)a = 0L;
	}

	internal static unsafe bdb* SetWeakReferenceTarget(bdb* a, System.WeakReference t)
	{
		// Allocates a new normal handle to the WeakReference object itself; the slot is
		// overwritten without being read first.
		IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
		*(long*)a = (long)intPtr.ToPointer();
		return a;
	}

	internal static unsafe string[] ToStringArray(std.SizedRecord127* unmanagedArray)
	{
		int size = (int)afeq(unmanagedArray);
		string[] array = new string[size];
		long index = (long)afeq(unmanagedArray) - 1L;
		if (index >= 0)
		{
			do
			{
				// afeb yields the element at index and afff a null-terminated character pointer
				// for it; new string copies those characters, so the result holds no references
				// into native memory.
				string text = new string(afff(afeb(unmanagedArray, (ulong)index)));
				array[(int)index] = text;
				index--;
			}
			while (index >= 0);
		}
		return array;
	}

	internal static unsafe bool[] ToBoolArray(std.SizedRecord121* unmanagedArray)
	{
		int size = (int)afgb(unmanagedArray);
		bool[] array = new bool[size];
		long index = (long)afgb(unmanagedArray) - 1L;
		if (index >= 0)
		{
			do
			{
				// afef returns the flag at index directly as a bool, so no pointer is dereferenced
				// here.
				bool value = afef(unmanagedArray, (ulong)index);
				array[(int)index] = value;
				index--;
			}
			while (index >= 0);
		}
		return array;
	}

	internal static unsafe int[][] ToJaggedIntArray(std.TimingRecord* unmanagedArray)
	{
		int size = (int)afdz(unmanagedArray);
		int[][] array = new int[size][];
		long index = (long)afdz(unmanagedArray) - 1L;
		if (index >= 0)
		{
			do
			{
				// Each row comes from ToIntArray2 on the inner sequence that afdy returns, so rows
				// can differ in length and each one is a separate copy.
				array[(int)index] = ToIntArray2(afdy(unmanagedArray, (ulong)index));
				index--;
			}
			while (index >= 0);
		}
		return array;
	}

	/// <summary>
	/// Same steps as ReadIntArray, including the narrowing of each 64-bit value to 32 bits.
	/// </summary>
	internal static unsafe int[] ToIntArray2(std.SizedRecord120* unmanagedArray)
	{
		int size = (int)aext(unmanagedArray);
		int[] array = new int[size];
		long index = (long)aext(unmanagedArray) - 1L;
		if (index >= 0)
		{
			do
			{
				long value = *aexs(unmanagedArray, (ulong)index);
				array[(int)index] = (int)value;
				index--;
			}
			while (index >= 0);
		}
		return array;
	}

	/// <summary>
	/// U1 marshalling passes the bool as a single byte instead of the default four-byte form; the
	/// value itself comes back unchanged.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IdentityBool([MarshalAs(UnmanagedType.U1)] bool value)
	{
		return value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IdentityBool2([MarshalAs(UnmanagedType.U1)] bool value)
	{
		return value;
	}

	internal static unsafe boost.yu* op_Assign2(boost.yu* a, boost.yu* rhs)
	{
		// Same shape as the boost.yu op_Assign, but the work goes to afeo.
		afeo((boost.optional_detail.yt*)a, (boost.optional_detail.yt*)rhs);
		return a;
	}

	internal static unsafe std.yz* AssignContainerAlt(std.yz* a, uint* _unnamed02, NativeLayouts._Container_base0* _unnamed03)
	{
		afep((std.za*)a, _unnamed02, _unnamed03);
		return a;
	}

	internal static unsafe boost.yu* op_Assign3(boost.yu* a, boost.yu* _unnamed02)
	{
		// Same shape again, with algh doing the work.
		algh((boost.optional_detail.yt*)a, (boost.optional_detail.yt*)_unnamed02);
		return a;
	}

	internal static unsafe void ReleaseAnyHolder(Jaltevio_.System.Detail.aba* a)
	{
		// Views the holder as AnyHolderBase and calls afer; the Ja, Zt, Aab, Iy and Iz variants
		// below do the same for their own types.
		afer((Jaltevio_.System.Detail.AnyHolderBase*)a);
	}

	internal static unsafe void* DeleteAny(Jaltevio_.System.Any* a, uint _unnamed02)
	{
		// Releases through afae; the optional free is 16 bytes.
		afae(a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 16ul);
		}
		return (void*)a;
	}

	internal static unsafe string ToManagedString(std.xu* unmanagedString)
	{
		// Copies the characters that afff returns into a new managed string, the same conversion
		// ToStringArray applies to each element.
		return new string(afff(unmanagedString));
	}

	internal static unsafe void* DeleteIoDetail(boost.io.detail.yr* a, uint _unnamed02)
	{
		// Releases through acqv; the optional free is 144 bytes.
		acqv(a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 144ul);
		}
		return (void*)a;
	}




	internal static unsafe void* PlacementNew(ulong _unnamed00, void* _Where, i.__clr_placement_new_t _unnamed02)
	{
		return _Where;
	}

	internal static global::Jaltevio_.Math.Classification.FeatureSelectorEventTypeEnum ToFeatureSelectorEventTag(global::Jaltevio.Math.Classification.FeatureSelectorEventTypeEnum value)
	{
		// A plain enum cast: the number passes through unchanged and is not checked against the
		// defined members.
		return (global::Jaltevio_.Math.Classification.FeatureSelectorEventTypeEnum)value;
	}

	internal static global::Jaltevio.Math.Classification.FeatureSelectorEventTypeEnum FromFeatureSelectorEventTag(global::Jaltevio_.Math.Classification.FeatureSelectorEventTypeEnum value)
	{
		// Goes through int and then ushort, so only the low 16 bits survive: 65537 comes back as
		// 1, while values from 0 to 65535 pass through unchanged.
		return (global::Jaltevio.Math.Classification.FeatureSelectorEventTypeEnum)(ushort)(int)value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastTo(Jaltevio.Interop.Template.NativeFeatureSelectorProxy* a, Jaltevio_.System.Type* _unnamed00, Jaltevio_.System.Interface** _unnamed01, bool* fastCast)
	{
		return false;
	}

	internal static unsafe void* GetInterfaceTable(Jaltevio.Interop.Template.NativeFeatureSelectorProxy* a)
	{
		return fze;
	}

	internal static unsafe void ReleaseAnyHolderJa(Jaltevio_.System.Detail.ja* a)
	{
		afer((Jaltevio_.System.Detail.AnyHolderBase*)a);
	}

	internal static unsafe void ReleaseAnyHolderZt(Jaltevio_.System.Template.zt* a)
	{
		afer((Jaltevio_.System.Detail.AnyHolderBase*)a);
	}

	internal static unsafe void ReleaseAnyHolderAab(Jaltevio_.System.Detail.aab* a)
	{
		afer((Jaltevio_.System.Detail.AnyHolderBase*)a);
	}

	internal static unsafe void delete(void* _unnamed00, void* _unnamed01, q.__clr_placement_new_t _unnamed02)
	{
	}

	internal static unsafe void* PlacementNew(ulong _unnamed00, void* _Where, q.__clr_placement_new_t _unnamed02)
	{
		return _Where;
	}

	internal static global::Jaltevio_.Math.Classification.BinaryClassifierCombinationMethodEnumTag ToCombinationMethodTag(global::Jaltevio.Math.Classification.BinaryClassifierCombinationMethodEnum value)
	{
		return (global::Jaltevio_.Math.Classification.BinaryClassifierCombinationMethodEnumTag)value;
	}

	internal static global::Jaltevio.Math.Classification.BinaryClassifierCombinationMethodEnum FromCombinationMethodTag(global::Jaltevio_.Math.Classification.BinaryClassifierCombinationMethodEnumTag value)
	{
		// Same low-16-bit narrowing as FromFeatureSelectorEventTag.
		return (global::Jaltevio.Math.Classification.BinaryClassifierCombinationMethodEnum)(ushort)(int)value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastTo(boost.optional_detail.bee* a, Jaltevio_.System.Type* _unnamed00, Jaltevio_.System.Interface** _unnamed01, bool* fastCast)
	{
		return false;
	}

	internal static unsafe void* GetInterfaceTable(boost.optional_detail.bee* a)
	{
		return gjs;
	}

	internal static unsafe double[][][] ToJaggedDoubleArray3(Jaltevio.Interop.Template.BufferDescriptor* unmanagedArray)
	{
		uint size = (uint)afhb(unmanagedArray);
		double[][][] array = new double[size][][];
		if (size == 0)
		{
			return array;
		}
		// Counts down with unsigned arithmetic. Adding uint.MaxValue wraps, so it is the same as
		// subtracting 1. After index 0 is handled, next wraps to uint.MaxValue and the loop stops.
		// The size == 0 check above is required: without it, Count - 1 would wrap to uint.MaxValue
		// and the first store would fall outside the array.
		uint index = (uint)afhb(unmanagedArray) - 1;
		uint next;
		while (true)
		{
			// Each slot is filled by ToJaggedDoubleArray on the element that afha returns, so the
			// result nests three levels deep and every inner array is a fresh copy.
			array[(int)index] = ToJaggedDoubleArray(afha(unmanagedArray, index));
			next = index + uint.MaxValue;
			// Trace for a count of 2: index 1 is stored and next is 0, so the loop continues;
			// index 0 is stored, next equals uint.MaxValue, and the loop ends.
			if (next == uint.MaxValue)
			{
				break;
			}
			index = next;
		}
		return array;
	}

	internal static unsafe void* DeleteIv(std.HandleWrapper* a, uint _unnamed02)
	{
		// Releases through afhi; the optional free is 24 bytes.
		afhi(a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 24ul);
		}
		return (void*)a;
	}

	internal static unsafe void* DeleteDoubleVector(std.SizedRecord126* a, uint _unnamed02)
	{
		// Releases the double sequence through aezc; the optional free is 24 bytes.
		aezc(a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 24ul);
		}
		return (void*)a;
	}

	internal static unsafe double[][] ToJaggedDoubleArray(std.HandleWrapper* unmanagedArray)
	{
		int size = (int)afhj(unmanagedArray);
		double[][] array = new double[size][];
		long index = (long)afhj(unmanagedArray) - 1L;
		if (index >= 0)
		{
			do
			{
				array[(int)index] = ToDoubleArray2(afhk(unmanagedArray, (ulong)index));
				index--;
			}
			while (index >= 0);
		}
		return array;
	}


	internal static unsafe void* PlacementNew(ulong _unnamed00, void* _Where, bb.__clr_placement_new_t _unnamed02)
	{
		return _Where;
	}

	/// <summary>
	/// The body is empty, so the buffer is not touched; ReleaseBga and ReleaseBok are empty in the
	/// same way.
	/// </summary>
	internal static unsafe void ReleaseBex(Jaltevio.Math.Classification.ClassificationBufferA* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastTo(Jaltevio.Interop.Template.bey* a, Jaltevio_.System.Type* _unnamed00, Jaltevio_.System.Interface** _unnamed01, bool* fastCast)
	{
		return false;
	}

	internal static unsafe void* GetInterfaceTable(Jaltevio.Interop.Template.bey* a)
	{
		return gwu;
	}

	internal static unsafe void* DeleteTemplateBfd(Jaltevio_.System.Template.bfd* a, uint _unnamed02)
	{
		// Releases through afib; the optional free is 48 bytes, as in DeleteTemplateBgh and
		// DeleteTemplateCao.
		afib(a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 48ul);
		}
		return (void*)a;
	}



	internal static global::Jaltevio_.Math.Classification.MOCAGeneratorEventTypeEnum ToMocaEventTag(global::Jaltevio.Math.Classification.MOCAGeneratorEventTypeEnum value)
	{
		return (global::Jaltevio_.Math.Classification.MOCAGeneratorEventTypeEnum)value;
	}

	internal static global::Jaltevio.Math.Classification.MOCAGeneratorEventTypeEnum FromMocaEventTag(global::Jaltevio_.Math.Classification.MOCAGeneratorEventTypeEnum value)
	{
		// Narrows to the low 16 bits, like the other From conversions.
		return (global::Jaltevio.Math.Classification.MOCAGeneratorEventTypeEnum)(ushort)(int)value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastTo(Jaltevio.Interop.Template.GeneratorNativeProxy* a, Jaltevio_.System.Type* _unnamed00, Jaltevio_.System.Interface** _unnamed01, bool* fastCast)
	{
		return false;
	}

	internal static unsafe void* GetInterfaceTable(Jaltevio.Interop.Template.GeneratorNativeProxy* a)
	{
		// Returns hic regardless of which proxy is passed in.
		return hic;
	}

	internal static unsafe void ReleaseAnyHolderIy(Jaltevio_.System.Detail.iy* a)
	{
		afer((Jaltevio_.System.Detail.AnyHolderBase*)a);
	}

	internal static unsafe void ReleaseAnyHolderIz(Jaltevio_.System.Detail.iz* a)
	{
		afer((Jaltevio_.System.Detail.AnyHolderBase*)a);
	}


	internal static unsafe void* PlacementNew(ulong _unnamed00, void* _Where, o.__clr_placement_new_t _unnamed02)
	{
		return _Where;
	}

	internal static unsafe void ReleaseBga(Jaltevio.Math.Classification.ClassificationBufferE* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastTo(Jaltevio.Interop.Template.bgb* a, Jaltevio_.System.Type* _unnamed00, Jaltevio_.System.Interface** _unnamed01, bool* fastCast)
	{
		return false;
	}

	internal static unsafe void* GetInterfaceTable(Jaltevio.Interop.Template.bgb* a)
	{
		return hul;
	}

	internal static unsafe void* DeleteTemplateBgh(Jaltevio_.System.Template.bgh* a, uint _unnamed02)
	{
		afjd(a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 48ul);
		}
		return (void*)a;
	}


	internal static unsafe void* PlacementNew(ulong _unnamed00, void* _Where, p.__clr_placement_new_t _unnamed02)
	{
		return _Where;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastTo(Jaltevio.Interop.Template.BalancedErrorRateNativeProxy* a, Jaltevio_.System.Type* _unnamed00, Jaltevio_.System.Interface** _unnamed01, bool* fastCast)
	{
		return false;
	}

	internal static unsafe void* GetInterfaceTable(Jaltevio.Interop.Template.BalancedErrorRateNativeProxy* a)
	{
		return ido;
	}



	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastTo(Jaltevio.Interop.Template.BalancedMeanSquareErrorNativeProxy* a, Jaltevio_.System.Type* _unnamed00, Jaltevio_.System.Interface** _unnamed01, bool* fastCast)
	{
		return false;
	}

	internal static unsafe void* GetInterfaceTable(Jaltevio.Interop.Template.BalancedMeanSquareErrorNativeProxy* a)
	{
		return ilq;
	}



	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastTo(Jaltevio.Interop.Template.ErrorRateNativeProxy* a, Jaltevio_.System.Type* _unnamed00, Jaltevio_.System.Interface** _unnamed01, bool* fastCast)
	{
		return false;
	}

	internal static unsafe void* GetInterfaceTable(Jaltevio.Interop.Template.ErrorRateNativeProxy* a)
	{
		return itq;
	}



	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastTo(Jaltevio.Interop.Template.MeanSquareErrorNativeProxy* a, Jaltevio_.System.Type* _unnamed00, Jaltevio_.System.Interface** _unnamed01, bool* fastCast)
	{
		return false;
	}

	internal static unsafe void* GetInterfaceTable(Jaltevio.Interop.Template.MeanSquareErrorNativeProxy* a)
	{
		return jbp;
	}


	internal static unsafe void* PlacementNew(ulong _unnamed00, void* _Where, aa.__clr_placement_new_t _unnamed02)
	{
		return _Where;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastTo(Jaltevio.Interop.Template.NativeBufferG* a, Jaltevio_.System.Type* _unnamed00, Jaltevio_.System.Interface** _unnamed01, bool* fastCast)
	{
		return false;
	}

	internal static unsafe void* GetInterfaceTable(Jaltevio.Interop.Template.NativeBufferG* a)
	{
		return jrx;
	}

	[SpecialName]
	internal static unsafe std.bns* op_Assign(std.bns* a, std.bns* _unnamed02)
	{
		return a;
	}

	internal static unsafe void* DeleteTemplateBct(Jaltevio.System.Template.NativeDestructorAC* a, uint _unnamed02)
	{
		// Releases through afcp, then frees 8 bytes if bit 0 of the flag is set.
		afcp(a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 8ul);
		}
		return (void*)a;
	}



	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastTo(Jaltevio.Interop.Template.NativeBufferH* a, Jaltevio_.System.Type* _unnamed00, Jaltevio_.System.Interface** _unnamed01, bool* fastCast)
	{
		return false;
	}

	internal static unsafe void* GetInterfaceTable(Jaltevio.Interop.Template.NativeBufferH* a)
	{
		return kor;
	}

	internal static unsafe void delete(void* _unnamed00, void* _unnamed01, ag.__clr_placement_new_t _unnamed02)
	{
	}

	internal static unsafe void* PlacementNew(ulong _unnamed00, void* _Where, ag.__clr_placement_new_t _unnamed02)
	{
		return _Where;
	}

	internal static unsafe global::Jaltevio_.Drawing.Color* ToNativeColor(global::Jaltevio_.Drawing.Color* a, Color managedObject)
	{
		// ToArgb packs alpha, red, green and blue into one int with alpha in the top byte; the
		// uint cast keeps the bits, so opaque red becomes 0xFFFF0000 (4294901760) before agbt
		// receives it with the target.
		agbt(a, (uint)managedObject.ToArgb());
		return a;
	}

	internal static unsafe void ReleaseBok(Jaltevio.NeuralNetworks.NeuralBufferD* _unnamed00)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastTo(Jaltevio.Interop.Template.NativeBufferJ* a, Jaltevio_.System.Type* _unnamed00, Jaltevio_.System.Interface** _unnamed01, bool* fastCast)
	{
		return false;
	}

	internal static unsafe void* GetInterfaceTable(Jaltevio.Interop.Template.NativeBufferJ* a)
	{
		return lns;
	}

	internal static unsafe void* DeleteTemplateCao(Jaltevio_.System.Template.cao* a, uint _unnamed02)
	{
		agay(a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 48ul);
		}
		return (void*)a;
	}

	[SpecialName]
	internal static unsafe std.cbb* op_Assign(std.cbb* a, std.cbb* _unnamed02)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe std.cbd* op_Assign(std.cbd* a, std.cbd* _unnamed02)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe std.cbf* op_Assign(std.cbf* a, std.cbf* _unnamed02)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe std.cbh* op_Assign(std.cbh* a, std.cbh* _unnamed02)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe std.cbj* op_Assign(std.cbj* a, std.cbj* _unnamed02)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe std.cbl* op_Assign(std.cbl* a, std.cbl* _unnamed02)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe std.cbn* op_Assign(std.cbn* a, std.cbn* _unnamed02)
	{
		return a;
	}

	internal static unsafe void* DeleteInputEvent(Jaltevio_.Windows.InputEvent* a, uint _unnamed02)
	{
		// Releases through agax; the optional free is 152 bytes, the largest fixed size among
		// these Delete methods.
		agax(a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 152ul);
		}
		return (void*)a;
	}

	internal static unsafe void* DeleteTemplateAgw(Jaltevio_.System.Template.agw* a, uint _unnamed02)
	{
		// This method and the agx and agy versions below each free 8 bytes, after afbb, afaz and
		// afax respectively.
		afbb(a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 8ul);
		}
		return (void*)a;
	}

	internal static unsafe void* DeleteTemplateAgx(Jaltevio_.System.Template.agx* a, uint _unnamed02)
	{
		afaz(a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 8ul);
		}
		return (void*)a;
	}

	internal static unsafe void* DeleteTemplateAgy(Jaltevio_.System.Template.agy* a, uint _unnamed02)
	{
		afax(a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 8ul);
		}
		return (void*)a;
	}

	internal static unsafe void* DeleteTemplateBtg(Jaltevio_.System.Template.NativeHandle43* a, uint _unnamed02)
	{
		// Releases through afwe; the optional free is 8 bytes.
		afwe(a);
		if ((_unnamed02 & 1) != 0)
		{
			delete((void*)a, 8ul);
		}
		return (void*)a;
	}


	internal static unsafe void* PlacementNew(ulong _unnamed00, void* _Where, ai.__clr_placement_new_t _unnamed02)
	{
		// Like the other PlacementNew overloads, only the tag type differs, and _Where comes back
		// untouched.
		return _Where;
	}


	internal static unsafe void* PlacementNew(ulong _unnamed00, void* _Where, ar.__clr_placement_new_t _unnamed02)
	{
		return _Where;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastTo(Jaltevio.Interop.Template.NativeBufferK* a, Jaltevio_.System.Type* _unnamed00, Jaltevio_.System.Interface** _unnamed01, bool* fastCast)
	{
		return false;
	}

	internal static unsafe void* GetInterfaceTable(Jaltevio.Interop.Template.NativeBufferK* a)
	{
		// Returns mvp without reading the NativeBufferK proxy.
		return mvp;
	}



	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CastTo(Jaltevio.Interop.Template.NativeBufferL* a, Jaltevio_.System.Type* _unnamed00, Jaltevio_.System.Interface** _unnamed01, bool* fastCast)
	{
		// Reports no cast, like every CastTo overload here.
		return false;
	}
}
