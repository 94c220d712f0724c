/*
 * Static helpers that connect native memory blocks with managed code. The destroy-and-free
 * routines run a type-specific teardown, then release the block only when bit 0 of the flags is
 * set. The vector converters read a native count and fill a managed array from the last index down
 * to zero. Managed generator objects are reached from native slots through GCHandles stored as
 * 64-bit values, so SetHandleTarget must run before GetHandleTarget, and FreeHandle ends that
 * pairing by zeroing the slot. Cast queries answer false and interface-table lookups return a
 * fixed static table; the remaining members are copy, reset, identity and conversion helpers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using NativeLayouts;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio_.System.Template;
using Jaltevio.IO.Preview;
using Jaltevio.Math;
using Jaltevio.Math.Classification.FuzzyLogic;
using Jaltevio_.Math.Classification.FuzzyLogic;
using Jaltevio.ObjectSets;

internal partial class Module1
{
	/// <summary>
	/// Returns target without reading source, so the target's contents stay as they were and a
	/// chained assignment gets the target pointer back.
	/// </summary>
	[SpecialName]
	internal unsafe static NativeCopyBlock1* CopyAssign(NativeCopyBlock1* target, NativeCopyBlock1* source)
	{
		return target;
	}

	/// <summary>
	/// Behaves like the NativeCopyBlock1 overload: source is ignored and target is returned.
	/// </summary>
	[SpecialName]
	internal unsafe static NativeCopyBlock2* CopyAssign(NativeCopyBlock2* target, NativeCopyBlock2* source)
	{
		return target;
	}

	/// <summary>
	/// Behaves like the NativeCopyBlock1 overload: source is ignored and target is returned.
	/// </summary>
	[SpecialName]
	internal unsafe static NativeCopyBlock3* CopyAssign(NativeCopyBlock3* target, NativeCopyBlock3* source)
	{
		return target;
	}

	/// <summary>
	/// Runs DestroyNativeBuffer in every case, then frees the 48-byte block only when bit 0 of
	/// flags is set. For example, flags 1 or 3 destroy and free, while flags 0 or 2 only destroy
	/// and leave the memory to the caller. The same pointer is returned either way.
	/// </summary>
	internal unsafe static void* DestroyAndFree(NativeBlock48* block, uint flags)
	{
		DestroyNativeBuffer(block);
		// Only bit 0 is tested; higher bits have no effect on whether memory is released.
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	/// <summary>
	/// Same destroy-then-optionally-free pattern for an 8-byte cell, with DestroyCell as the
	/// teardown step.
	/// </summary>
	internal unsafe static void* DestroyAndFree(NativeCell01* block, uint flags)
	{
		DestroyCell(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 8uL);
		}
		return block;
	}

	/// <summary>
	/// Builds an object array of the same length as the native vector and converts each element
	/// through Converter.
	/// </summary>
	internal unsafe static object[] ToManagedArray(NativeBlock24* unmanagedArray)
	{
		checked
		{
			long index;
			object[] array = new object[unchecked((int)GetElementCount(unmanagedArray))];
			// For an empty vector the count is 0, so last becomes -1, the loop body never runs,
			// and an empty array is returned.
			int last = unchecked((int)((long)GetElementCount(unmanagedArray) - 1));
			if (last >= 0)
			{
				index = last;
				// Fills from the highest index down. With 3 elements the order is 2, 1, 0, and the
				// do-while stops once index reaches -1.
				do
				{
					// Each native element is fetched by position and its value extracted, then
					// handed to Converter together with GetDefaultConversionType().
					array[unchecked((int)index)] = Converter.UntypedToManagedOrNull(GetElementValue(GetElementAt(unmanagedArray, unchecked((ulong)index))), GetDefaultConversionType());
					index--;
				}
				while (index >= 0);
			}
			return array;
		}
	}

	/// <summary>
	/// Each Identity and Identity2 overload returns its argument unchanged. The Identity2 overloads
	/// share signatures with Identity overloads and behave the same way.
	/// </summary>
	internal static ulong Identity2(ulong value)
	{
		return value;
	}

	internal static ulong Identity(ulong value)
	{
		return value;
	}

	internal static uint Identity(uint value)
	{
		return value;
	}

	internal static int Identity(int value)
	{
		return value;
	}

	internal static ushort Identity2(ushort value)
	{
		return value;
	}

	internal static ushort Identity(ushort value)
	{
		return value;
	}

	internal static short Identity2(short value)
	{
		return value;
	}

	internal static short Identity(short value)
	{
		return value;
	}

	internal static sbyte Identity2(sbyte value)
	{
		return value;
	}

	internal static sbyte Identity(sbyte value)
	{
		return value;
	}

	internal static double DecimalToDouble(decimal value)
	{
		return Convert.ToDouble(value);
	}

	/// <summary>
	/// Destroys through DestroyBlock40 and frees 40 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFree(Block40Part01* block, uint flags)
	{
		DestroyBlock40(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 40uL);
		}
		return block;
	}

	/// <summary>
	/// Uses the same reverse fill as the other ToManagedArray overload, but each object goes
	/// through Converter.ToManaged with no conversion type. A zero count yields an empty array.
	/// </summary>
	internal unsafe static object[] ToManagedArray(NativeObjectVector* unmanagedArray)
	{
		checked
		{
			long index;
			object[] array = new object[unchecked((int)GetObjectCount(unmanagedArray))];
			int last = unchecked((int)((long)GetObjectCount(unmanagedArray) - 1));
			if (last >= 0)
			{
				index = last;
				do
				{
					array[unchecked((int)index)] = Converter.ToManaged(GetObjectAt(unmanagedArray, unchecked((ulong)index)));
					index--;
				}
				while (index >= 0);
			}
			return array;
		}
	}

	/// <summary>
	/// Tears down with DestroyDoubleVector and frees 24 bytes only when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFree(NativeBlock37* block, uint flags)
	{
		DestroyDoubleVector(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 24uL);
		}
		return block;
	}

	internal unsafe static double[][] ToDoubleJaggedArray2(NativeBlock59* unmanagedArray)
	{
		checked
		{
			long index;
			double[][] array = new double[unchecked((int)GetRowCount(unmanagedArray))][];
			int last = unchecked((int)((long)GetRowCount(unmanagedArray) - 1));
			if (last >= 0)
			{
				index = last;
				do
				{
					array[unchecked((int)index)] = ToDoubleArray2(GetRowAt(unmanagedArray, unchecked((ulong)index)));
					index--;
				}
				while (index >= 0);
			}
			return array;
		}
	}

	internal unsafe static double[][] ToDoubleJaggedArray(NativeBlock59* vector)
	{
		return ToDoubleJaggedArray2(vector);
	}

	internal unsafe static double[] ToDoubleArray(NativeBlock37* vector)
	{
		return ToDoubleArray2(vector);
	}

	/// <summary>
	/// Has an empty body, so calling it leaves the record untouched; the other parameterless-body
	/// ResetTemplate and ResetTemplate2 overloads below behave the same way.
	/// </summary>
	internal unsafe static void ResetTemplate(NativeTemplateRecord23* block)
	{
	}

	/// <summary>
	/// Reports no cast for any requested type and writes neither result nor fastCast, so callers
	/// must not read those outputs after a false answer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock77* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	/// <summary>
	/// Ignores block and returns the static NativeBlock77InterfaceTable, so every NativeBlock77
	/// shares one table.
	/// </summary>
	internal unsafe static void* GetInterfaceTable(NativeBlock77* block)
	{
		return NativeBlock77InterfaceTable;
	}

	/// <summary>
	/// Tears down through DestroyRegistry and frees 48 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFree(SecondaryRegistry* block, uint flags)
	{
		DestroyRegistry(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	internal unsafe static void ResetTemplate(NativeTemplateRecord24* block)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock78* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetInterfaceTable(NativeBlock78* block)
	{
		return NativeBlock78InterfaceTable;
	}

	/// <summary>
	/// Tears down through DestroyRelay and frees 48 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFree(SecondaryRelay* block, uint flags)
	{
		DestroyRelay(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	internal unsafe static void ResetTemplate(NativeTemplateRecord27* block)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock842* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetInterfaceTable(NativeBlock842* block)
	{
		return NativeBlock842InterfaceTable;
	}

	/// <summary>
	/// Tears down through DestroySignal and frees 48 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFree(SecondarySignal* block, uint flags)
	{
		DestroySignal(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	internal unsafe static void ResetTemplate(NativeTemplateRecord28* block)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock86* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetInterfaceTable(NativeBlock86* block)
	{
		return NativeBlock86InterfaceTable;
	}

	/// <summary>
	/// Tears down through DestroySpool and frees 48 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFree(SecondarySpool* block, uint flags)
	{
		DestroySpool(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	/// <summary>
	/// Returns the shared PreviewWrapperInterfaceTable regardless of which wrapper instance is
	/// passed.
	/// </summary>
	internal unsafe static void* GetInterfaceTable(Jaltevio_.Interop.IO.Preview.PreviewExtendedPropertiesGeneratorWrapper* block)
	{
		return PreviewWrapperInterfaceTable;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(Jaltevio_.Interop.IO.Preview.PreviewExtendedPropertiesGeneratorWrapper* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	/// <summary>
	/// Reads the 64-bit handle value from the slot, turns it back into a GCHandle, and casts its
	/// Target to the interface. The slot must hold a handle written by SetHandleTarget and not yet
	/// freed. A zeroed slot converts to an unallocated handle, which GCHandle rejects with
	/// InvalidOperationException.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static IPreviewExtendedPropertiesGenerator GetHandleTarget(ReservedHandle* slot)
	{
		IntPtr pointer = new IntPtr(*(long*)slot);
		GCHandle gcHandle = (GCHandle)pointer;
		// If the stored object does not implement IPreviewExtendedPropertiesGenerator, this cast
		// throws InvalidCastException.
		return (IPreviewExtendedPropertiesGenerator)gcHandle.Target;
	}

	/// <summary>
	/// Releases the handle so it no longer keeps the target reachable, then writes 0 to the slot.
	/// After that, a second FreeHandle or a GetHandleTarget fails at the conversion with
	/// InvalidOperationException instead of using a released handle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(ReservedHandle* slot)
	{
		IntPtr pointer = new IntPtr(*(long*)slot);
		GCHandle gcHandle = (GCHandle)pointer;
		gcHandle.Free();
		*(long*)slot = 0L;
	}

	/// <summary>
	/// Allocates a normal, unpinned GCHandle, which keeps target reachable while the handle lives,
	/// and stores it as a 64-bit integer in the slot. Any handle already in the slot is overwritten
	/// without being released, so it must go through FreeHandle first or it stays allocated.
	/// </summary>
	internal unsafe static ReservedHandle* SetHandleTarget(ReservedHandle* slot, IPreviewExtendedPropertiesGenerator target)
	{
		IntPtr pointer = (IntPtr)GCHandle.Alloc(target);
		*(long*)slot = pointer.ToInt64();
		return slot;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock792* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetInterfaceTable(NativeBlock792* block)
	{
		return NativeBlock792InterfaceTable;
	}

	internal unsafe static void ResetTemplate(NativeTemplateRecord25* block)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock812* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetInterfaceTable(NativeBlock812* block)
	{
		return NativeBlock812InterfaceTable;
	}

	/// <summary>
	/// Tears down through DestroySegment and frees 48 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFree(SecondarySegment* block, uint flags)
	{
		DestroySegment(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	/// <summary>
	/// Returns the shared ThumbnailsWrapperInterfaceTable regardless of which wrapper instance is
	/// passed.
	/// </summary>
	internal unsafe static void* GetInterfaceTable(Jaltevio_.Interop.IO.Preview.ThumbnailsGeneratorWrapper* block)
	{
		return ThumbnailsWrapperInterfaceTable;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(Jaltevio_.Interop.IO.Preview.ThumbnailsGeneratorWrapper* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	/// <summary>
	/// Thumbnails counterpart of the handle lookup: the slot must hold a live handle from
	/// SetHandleTarget, and a zeroed slot throws InvalidOperationException.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static IThumbnailsGenerator GetHandleTarget(ReservedCounter* slot)
	{
		IntPtr pointer = new IntPtr(*(long*)slot);
		GCHandle gcHandle = (GCHandle)pointer;
		return (IThumbnailsGenerator)gcHandle.Target;
	}

	/// <summary>
	/// Frees the thumbnails generator handle and zeroes the slot, following the same rules as the
	/// other FreeHandle overload.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(ReservedCounter* slot)
	{
		IntPtr pointer = new IntPtr(*(long*)slot);
		GCHandle gcHandle = (GCHandle)pointer;
		gcHandle.Free();
		*(long*)slot = 0L;
	}

	/// <summary>
	/// Stores a new normal GCHandle for the thumbnails generator in the slot, overwriting any
	/// earlier value without freeing it.
	/// </summary>
	internal unsafe static ReservedCounter* SetHandleTarget(ReservedCounter* slot, IThumbnailsGenerator target)
	{
		IntPtr pointer = (IntPtr)GCHandle.Alloc(target);
		*(long*)slot = pointer.ToInt64();
		return slot;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock80* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetInterfaceTable(NativeBlock80* block)
	{
		return NativeBlock80InterfaceTable;
	}

	internal unsafe static void ResetTemplate(NativeTemplateRecord26* block)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock822* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetInterfaceTable(NativeBlock822* block)
	{
		return NativeBlock822InterfaceTable;
	}

	/// <summary>
	/// Tears down through DestroySession and frees 48 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFree(SecondarySession* block, uint flags)
	{
		DestroySession(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	internal unsafe static void ResetTemplate(StreamMap* block)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock152* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetInterfaceTable(NativeBlock152* block)
	{
		return NativeBlock152InterfaceTable;
	}

	/// <summary>
	/// Tears down through DestroyXmlHeader and frees 48 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFree(XmlHeader* block, uint flags)
	{
		DestroyXmlHeader(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	internal unsafe static void* DestroyAndFree(WindowSlot* block, uint flags)
	{
		DestroyWindowSlot(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	internal unsafe static void ResetTemplate(StreamEntry* block)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock162* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetInterfaceTable(NativeBlock162* block)
	{
		return NativeBlock162InterfaceTable;
	}

	/// <summary>
	/// Tears down through DestroyXmlBuffer and frees 48 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFree(XmlBuffer* block, uint flags)
	{
		DestroyXmlBuffer(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	internal unsafe static void* DestroyAndFree(XmlRecord* block, uint flags)
	{
		DestroyXmlRecord(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	/// <summary>
	/// Wraps both bounds in a new Range exactly as given; this method makes no check that minimum
	/// is not above maximum.
	/// </summary>
	internal static IRange CreateRange(long minimum, long maximum)
	{
		return new Range(minimum, maximum);
	}

	/// <summary>
	/// Wraps both bounds in a new RangeD exactly as given, with no ordering check here.
	/// </summary>
	internal static IRangeD CreateRangeD(double minimum, double maximum)
	{
		return new RangeD(minimum, maximum);
	}

	internal unsafe static void ResetTemplate(StreamDescriptor* block)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock182* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetInterfaceTable(NativeBlock182* block)
	{
		return NativeBlock182InterfaceTable;
	}

	internal unsafe static void ResetTemplate(StreamLayout* block)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock172* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetInterfaceTable(NativeBlock172* block)
	{
		return NativeBlock172InterfaceTable;
	}

	internal unsafe static void* DestroyAndFree(XmlSlot* block, uint flags)
	{
		DestroyXmlSlot(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	internal unsafe static void* DestroyAndFree(XmlNode* block, uint flags)
	{
		DestroyXmlNode(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	/// <summary>
	/// Tears down through DestroyYieldRecord and frees 48 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFree(YieldRecord* block, uint flags)
	{
		DestroyYieldRecord(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	internal unsafe static void* DestroyAndFree(YieldHeader* block, uint flags)
	{
		DestroyYieldHeader(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	/// <summary>
	/// Casts directly, so the numeric value of the enum is carried over unchanged.
	/// </summary>
	internal static VariableTypeEnumTag ToTag(VariableTypeEnum value)
	{
		return (VariableTypeEnumTag)value;
	}

	/// <summary>
	/// Converts through ushort on the way to VariableTypeEnum, so only the low 16 bits of the tag's
	/// value pass through.
	/// </summary>
	internal static VariableTypeEnum FromTag(VariableTypeEnumTag value)
	{
		return (VariableTypeEnum)(ushort)value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock132* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetInterfaceTable(NativeBlock132* block)
	{
		return NativeBlock132InterfaceTable;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock142* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetInterfaceTable(NativeBlock142* block)
	{
		return NativeBlock142InterfaceTable;
	}

	/// <summary>
	/// Tears down through DestroyBlock39 and frees 24 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFree(NativeBlock39* block, uint flags)
	{
		DestroyBlock39(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 24uL);
		}
		return block;
	}

	/// <summary>
	/// Tears down through DestroyDoubleJagged and frees 24 bytes when bit 0 of flags is set,
	/// matching the 24-byte size used for NativeBlock37.
	/// </summary>
	internal unsafe static void* DestroyAndFree(NativeBlock59* block, uint flags)
	{
		DestroyDoubleJagged(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 24uL);
		}
		return block;
	}

	/// <summary>
	/// Returns target without reading source, like the other CopyAssign overloads.
	/// </summary>
	[SpecialName]
	internal unsafe static NativeCopyBlock4* CopyAssign(NativeCopyBlock4* target, NativeCopyBlock4* source)
	{
		return target;
	}

	[SpecialName]
	internal unsafe static NativeCopyBlock5* CopyAssign(NativeCopyBlock5* target, NativeCopyBlock5* source)
	{
		return target;
	}

	[SpecialName]
	internal unsafe static NativeCopyBlock6* CopyAssign(NativeCopyBlock6* target, NativeCopyBlock6* source)
	{
		return target;
	}

	internal unsafe static void ResetTemplate(CacheState* block)
	{
	}

	internal unsafe static void ResetTemplate2(CacheState* block)
	{
	}

	internal unsafe static void ResetTemplate(TokenInfo* block)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock312* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetInterfaceTable(NativeBlock312* block)
	{
		return NativeBlock312InterfaceTable;
	}

	/// <summary>
	/// Tears down through DestroyZoneBuffer and frees 48 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFree(ZoneBuffer* block, uint flags)
	{
		DestroyZoneBuffer(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	internal unsafe static void* DestroyAndFree(ZoneRecord* block, uint flags)
	{
		DestroyZoneRecord(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	/// <summary>
	/// The as-cast yields null when ad is null or is another IAttributeDictionary implementation,
	/// and reading m_attributes then throws NullReferenceException. The returned dictionary is the
	/// instance's own field, so changes made through it show up in ad.
	/// </summary>
	internal static Dictionary<Jaltevio.System.LIString, IAttribute> GetAttributeMap(IAttributeDictionary ad)
	{
		return (ad as AttributeDictionary).m_attributes;
	}

	internal unsafe static void ResetTemplate(FrameState* block)
	{
	}

	internal unsafe static void ResetTemplate2(FrameState* block)
	{
	}

	internal unsafe static void ResetTemplate(FrameEntry* block)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock322* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetInterfaceTable(NativeBlock322* block)
	{
		return NativeBlock322InterfaceTable;
	}

	/// <summary>
	/// Tears down through DestroyMirrorHeader and frees 48 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFree(MirrorHeader* block, uint flags)
	{
		DestroyMirrorHeader(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	internal unsafe static void ResetTemplate(NativeTemplateRecord37* block)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock352* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetInterfaceTable(NativeBlock352* block)
	{
		return NativeBlock352InterfaceTable;
	}

	internal unsafe static void* DestroyAndFree(StagingHandle* block, uint flags)
	{
		DestroyStagingHandle(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	internal unsafe static void* DestroyAndFree(SecondaryBuffer* block, uint flags)
	{
		DestroySecondaryBuffer(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	/// <summary>
	/// Tears down through DestroyPrimaryVector and frees 48 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFree(PrimaryVector* block, uint flags)
	{
		DestroyPrimaryVector(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	internal unsafe static void ResetTemplate(LayerEntry* block)
	{
	}

	internal unsafe static void ResetTemplate2(LayerEntry* block)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock362* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetInterfaceTable(NativeBlock362* block)
	{
		return NativeBlock362InterfaceTable;
	}

	/// <summary>
	/// Reinterprets the LayerEntry pointer as a NativeBlock362 at the same address and passes it to
	/// ResetLayerBase. Unlike the empty ResetTemplate overloads, this one does real work.
	/// </summary>
	internal unsafe static void ResetTemplateDerived(LayerEntry* block)
	{
		ResetLayerBase((NativeBlock362*)block);
	}

	/// <summary>
	/// As with GetAttributeMap, a null or non-ObjectDictionary argument makes the as-cast yield
	/// null and the field read throw. The returned map is the live m_objects field, not a copy.
	/// </summary>
	internal static Dictionary<Key, IObject> GetObjectMap(IObjectDictionary od)
	{
		return (od as ObjectDictionary).m_objects;
	}

	internal unsafe static void ResetTemplate(PageChunk* block)
	{
	}

	internal unsafe static void ResetTemplate2(PageChunk* block)
	{
	}

	internal unsafe static void ResetTemplate(FrameLayout* block)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock372* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetInterfaceTable(NativeBlock372* block)
	{
		return NativeBlock372InterfaceTable;
	}

	/// <summary>
	/// Tears down through DestroyMirrorIndex and frees 48 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFree(MirrorIndex* block, uint flags)
	{
		DestroyMirrorIndex(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	internal unsafe static void* DestroyAndFree(StagingVector* block, uint flags)
	{
		DestroyStagingVector(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	/// <summary>
	/// Tears down through DestroyStagingToken and frees 48 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFree(StagingToken* block, uint flags)
	{
		DestroyStagingToken(block);
		if ((flags & 1u) != 0)
		{
			delete(block, 48uL);
		}
		return block;
	}

	internal unsafe static void ResetTemplate(TokenChunk* block)
	{
	}

	/// <summary>
	/// Like the other CanCastTo overloads, answers false for every type and leaves result and
	/// fastCast unwritten.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanCastTo(NativeBlock382* block, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}
}
