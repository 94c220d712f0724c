/*
 * Bridges managed drawing and chart values to native records and supplies per-type hooks for
 * native block types. Conversion helpers copy PointF, Size and SizeF values into and out of native
 * records through accessor calls, copy a native array into an int[], and move enum values across
 * by plain numeric casts. Each TryCastInterface overload returns false, and each GetTypeId
 * overload returns a static member tied to its block type. Destroy overloads either do nothing or
 * pass the record to a native release call after reinterpreting the pointer. No state is shared
 * apart from those static identifiers, and the helpers need no particular call order.
 */
using Jaltevio.Charts;
using Jaltevio.Drawing;
using Jaltevio.Drawing.ThreeD;
using Jaltevio.Interop.Template;
using Jaltevio_.Charts;
using Jaltevio_.Drawing;
using Jaltevio_.Drawing.ThreeD;
using Jaltevio_.Drawing.Template;
using Jaltevio_.System;
using Jaltevio_.System.Detail;
using System.Drawing;
using System.Runtime.InteropServices;


internal partial class Module1
{
	/// <summary>
	/// Releases nothing: the body is empty, so the pointed-to record and anything it references are
	/// left untouched.
	/// </summary>
	internal unsafe static void Destroy(NativeTemplateRecord35* a)
	{
	}

	/// <summary>
	/// Never succeeds: it returns false without writing result or fastCast, so both keep whatever
	/// the caller stored there before the call.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock27* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	/// <summary>
	/// Returns the static value pes as this block type's identifier; the pointer argument is never
	/// read, so a null a gives the same answer.
	/// </summary>
	internal unsafe static void* GetTypeId(NativeBlock27* a)
	{
		return pes;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock28* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(NativeBlock28* a)
	{
		return pja;
	}

	internal unsafe static void Destroy(TokenState* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock29* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(NativeBlock29* a)
	{
		return pmr;
	}

	internal unsafe static void Destroy(NativeTemplateRecord36* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock30* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(NativeBlock30* a)
	{
		return pqr;
	}

	/// <summary>
	/// Plain numeric cast with no range check: an enum value outside the defined members passes
	/// through unchanged as a tag.
	/// </summary>
	internal static ChartTypeEnumTag ToTag(ChartTypeEnum value)
	{
		return (ChartTypeEnumTag)value;
	}

	/// <summary>
	/// Narrows through int to ushort before the enum cast, keeping only the low 16 bits in the
	/// default unchecked context; a tag holding 65537 (0x10001) becomes 1.
	/// </summary>
	internal static ChartTypeEnum FromTag(ChartTypeEnumTag value)
	{
		return (ChartTypeEnum)(ushort)(int)value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(Ticket* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(Ticket* a)
	{
		return pvf;
	}

	/// <summary>
	/// Returns null when brei reports false for value; otherwise it reads the value with breh and
	/// narrows it to 16 bits, the same way FromTag does.
	/// </summary>
	internal unsafe static ChartTypeEnum? ToNullableChartType(NativeWord* value)
	{
		ChartTypeEnum? result = null;
		if (brei(value))
		{
			result = (ChartTypeEnum)(ushort)(int)breh(value);
		}
		return result;
	}

	/// <summary>
	/// Reinterprets the pointer as AnyHolderBase and passes it to bpun, so bpun reads this memory
	/// as that type; this method does no other cleanup.
	/// </summary>
	internal unsafe static void Destroy(dob* a)
	{
		bpun((Jaltevio_.System.Detail.AnyHolderBase*)a);
	}

	/// <summary>
	/// Forwards the record, reinterpreted as NativeLayouts.yn, to bpps; no other cleanup happens in
	/// this method.
	/// </summary>
	internal unsafe static void Destroy(cob* a)
	{
		bpps((NativeLayouts.yn*)a);
	}

	internal unsafe static void Destroy(CacheInfo* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(Marker* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(Marker* a)
	{
		return qax;
	}

	internal unsafe static void Destroy(NativeTemplateRecord07* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock012* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(NativeBlock012* a)
	{
		return qgs;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock02* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(NativeBlock02* a)
	{
		return qkt;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock03* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(NativeBlock03* a)
	{
		return qmu;
	}

	internal static ArrowStyleEnumTag ToTag(ArrowStyleEnum value)
	{
		return (ArrowStyleEnumTag)value;
	}

	internal unsafe static void Destroy(CacheChunk* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock12* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(NativeBlock12* a)
	{
		return qqh;
	}

	internal unsafe static void Destroy(CacheEntry* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(Jaltevio_.System.Template.NativeBlock14* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(Jaltevio_.System.Template.NativeBlock14* a)
	{
		return qut;
	}

	internal unsafe static void Destroy(NativeTemplateRecord08* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock16* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(NativeBlock16* a)
	{
		return rbr;
	}

	internal unsafe static void Destroy(CacheLayout* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(Jaltevio_.System.Template.NativeBlock15* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(Jaltevio_.System.Template.NativeBlock15* a)
	{
		return rbk;
	}

	internal unsafe static void Destroy(NativeTemplateRecord09* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock18* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(NativeBlock18* a)
	{
		// Like every GetTypeId overload here, it ignores a and returns a static member, in this
		// case TypeIdNativeBlock18.
		return TypeIdNativeBlock18;
	}

	internal static ColorBandEnumTag ToTag(ColorBandEnum value)
	{
		return (ColorBandEnumTag)value;
	}

	internal unsafe static void Destroy(BufferHeader* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock192* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(NativeBlock192* a)
	{
		return rst;
	}

	/// <summary>
	/// Copies a native array into a new managed int[] whose length is the count from bpzo; an empty
	/// source gives a zero-length array and the loop never runs.
	/// </summary>
	internal unsafe static int[] ToIntArray(NativeLayouts.xb* unmanagedArray)
	{
		int[] result = new int[(int)bpzo(unmanagedArray)];
		// Walks from the last index down to 0, calling bpzo again, so the count must not change
		// between the two calls; with a count of 3 it fills result[2], result[1], result[0] in
		// that order.
		for (long index = (long)bpzo(unmanagedArray) - 1L; index >= 0L; index--)
		{
			// bpzn yields a pointer to the element at index; the dereferenced value is cast to int
			// before it is stored.
			result[(int)index] = (int)*bpzn(unmanagedArray, (ulong)index);
		}
		return result;
	}

	internal unsafe static void Destroy(NativeTemplateRecord10* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock202* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(NativeBlock202* a)
	{
		return ryb;
	}

	/// <summary>
	/// X comes from brme and Y from brmd; neither is scaled or rounded.
	/// </summary>
	internal unsafe static PointF PointFFromNative(FloatRecord8* point)
	{
		return new PointF(brme(point), brmd(point));
	}

	/// <summary>
	/// Writes X and Y into caller-owned storage through bptq and returns the same pointer, so the
	/// call can be nested in an argument list; nothing is allocated.
	/// </summary>
	internal unsafe static FloatRecord8* PointFToNative(FloatRecord8* a, PointF point)
	{
		bptq(a, point.X, point.Y);
		return a;
	}

	internal unsafe static void Destroy(NativeTemplateRecord11* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock212* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(NativeBlock212* a)
	{
		return TypeIdNativeBlock212;
	}

	internal unsafe static void Destroy(BufferState* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock222* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(NativeBlock222* a)
	{
		return sip;
	}

	/// <summary>
	/// Width comes from brne and Height from brnd, copied straight into a System.Drawing.Size.
	/// </summary>
	internal unsafe static Size SizeFromNative(IntRecordPair8* size)
	{
		return new Size(brne(size), brnd(size));
	}

	/// <summary>
	/// Same pattern as PointFToNative: fills a with Width and Height through brnf and returns a.
	/// </summary>
	internal unsafe static IntRecordPair8* SizeToNative(IntRecordPair8* a, Size size)
	{
		brnf(a, size.Width, size.Height);
		return a;
	}

	internal unsafe static void Destroy(NativeTemplateRecord12* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock232* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(NativeBlock232* a)
	{
		return smm;
	}

	/// <summary>
	/// The drawing-style ToTag overloads from here on all use the same unchecked numeric cast, so
	/// values outside each enum's members pass through unchanged.
	/// </summary>
	internal static LineStyleEnumTag ToTag(LineStyleEnum value)
	{
		return (LineStyleEnumTag)value;
	}

	internal static FillStyleEnumTag ToTag(FillStyleEnum value)
	{
		return (FillStyleEnumTag)value;
	}

	internal static HatchStyleEnumTag ToTag(HatchStyleEnum value)
	{
		return (HatchStyleEnumTag)value;
	}

	internal static BackModeEnumTag ToTag(BackModeEnum value)
	{
		return (BackModeEnumTag)value;
	}

	internal static RasterOpEnumTag ToTag(RasterOpEnum value)
	{
		return (RasterOpEnumTag)value;
	}

	/// <summary>
	/// The SizeF counterpart takes Width from brnq and Height from brnp.
	/// </summary>
	internal unsafe static SizeF SizeFFromNative(FloatRecordPair8* size)
	{
		return new SizeF(brnq(size), brnp(size));
	}

	/// <summary>
	/// Stores Width and Height through brnr into a and returns a, allocating nothing.
	/// </summary>
	internal unsafe static FloatRecordPair8* SizeFToNative(FloatRecordPair8* a, SizeF size)
	{
		brnr(a, size.Width, size.Height);
		return a;
	}

	internal unsafe static void Destroy(BufferInfo* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock242* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(NativeBlock242* a)
	{
		return srr;
	}

	internal unsafe static void Destroy(BufferChunk* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock252* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(NativeBlock252* a)
	{
		return swt;
	}

	/// <summary>
	/// Takes the same release path as the dob overload: the record goes to bpun, viewed as
	/// AnyHolderBase.
	/// </summary>
	internal unsafe static void Destroy(bpa* a)
	{
		bpun((Jaltevio_.System.Detail.AnyHolderBase*)a);
	}

	internal static FlyModeEnumTag ToTag(FlyModeEnum value)
	{
		return (FlyModeEnumTag)value;
	}

	/// <summary>
	/// Like the chart-type FromTag, keeps only the low 16 bits of the tag before the cast, so 65537
	/// maps to 1.
	/// </summary>
	internal static FlyModeEnum FromTag(FlyModeEnumTag value)
	{
		return (FlyModeEnum)(ushort)(int)value;
	}

	internal static TickLocationEnumTag ToTag(TickLocationEnum value)
	{
		return (TickLocationEnumTag)value;
	}

	/// <summary>
	/// Uses the same 16-bit narrowing as the other FromTag overloads; the mapping is correct only
	/// while tag values stay within ushort range.
	/// </summary>
	internal static TickLocationEnum FromTag(TickLocationEnumTag value)
	{
		return (TickLocationEnum)(ushort)(int)value;
	}

	internal unsafe static void Destroy(BufferMap* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock262* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	internal unsafe static void* GetTypeId(NativeBlock262* a)
	{
		return tbv;
	}

	internal unsafe static void Destroy(BufferEntry* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryCastInterface(NativeBlock272* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast)
	{
		return false;
	}

	/// <summary>
	/// Like the other identifier getters, it ignores a and returns the static tgr for this block
	/// type.
	/// </summary>
	internal unsafe static void* GetTypeId(NativeBlock272* a)
	{
		return tgr;
	}
}
