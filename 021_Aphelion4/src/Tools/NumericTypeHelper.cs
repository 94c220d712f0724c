/*
 * Maps NumericTypeEnum members to their value limits as doubles and classifies them as integer or
 * not. Members without explicit cases fall to the defaults, which give a range of 0.0 to 1.0 and
 * report them as not integer.
 */
using System;
using Jaltevio.System;

namespace Aphelion4.Tools
{
	public static class NumericTypeHelper
	{
		/// <summary>Tell the maximum value.</summary>
		public static double GetTypeMaximumValue(NumericTypeEnum numericType)
		{
			// Int64 and UInt64 limits cannot be held exactly in a double, so SInt8 and UInt8
			// return the nearest doubles, 2^63 and 2^64.
			switch (numericType)
			{
				case NumericTypeEnum.Bit:
					return 1;
				case NumericTypeEnum.SInt1:
					return 127;
				case NumericTypeEnum.UInt1:
					return 255;
				case NumericTypeEnum.SInt2:
					return 32767;
				case NumericTypeEnum.UInt2:
					return 65535;
				case NumericTypeEnum.SInt4:
					return Int32.MaxValue;
				case NumericTypeEnum.UInt4:
					return UInt32.MaxValue;
				case NumericTypeEnum.SInt8:
					return Int64.MaxValue;
				case NumericTypeEnum.UInt8:
					return UInt64.MaxValue;
				default:
					return 1.0;
			}
		}

		public static double GetTypeMinimumValue(NumericTypeEnum numericType)
		{
			// Bit and all unsigned types share a minimum of 0, while signed types return the
			// two's-complement minimum; for example, SInt1 gives -128 against a maximum of 127.
			switch (numericType)
			{
				case NumericTypeEnum.Bit:
				case NumericTypeEnum.UInt1:
				case NumericTypeEnum.UInt2:
				case NumericTypeEnum.UInt4:
				case NumericTypeEnum.UInt8:
					return 0;
				case NumericTypeEnum.SInt1:
					return -128;
				case NumericTypeEnum.SInt2:
					return -32768;
				case NumericTypeEnum.SInt4:
					return Int32.MinValue;
				case NumericTypeEnum.SInt8:
					return Int64.MinValue;
				default:
					return 0.0;
			}
		}

		public static bool IsTypeInteger(NumericTypeEnum numericType)
		{
			// True for exactly the nine members that have explicit cases in the two range methods.
			if (numericType == NumericTypeEnum.Bit || numericType == NumericTypeEnum.SInt1 ||
				numericType == NumericTypeEnum.UInt1 || numericType == NumericTypeEnum.SInt2 ||
				numericType == NumericTypeEnum.UInt2 || numericType == NumericTypeEnum.SInt4 ||
				numericType == NumericTypeEnum.UInt4 || numericType == NumericTypeEnum.SInt8 ||
				numericType == NumericTypeEnum.UInt8)
			{
				return true;
			}
			return false;
		}

		public static bool AreNumericBoundsUsable(NumericTypeEnum numericType)
		{
			// True only for Bit, SInt1 and UInt1, whose whole ranges span at most 256 values; for
			// example, UInt1 covers 0 to 255.
			if (numericType == NumericTypeEnum.Bit || numericType == NumericTypeEnum.SInt1 ||
				numericType == NumericTypeEnum.UInt1)
			{
				return true;
			}
			return false;
		}
	}
}
