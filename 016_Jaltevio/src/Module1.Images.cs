/*
 * Adapts native block pointers and Jaltevio interface types for the rest of the partial Module1
 * class. Each NativeBlock pointer type has a TryCastInterface overload that returns false and a
 * GetTypeId overload that returns that type's own TypeId field. Between these pairs are small
 * helpers. Factories return new instances through their interfaces, enum converters cast
 * numerically between tag and managed enums, and readers copy native data into managed values.
 * ToManagedIntArray builds a jagged array from GetNativeCount and GetNativeItem, converting each
 * item with another ToManagedIntArray overload.
 */
using System.Runtime.InteropServices;

internal partial class Module1 {
	/// <summary>
	/// The return value is marshalled as a single byte. The body never writes *result or *fastCast,
	/// so after the false result both hold whatever the caller put there.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryCastInterface(Jaltevio.Interop.Template.NativeBlock66* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
		return false;
	}
	/// <summary>
	/// The pointer argument is never read, so any pointer, including null, yields the same
	/// TypeIdNativeBlock66 value.
	/// </summary>
	internal static unsafe void* GetTypeId(Jaltevio.Interop.Template.NativeBlock66* a) {
		return TypeIdNativeBlock66;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryCastInterface(Jaltevio.Interop.Template.NativeBlock61* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
		return false;
	}
	internal static unsafe void* GetTypeId(Jaltevio.Interop.Template.NativeBlock61* a) {
		return TypeIdNativeBlock61;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryCastInterface(Jaltevio.Interop.Template.NativeBlock67* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
		return false;
	}
	internal static unsafe void* GetTypeId(Jaltevio.Interop.Template.NativeBlock67* a) {
		return TypeIdNativeBlock67;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryCastInterface(Jaltevio.Interop.Template.NativeBlock68* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
		return false;
	}
	internal static unsafe void* GetTypeId(Jaltevio.Interop.Template.NativeBlock68* a) {
		return TypeIdNativeBlock68;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryCastInterface(Jaltevio.Interop.Template.NativeBlock69* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
		return false;
	}
	internal static unsafe void* GetTypeId(Jaltevio.Interop.Template.NativeBlock69* a) {
		return TypeIdNativeBlock69;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryCastInterface(Jaltevio.Interop.Template.NativeBlock70* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
		return false;
	}
	internal static unsafe void* GetTypeId(Jaltevio.Interop.Template.NativeBlock70* a) {
		return TypeIdNativeBlock70;
	}
	/// <summary>
	/// The four coordinates and the axes go straight to the RectangleF constructor, and callers see
	/// the result only as IRectangleF.
	/// </summary>
	internal static Jaltevio.Geometry.TwoD.IRectangleF CreateRectangleF(float x1, float y1, float x2, float y2, Jaltevio.Geometry.AxisEnum axes) {
		return new Jaltevio.Geometry.TwoD.RectangleF(x1, y1, x2, y2, axes);
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryCastInterface(Jaltevio.Interop.Template.NativeBlock71* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
		return false;
	}
	internal static unsafe void* GetTypeId(Jaltevio.Interop.Template.NativeBlock71* a) {
		return TypeIdNativeBlock71;
	}
	/// <summary>
	/// This is a plain numeric cast, and C# enum casts do not check for defined members. A value
	/// with no matching tag name therefore arrives unchanged as a number.
	/// </summary>
	internal static Jaltevio_.Drawing.AlignmentEnumTag ToAlignmentTag(Jaltevio.Drawing.AlignmentEnum value) {
		return (Jaltevio_.Drawing.AlignmentEnumTag)value;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryCastInterface(Jaltevio.Interop.Template.NativeBlock74* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
		return false;
	}
	internal static unsafe void* GetTypeId(Jaltevio.Interop.Template.NativeBlock74* a) {
		return TypeIdNativeBlock74;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryCastInterface(Jaltevio.Interop.Template.NativeBlock52* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
		return false;
	}
	internal static unsafe void* GetTypeId(Jaltevio.Interop.Template.NativeBlock52* a) {
		return TypeIdNativeBlock52;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryCastInterface(Jaltevio.Interop.Template.NativeBlock53* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
		return false;
	}
	internal static unsafe void* GetTypeId(Jaltevio.Interop.Template.NativeBlock53* a) {
		return TypeIdNativeBlock53;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryCastInterface(Jaltevio.Interop.Template.NativeBlock55* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
		return false;
	}
	internal static unsafe void* GetTypeId(Jaltevio.Interop.Template.NativeBlock55* a) {
		return TypeIdNativeBlock55;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryCastInterface(NativeLayouts.NativeBlock58* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
		return false;
	}
	internal static unsafe void* GetTypeId(NativeLayouts.NativeBlock58* a) {
		return TypeIdNativeBlock58;
	}
	/// <summary>
	/// Builds the outer array from the native count, then converts each element with the overload
	/// that matches GetNativeItem's return type.
	/// </summary>
	internal static unsafe int[][] ToManagedIntArray(NativeLayouts.NativeBlock58* unmanagedArray) {
		int[][] result = new int[(int)GetNativeCount(unmanagedArray)][];
		// Fills the slots from the last index down. With a count of 3, the loop visits indexes 2,
		// 1 and 0. With a count of 0, index starts at -1, the loop is skipped and an empty array
		// is returned.
		for (long index = (long)GetNativeCount(unmanagedArray) - 1L; index >= 0L; index--) {
			result[(int)index] = ToManagedIntArray(GetNativeItem(unmanagedArray, (ulong)index));
		}
		return result;
	}
	/// <summary>
	/// Wraps the System.Drawing.Bitmap in a Jaltevio Bitmap, which callers see only through
	/// IBitmap.
	/// </summary>
	internal static Jaltevio.Images.IBitmap CreateBitmap(System.Drawing.Bitmap bitmap) {
		return new Jaltevio.Images.Bitmap(bitmap);
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryCastInterface(Jaltevio.Interop.Template.NativeBlock87* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
		return false;
	}
	internal static unsafe void* GetTypeId(Jaltevio.Interop.Template.NativeBlock87* a) {
		return TypeIdNativeBlock87;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryCastInterface(Jaltevio.Interop.Template.NativeBlock88* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
		return false;
	}
	internal static unsafe void* GetTypeId(Jaltevio.Interop.Template.NativeBlock88* a) {
		return TypeIdNativeBlock88;
	}
	/// <summary>
	/// A numeric cast in the managed-to-tag direction; the reverse direction is FromPaddingTypeTag
	/// below.
	/// </summary>
	internal static Jaltevio_.Images.PaddingTypeEnumTag ToPaddingTypeTag(Jaltevio.Images.PaddingTypeEnum value) {
		return (Jaltevio_.Images.PaddingTypeEnumTag)value;
	}
	internal static Jaltevio.Images.PaddingTypeEnum FromPaddingTypeTag(Jaltevio_.Images.PaddingTypeEnumTag value) {
		// The tag goes through int and then ushort. In the default unchecked context, only the low
		// 16 bits survive, so a tag value of 65537 comes back as 1.
		return (Jaltevio.Images.PaddingTypeEnum)(ushort)(int)value;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryCastInterface(Jaltevio.Interop.Template.NativeBlock89* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
		return false;
	}
	internal static unsafe void* GetTypeId(Jaltevio.Interop.Template.NativeBlock89* a) {
		return TypeIdNativeBlock89;
	}
	/// <summary>
	/// Copies width and height from the native record into a new SizeD value.
	/// </summary>
	internal static unsafe Jaltevio.Drawing.SizeD ReadSize(Jaltevio_.Drawing.Template.DoubleRecordPair16* size) {
		Jaltevio.Drawing.SizeD result = default(Jaltevio.Drawing.SizeD);
		// Each value is narrowed to float before it is stored as double, so the SizeD keeps at
		// most float precision. If GetHeight returns 0.1, Height becomes 0.100000001490116.
		double height = (float)GetHeight(size);
		double width = (float)GetWidth(size);
		result.Height = height;
		result.Width = width;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryCastInterface(Jaltevio.Interop.Template.NativeBlock101* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
		return false;
	}
	internal static unsafe void* GetTypeId(Jaltevio.Interop.Template.NativeBlock101* a) {
		return TypeIdNativeBlock101;
	}
	/// <summary>
	/// The cast throws InvalidCastException when the image is not a Jaltevio.Images.Image, so only
	/// instances of that class can be converted.
	/// </summary>
	internal static void ToBitmap(Jaltevio.Images.IImage image, out System.Drawing.Bitmap bitmap) {
		((Jaltevio.Images.Image)image).ToBitmap(out bitmap);
	}
	/// <summary>
	/// Instances created here, and by the bitmap overload below, are Jaltevio.Images.Image objects,
	/// so they pass the cast inside ToBitmap.
	/// </summary>
	internal static Jaltevio.Images.IImage CreateImage() {
		return new Jaltevio.Images.Image();
	}
	/// <summary>
	/// Builds the image from an existing System.Drawing.Bitmap; the parameterless overload above
	/// starts with the default constructor.
	/// </summary>
	internal static Jaltevio.Images.IImage CreateImage(System.Drawing.Bitmap bitmap) {
		return new Jaltevio.Images.Image(bitmap);
	}
	/// <summary>
	/// Like every TryCastInterface overload here, it reports failure and leaves both out pointers
	/// untouched.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryCastInterface(Jaltevio.Interop.Template.NativeBlock104* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
		return false;
	}
	/// <summary>
	/// Returns TypeIdNativeBlock104 whatever pointer is passed in.
	/// </summary>
	internal static unsafe void* GetTypeId(Jaltevio.Interop.Template.NativeBlock104* a) {
		return TypeIdNativeBlock104;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryCastInterface(Jaltevio.Interop.Template.NativeBlock105* a, Jaltevio_.System.Type* type, Jaltevio_.System.Interface** result, bool* fastCast) {
		return false;
	}
	/// <summary>
	/// The last of the per-type identifiers; like the others, it ignores its argument.
	/// </summary>
	internal static unsafe void* GetTypeId(Jaltevio.Interop.Template.NativeBlock105* a) {
		return TypeIdNativeBlock105;
	}
}
