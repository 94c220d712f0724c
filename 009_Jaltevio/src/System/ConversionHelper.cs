using System;
using System.Drawing;

using Crownwood.DotNetMagic.Common;

namespace Jaltevio.System
{
    /// <summary>
    /// Provides helper methods for conversion operations.
    /// </summary>
    public class ConversionHelper
    {
        /// <summary>
        /// Parsing is delegated to DotNetMagic, so the string format must match its PointToString
        /// output.
        /// </summary>
        public static Point ToPoint(string s)
        {
            return Crownwood.DotNetMagic.Common.ConversionHelper.StringToPoint(s);
        }

        public static Size ToSize(string s)
        {
            return Crownwood.DotNetMagic.Common.ConversionHelper.StringToSize(s);
        }

        public static bool ToBoolean(string s)
        {
            return Convert.ToBoolean(s);
        }

        /// <summary>
        /// Converts a string value to the specified enum type.
        /// </summary>
        /// <param name="value">String value.</param>
        /// <param name="type">Type to convert the string value to.</param>
        /// <param name="noThrow">True if no exception is to be thrown, false otherwise.</param>
        /// <returns>Converted value.</returns>
        public static object ToEnum(string value, Type type, bool noThrow)
        {
            // Any parse failure, including a null value or a type that is not an enum, is caught
            // here. It then becomes either a null result or a localized generic exception.
            try
            {
                return Enum.Parse(type, value);
            }
            catch
            {
                if (noThrow)
                {
                    return null;
                }
                else
                {
                    throw new Exception(string.Format(Library.LocalizedString(
                        "Unable to convert {0} to {1}"), value, type.ToString()));
                }
            }
        }

        /// <summary>
        /// Converts a string value to the specified enum type.
        /// </summary>
        /// <param name="value">String value.</param>
        /// <param name="type">Type to convert the string value to.</param>
        /// <returns>Converted value.</returns>
        public static object ToEnum(string value, Type type)
        {
            return ToEnum(value, type, false);
        }

        /// <summary>
        /// Converts a string value to the specified enum type.
        /// </summary>
        /// <typeparam name="T">Enum type.</typeparam>
        /// <param name="value">String value.</param>
        /// <param name="noThrow">True if no exception is to be thrown, false otherwise.</param>
        /// <returns>Converted value.</returns>
        public static object ToEnum<T>(string value, bool noThrow)
        {
            return ToEnum(value, typeof(T), noThrow);
        }

        /// <summary>
        /// Converts a string value to the specified enum type.
        /// </summary>
        /// <typeparam name="T">Enum type.</typeparam>
        /// <param name="value">String value.</param>
        /// <returns>Converted value.</returns>
        public static T ToEnum<T>(string value)
        {
            // With noThrow false, a failure throws rather than returning null, so the cast does
            // not see a null.
            return (T)ToEnum<T>(value, false);
        }

        /// <summary>
        /// Returns the next value in the enum sequence.
        /// </summary>
        /// <typeparam name="T">Enum type.</typeparam>
        /// <param name="value">Current value.</param>
        /// <returns>Next value.</returns>
        public static T NextEnumValue<T>(T value)
        {
            // The order follows Enum.GetValues, which sorts by underlying value. The step wraps
            // around, so the last value goes to the first. Duplicate values match the first
            // occurrence.
            Array values = Enum.GetValues(typeof(T));

            for (int i = 0; i < values.Length; i++)
            {
                if ((values.GetValue(i).Equals(value)))
                {
                    return (T)values.GetValue((i + 1) % values.Length);
                }
            }
            throw new Exception(string.Format(Library.LocalizedString(
                "Enum value not found '{0}'"), value));
        }

        /// <summary>
        /// Returns the previous value in the enum sequence.
        /// </summary>
        /// <typeparam name="T">Enum type.</typeparam>
        /// <param name="value">Current value.</param>
        /// <returns>Previous value.</returns>
        public static T PreviousEnumValue<T>(T value)
        {
            Array values = Enum.GetValues(typeof(T));

            for (int i = 0; i < values.Length; i++)
            {
                if ((values.GetValue(i).Equals(value)))
                {
                    // Adding Length before the modulo keeps the index non-negative. For example,
                    // with i = 0 and Length = 3, the result is (0 + 3 - 1) % 3 = 2, which is the
                    // last value.
                    return (T)values.GetValue((i + values.Length - 1) % values.Length);
                }
            }
            throw new Exception(string.Format(Library.LocalizedString(
                "Enum value not found '{0}'"), value));
        }

        /// <summary>
        /// Converts an enum type value to a user-friendly string.
        /// </summary>
        /// <param name="enumValue">Enum value.</param>
        /// <returns>A user-friendly representation of the enum value.</returns>
        public static string EnumToSmartString(object enumValue)
        {
            // Drops leading characters until the first one that is unchanged by ToUpper, then
            // inserts a space before each later such character. For example, "eFooBar" becomes
            // "Foo Bar". Digits also count as uppercase here.
            string str = enumValue.ToString();

            while (str.Length > 0)
            {
                string tmpStr = str.Substring(0, 1);
                if (tmpStr.ToUpper() == tmpStr)
                {
                    break;
                }
                str = str.Substring(1);
            }

            for (int i = 1; i < str.Length; i++)
            {
                string tmpStr = str.Substring(i, 1);
                if (tmpStr.ToUpper() == tmpStr)
                {
                    str = str.Substring(0, i) + " " + str.Substring(i);
                    // The extra increment skips over the character just shifted right by the
                    // inserted space, so it is not processed again.
                    i++;
                }
            }

            return str;
        }

        internal static string PointToString(Point p)
        {
            return Crownwood.DotNetMagic.Common.ConversionHelper.PointToString(p);
        }

        internal static string SizeToString(Size sz)
        {
            return Crownwood.DotNetMagic.Common.ConversionHelper.SizeToString(sz);
        }

        internal static string BoxDToString(Geometry.BoxD value)
        {
            // Doubled braces produce literal braces in the output, for example "{P1 = a, P2 = b}".
            return string.Format("{{P1 = {0}, P2 = {1}}}",
                value.P1.ToString(),
                value.P2.ToString());
        }
    }
}
