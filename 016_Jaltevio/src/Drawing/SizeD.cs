using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using Jaltevio.System;

namespace Jaltevio.Drawing {
    /// <summary>
    /// Provides a TypeConverter that converts <see cref="SizeD"/> objects from one data type to another. 
    /// </summary>
    public class SizeDConverter : TypeConverter {
        /// <include file='../doc/Drawing/TypeConverter.xml' path='Functions/TypeConverterDoc/CanConvertFromFunction' />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            // Only declares string as a source; ConvertFrom is not overridden, so parsing falls
            // back to the base TypeConverter.
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <include file='../doc/Drawing/TypeConverter.xml' path='Functions/TypeConverterDoc/CanConvertToFunction' />
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            // Only InstanceDescriptor is declared; the base already reports string.
            return destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);
        }

        /// <include file='../doc/Drawing/TypeConverter.xml' path='Functions/TypeConverterDoc/ConvertToFunction' />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (destinationType == null) {
                throw new ArgumentNullException("destinationType");
            }
            // The value is dereferenced without a null check, so a null value throws
            // NullReferenceException.
            if (destinationType == typeof(string) && value.GetType() == typeof(SizeD)) {
                SizeD size = (SizeD) value;
                if (culture == null) {
                    culture = CultureInfo.CurrentCulture;
                }
                // Uses the culture's list separator plus a space, so en-US gives "3, 4", which
                // differs from the ToString format "(3; 4)".
                string sep = culture.TextInfo.ListSeparator + " ";
                // Each number goes through the double converter, so the decimal point follows the
                // culture.
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(double));
                string[] parts = new string[] { converter.ConvertToString(context, culture, size.Width), converter.ConvertToString(context, culture, (object) size.Height) };
                string retVal = string.Join(sep, parts);
                GC.KeepAlive(this);
                return retVal;
            }
            if ((destinationType == typeof(InstanceDescriptor)) && value.GetType() == typeof(SizeD)) {
                SizeD sized = (SizeD) value;
                Type[] types = new Type[] { typeof(double), typeof(double) };
                // This targets the (width, height) constructor. Changing the constructor's
                // signature makes the lookup return null, and the code falls through to the base
                // converter.
                ConstructorInfo constructor = typeof(SizeD).GetConstructor(types);
                if (constructor != null) {
                    object[] args = new object[] { sized.Width, sized.Height };
                    return new InstanceDescriptor(constructor, args);
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <include file='../doc/Drawing/TypeConverter.xml' path='Functions/TypeConverterDoc/GetCreateInstanceSupportedFunction' />
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context) {
            // Reports that instance creation is supported; CreateInstance itself is not overridden
            // here.
            return true;
        }

        /// <include file='../doc/Drawing/TypeConverter.xml' path='Functions/TypeConverterDoc/GetPropertiesFunction' />
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
            // Sorts the properties so that Width comes before Height, matching the constructor's
            // argument order.
            return TypeDescriptor.GetProperties(typeof(SizeD), attributes).Sort(new string[] { "Width", "Height" });
        }

        /// <include file='../doc/Drawing/TypeConverter.xml' path='Functions/TypeConverterDoc/GetPropertiesSupportedFunction' />
        public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
            return true;
        }
    }

    /// <summary>
    /// Stores the ordered pair that defines the width and height.
    /// </summary>
    [TypeConverter(typeof(SizeDConverter))]
    public struct SizeD {
        /// <summary>
        /// Height property stores the height associated with this SizeD val.
        /// </summary>
        public double Height {
            get {
                return m_height;
            }
            set {
                m_height = value;
            }
        }

        private double m_height;

        /// <summary>
        /// Width property stores the width associated with this SizeD val.
        /// </summary>
        public double Width {
            get {
                return m_width;
            }
            set {
                m_width = value;
            }
        }

        private double m_width;

        /// <summary>
        /// Initializes an instance of this class using the <paramref name="width"/>
        /// and <paramref name="height"/> parameters.
        /// </summary>
        /// <param name="width">The width of the size.</param>
        /// <param name="height">The height of the size.</param>
        public SizeD(double width, double height) {
            // The assignment order does not matter; both fields are set from the arguments.
            m_height = height;
            m_width = width;
        }

        /// <summary>
        /// Returns the width and height in parentheses, separated by the list separator.
        /// </summary>
        public override string ToString() {
            double height = m_height;
            double width = m_width;
            // Prints width first, then height, joined by the shared list separator.
            return String.Format("({0}{2}{1})", width, height, StringConversionHelper.ListSeparator);
        }
    }
}
