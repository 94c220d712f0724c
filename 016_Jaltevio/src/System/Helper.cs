using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Math;

namespace Jaltevio.System
{
	/// <summary>
	/// Provides helper functions for the library.
	/// </summary>
	public partial class Helper
	{
		/// <summary>
		/// Returns the name of the product in the assembly that is the entry point of the 
		/// application, otherwise an empty string.
		/// </summary>
		public static string AssemblyProduct {
			get
			{
				Type product = typeof(AssemblyProductAttribute);
				object[] customAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(product, false);
				// Only the first AssemblyProductAttribute counts. An entry assembly without one
				// yields an empty string, not null.
				if (customAttributes.Length != 0)
				{
					return ((AssemblyProductAttribute)customAttributes[0]).Product;
				}
				return "";
			}
		}

		/// <summary>
		/// Returns the full name of the System.Type that corresponds with the 
		/// specified image type enumeration.
		/// </summary>
		/// <param name="numericType">One of the image types from the <see cref="T:Jaltevio.System.NumericTypeEnum" /> 
		/// enumeration.</param>
		/// <returns>Returns the System.Type object corresponding with the specified 
		/// image type enumeration, or null.</returns>
		public static Type GetType(NumericTypeEnum numericType)
		{
			ushort code = (ushort)numericType;
			// Codes not listed below return null rather than throwing. For example, 4127 maps to
			// float and 4159 to double. GetDataTypeRange uses 4127 as its bound between integer
			// and floating-point types.
			if (code <= 32)
			{
				switch (code)
				{
				case 32:
					return typeof(uint);
				case 7:
					return typeof(sbyte);
				case 8:
					return typeof(byte);
				case 15:
					return typeof(short);
				case 16:
					return typeof(ushort);
				}
				if (code == 31)
				{
					return typeof(int);
				}
			}
			else
			{
				switch (code)
				{
				case 63:
					return typeof(long);
				case 64:
					return typeof(ulong);
				case 4127:
					return typeof(float);
				case 4159:
					return typeof(double);
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the type corresponding with the specified type name. Only checks loaded assemblies.
		/// </summary>
		/// <param name="typeName">The name of the type that is to be returned.</param>
		/// <returns>
		/// Returns the type requested or a null reference if the assembly 
		/// containing the requested type has not been loaded in the context of 
		/// this assembly load context.
		/// </returns>
		public static Type GetType(string typeName)
		{
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
			int length = assemblies.Length - 1;
			// The array is searched from last entry to first, so when several loaded assemblies
			// define the same name, the one listed last wins. The name must be namespace-qualified
			// without an assembly name, and assemblies not yet loaded are never searched.
			for (int i = length; i >= 0; i--)
			{
				Type type = assemblies[i].GetType(typeName);
				if (type != null)
				{
					return type;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns a value indicating if the specified type derives from any of the baseType types specified.
		/// </summary>
		/// <param name="type">Type to be checked.</param>
		/// <param name="baseTypes">Base classes of the type.</param>
		/// <returns>
		/// True if the type derives from the base class.
		/// </returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool IsDerivedFrom(Type type, Type[] baseTypes)
		{
			bool expected = true;
			int i = 0;
			// An empty baseTypes array yields false, and a null one throws.
			while (i < baseTypes.Length)
			{
				Type baseType = baseTypes[i];
				if (Helper.IsDerivedFrom(type, baseType) == expected)
				{
					return true;
				}
				i = i + 1;
			}
			return false;
		}

		/// <summary>
		/// Returns a value indicating if the specified type derives from the base class.
		/// </summary>
		/// <param name="type">Type to be checked.</param>
		/// <param name="baseType">Base class of the type.</param>
		/// <returns>
		/// True if the type derives from the base class.
		/// </returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool IsDerivedFrom(Type type, Type baseType)
		{
			bool expected = true;
			// There are three checks: identity, class inheritance, then interfaces. Interfaces are
			// matched by full name, so an interface of the same name from another assembly also
			// counts.
			if (type == baseType)
			{
				return true;
			}
			if (type.IsSubclassOf(baseType) == expected)
			{
				return true;
			}
			int hasInterface;
			if (type.GetInterface(baseType.FullName) != null)
			{
				hasInterface = 1;
			}
			else
			{
				hasInterface = 0;
			}
			return hasInterface != 0;
		}

		/// <summary>
		/// Concatenate two arrays into one array.
		/// </summary>
		/// <param name="array1">First array.</param>
		/// <param name="array2">Array to be appended to the first array.</param>
		/// <returns>Concatenated array.</returns>
		public static T[] Concatenate<T>(T[] array1, T[] array2)
		{
			// For example, lengths 2 and 3 give a 5-element array with array2 starting at index 2.
			// Neither argument may be null.
			T[] a = new T[array1.Length + array2.Length];
			array1.CopyTo(a, 0);
			array2.CopyTo(a, array1.Length);
			return a;
		}

		/// <summary>
		/// Returns the smallest numeric type that fits the given value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>Smallest numeric type that first the given value.</returns>
		public static NumericTypeEnum ContainingNumericType(double value)
		{
			return (NumericTypeEnum)Module1.GetContainingNumericType(value);
		}

		/// <summary>
		/// Returns the smallest numeric type that contains nt1 and nt2
		/// </summary>
		/// <param name="nt1">First type.</param>
		/// <param name="nt2">Second type.</param>
		/// <returns>Smallest type that contains nt1 and nt2.</returns>
		public static NumericTypeEnum ContainingNumericType(NumericTypeEnum nt1, NumericTypeEnum nt2)
		{
			return (NumericTypeEnum)Module1.GetContainingNumericType((global::Jaltevio_.System.NumericTypeEnumTag)nt1, (global::Jaltevio_.System.NumericTypeEnumTag)nt2);
		}

		/// <summary>
		/// Returns the smallest numeric type that contains nt1 and nt2
		/// </summary>
		/// <param name="nt1">First type.</param>
		/// <param name="nt2">Second type.</param>
		/// <returns>Smallest type that contains nt1 and nt2.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool Contains(NumericTypeEnum nt1, NumericTypeEnum nt2)
		{
			return Module1.ContainsNumericType((global::Jaltevio_.System.NumericTypeEnumTag)nt1, (global::Jaltevio_.System.NumericTypeEnumTag)nt2);
		}

		/// <summary>
		/// Returns the next bigger type.
		/// </summary>
		/// <param name="nt">Input numeric type.</param>
		/// <returns>Numeric type superior to this one.</returns>
		public static NumericTypeEnum SuperNumericType(NumericTypeEnum nt)
		{
			return (NumericTypeEnum)Module1.GetSuperNumericType((global::Jaltevio_.System.NumericTypeEnumTag)nt);
		}

		/// <summary>
		/// The range of values of a numeric type: its minimum and maximum; types with no
		/// system counterpart (complex) get the range of double.
		/// </summary>
		public static IRangeD NumericTypeRange(NumericTypeEnum numericType)
		{
			Type type = GetType(numericType) ?? typeof(double);
			return Module1.CreateRangeD(Convert.ToDouble(type.GetField("MinValue").GetValue(null)), Convert.ToDouble(type.GetField("MaxValue").GetValue(null)));
		}

		/// <summary>
		/// Returns the range of the specified numeric object, where the object is
		/// one of Jaltevio.Math.INumeric.
		/// </summary>
		/// <param name="obj">The image object.</param>
		/// <returns>Range of the data type.</returns>
		public static IRangeD GetDataTypeRange(object obj, ref bool isInteger)
		{
			IRangeD range;
			// isInteger starts true and changes only for images, so non-image objects always
			// report integer.
			isInteger = true;
			IImage image = obj as IImage;
			NumericTypeEnum numericType;
			if (image != null)
			{
				numericType = image.Format.NumericType;
				int integerType;
				// Numeric codes below 4127, the float code, count as integer; float and double do
				// not.
				if ((ushort)numericType < 4127u)
					integerType = 1;
				else
					integerType = 0;
				isInteger = integerType != 0;
				return Helper.NumericTypeRange(numericType);
			}
			// Non-image objects get the range 0 to 0, and shape sets and shapes get 0 to 1.
			range = Module1.CreateRangeD(0.0, 0.0);
			if (obj is IShapeSet || obj is IShapeND)
			{
				range.Maximum = 1.0;
			}
			return range;
		}
	}
}
