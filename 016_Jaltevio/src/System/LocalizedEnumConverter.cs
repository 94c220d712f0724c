using System;
using System.ComponentModel;
using System.Globalization;

namespace Jaltevio.System {
    /// <summary>
    /// Converts enum values to strings using their localized display strings for the
    /// current culture.
    /// </summary>
    /// <remarks>
    /// The enum value is converted to the localized string whose localization entry
    /// is named "[EnumTypeFullName].[EnumValueName]".
    /// </remarks>
    public class LocalizedEnumConverter : EnumConverter {
        /// <summary>
        /// Class constructor.
        /// </summary>
        public LocalizedEnumConverter(Type type) : base(type) {
        }

        /// <summary>
        /// Converts enum values to strings using their localized display strings for the
        /// current culture.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType) {
            // Builds a key such as "MyNs.Color.Red" from the enum's full type name and its value
            // name. The culture and destType arguments are ignored.
            string result = Library.LocalizedString(String.Format("{0}.{1}", value.GetType().FullName, value));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Converts localized strings back to enum value.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            // A linear scan over all values, comparing localized strings with ordinal equality.
            // When two values share a localized text, the first one listed wins.
            foreach (object nextValue in Enum.GetValues(EnumType)) {
                // A value that is not a string throws InvalidCastException here.
                if (Library.LocalizedString(String.Format("{0}.{1}", EnumType.FullName, nextValue)) == (string) value) {
                    return nextValue;
                }
            }
            // Unmatched text throws a general Exception, not a FormatException.
            throw new Exception(String.Format(Library.LocalizedString("LocalizedEnumConverter.Invalid enum name '{0}'"), value));
        }
    }
}
