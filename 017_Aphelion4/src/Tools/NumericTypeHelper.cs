/*
 * Maps each NumericTypeEnum value to its value range and integer status through four switch-based
 * extension methods that keep no state and can be called in any order. Limits come back as
 * doubles, and floating, complex and unlisted types fall to the default branches.
 */
using Jaltevio.System;

namespace Aphelion4.Tools
{
	/// <summary>
	/// Helpful items for helping with numeric types
	/// </summary>
	public static class NumericTypeHelper
	{
		/// <summary>
		/// Get the maximum value for a numeric type
		/// </summary>
		public static double GetTypeMaximumValue(this NumericTypeEnum numericType)
		{
			// Returns the inclusive upper limit as a double. Each integer member has its own case.
			switch (numericType)
			{
				case NumericTypeEnum.ntUInt1:
					return 1.0;
				case NumericTypeEnum.ntInt8:
					return 127.0;
				case NumericTypeEnum.ntUInt8:
					return 255.0;
				case NumericTypeEnum.ntInt16:
					return 32767.0;
				case NumericTypeEnum.ntUInt16:
					return 65535.0;
				case NumericTypeEnum.ntInt32:
					return System.Int32.MaxValue;
				case NumericTypeEnum.ntInt64:
					// The implicit conversion to double rounds 9223372036854775807 up to
					// 9223372036854775808, so Int64 and UInt64 limits are not exact.
					return System.Int64.MaxValue;
				case NumericTypeEnum.ntUInt32:
					return System.UInt32.MaxValue;
				case NumericTypeEnum.ntUInt64:
					return System.UInt64.MaxValue;
				// Floating, complex and any unlisted member return 1.0 here and 0.0 from
				// GetTypeMinimumValue, which gives a 0..1 range.
				case NumericTypeEnum.ntFloat:
				case NumericTypeEnum.ntDouble:
				case NumericTypeEnum.ntComplexF:
				case NumericTypeEnum.ntComplexD:
				default:
					return 1.0;
			}
		}

		/// <summary>
		/// Get the minimum value for a numeric type
		/// </summary>
		public static double GetTypeMinimumValue(this NumericTypeEnum numericType)
		{
			// Each signed minimum sits one further from zero than its maximum, for example Int8
			// spans -128..127.
			switch (numericType)
			{
				case NumericTypeEnum.ntUInt1:
				case NumericTypeEnum.ntUInt8:
				case NumericTypeEnum.ntUInt16:
				case NumericTypeEnum.ntUInt32:
				case NumericTypeEnum.ntUInt64:
					return 0.0;
				case NumericTypeEnum.ntInt8:
					return -128.0;
				case NumericTypeEnum.ntInt16:
					return -32768.0;
				case NumericTypeEnum.ntInt32:
					return System.Int32.MinValue;
				case NumericTypeEnum.ntInt64:
					return System.Int64.MinValue;
				case NumericTypeEnum.ntFloat:
				case NumericTypeEnum.ntDouble:
				case NumericTypeEnum.ntComplexF:
				case NumericTypeEnum.ntComplexD:
				default:
					return 0.0;
			}
		}

        /// <summary>
        /// Validates that a numeric type is an integer
        /// </summary>
        public static bool IsTypeInteger(this NumericTypeEnum numericType)
        {
            // The nine integer members listed here return true. Float, double, complex and any
            // unlisted value return false.
            switch (numericType)
            {
                case NumericTypeEnum.ntUInt1:
                case NumericTypeEnum.ntInt8:
                case NumericTypeEnum.ntUInt8:
                case NumericTypeEnum.ntInt16:
                case NumericTypeEnum.ntUInt16:
                case NumericTypeEnum.ntInt32:
                case NumericTypeEnum.ntUInt32:
                case NumericTypeEnum.ntInt64:
                case NumericTypeEnum.ntUInt64:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Retrieves if the bounds used on a numeric type are valid.
        /// </summary>
        public static bool AreNumericBoundsUsable(this NumericTypeEnum numericType)
        {
            // Only UInt1, Int8 and UInt8 return true. Every wider integer, starting at Int16,
            // returns false, as do all non-integer members.
            switch (numericType)
            {
                case NumericTypeEnum.ntUInt1:
                case NumericTypeEnum.ntInt8:
                case NumericTypeEnum.ntUInt8:
                    return true;
                default:
                    return false;
            }
        }
    }
}
