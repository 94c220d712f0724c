using System;
using System.Collections.Generic;
using System.Reflection;

namespace Jaltevio.System {
    /// <summary>
    /// Converts objects to/from their string representation.
    /// </summary>
    /// <remarks>
    ///	<para>
    /// Register conversion methods for types to extend this implementation.
    /// </para><para>
    /// Arrays with one element are directly converted to the string of that element.
    /// The separator only appears where the array contains multiple elements.
    /// </para>
    ///	</remarks>
    public class StringConversionHelper {

        /// <summary>
        /// List separator of this StringConversionHelper.
        /// Default value is '; '.
        /// </summary>
        public static string ListSeparator {
            get {
                // Static and shared process-wide, so changing it affects every later ToString here
                // and in Pair, PointD and SizeD.
                return m_listSeparator;
            }
            set {
                m_listSeparator = value;
            }
        }

        // List separator text to use during string conversion by default.
        private static string m_listSeparator = "; ";

        //Dictionary: Type / MethodInfo
        private static Dictionary<Type, MethodInfo> m_toStringFunctions = new Dictionary<Type, MethodInfo>();

        //Dictionary: Type / MethodInfo
        private static Dictionary<Type, MethodInfo> m_fromStringFunctions = new Dictionary<Type, MethodInfo>();

        /// <summary>
        /// Returns the string representation of the object passed.
        /// </summary>
        /// <param name="value">
        /// Value to convert to string.
        /// </param>
        /// <returns>String representation of the value.</returns>
        /// <remarks>The returned string representation of the value uses the list separator if multiple elements are contained in the result.</remarks>
        public static string ToString(object value) {
            // Null maps to null, not to an empty string.
            if (value == null) {
                return null;
            }

            Type valueType = value.GetType();

            // A registered converter wins over the array handling, so registering an array type
            // replaces the bracketed format.
            if (m_toStringFunctions.ContainsKey(valueType) == true) {
                // The method is invoked as static with the value as its only argument.
                return (string)m_toStringFunctions[valueType].Invoke(null, new object[1] { value });
            }
            if (valueType.IsArray == true) {
                Array array = (Array)value;
                if (array.Length == 0) {
                    // An empty array becomes "[]", while a single element comes back without
                    // brackets.
                    return "[]";
                }
                if (array.Length == 1) {
                    // Recurses on the element, so a one-element nested array unwraps further.
                    return ToString(array.GetValue(0));
                }
                string text = "";
                foreach (object a in array) {
                    // A separator is appended after every element, including the last. For
                    // example, {1, 2} with "; " builds "1; 2; " here.
                    text = String.Format("{0}{1}{2}", text, ToString(a), m_listSeparator);
                }
                // Trims the trailing separator, so {1, 2} becomes "[1; 2]". The separator must not
                // change during the loop, or the trim length will be off.
                return String.Format("[{0}]", text.Substring(0, text.Length - m_listSeparator.Length));
            }
            return value.ToString();
        }

        /// <summary>
        /// Returns the object created from a string using its given type.
        /// </summary>
        /// <param name="type">Type representation of this formatted text.</param>
        /// <param name="text">String to convert to object.</param>
        /// <returns>Object of the appropriate type.</returns>
        public static object FromString(Type type, string text) {
            // Null text always returns null, even when a converter is registered.
            if (text == null) {
                return null;
            }
            if (m_fromStringFunctions.ContainsKey(type) == true) {
                return m_fromStringFunctions[type].Invoke(null, new object[1] { text });
            }
            // Returns null for types without a registered converter, with no built-in parsing.
            return null;
        }

        /// <summary>
        /// Registers the static method of a type for any conversion to strings.
        /// </summary>
        /// <param name="type">Type that defines the ToString conversion <paramref name="method"/>.</param>
        /// <param name="method">Public static mathod of a type that ToString converts to a type.</param>
        /// <remarks>
        /// Passing NULL as parameter <paramref name="method"/> will deregister the current function if any.
        /// </remarks>
        public static void RegisterToString(Type type, MethodInfo method) {
            // Null unregisters the converter; a missing entry is not an error.
            if (method == null) {
                if (m_toStringFunctions.ContainsKey(type) == true) {
                    m_toStringFunctions.Remove(type);
                }
                return;
            }
            if (m_toStringFunctions.ContainsKey(type) == true) {
                // Registering again replaces the earlier method.
                m_toStringFunctions[type] = method;
                return;
            }
            m_toStringFunctions.Add(type, method);
        }

        /// <summary>
        /// Registers the static method of a type for any conversion from strings.
        /// </summary>
        /// <param name="type">Type that defines the FromString conversion <paramref name="method"/>.</param>
        /// <param name="method">Public static mathod of a type that converts a string to this type.</param>
        /// <remarks>
        /// Passing NULL as parameter <paramref name="method"/> will deregister the current function if any.
        /// </remarks>
        public static void RegisterFromString(Type type, MethodInfo method) {
            // Null unregisters the converter; a missing entry is not an error.
            if (method == null) {
                if (m_fromStringFunctions.ContainsKey(type) == true) {
                    m_fromStringFunctions.Remove(type);
                }
                return;
            }
            if (m_fromStringFunctions.ContainsKey(type) == true) {
                // Registering again replaces the earlier method.
                m_fromStringFunctions[type] = method;
                return;
            }
            m_fromStringFunctions.Add(type, method);
        }
    }
}
