using System;
using Jaltevio.Math;

namespace Jaltevio.System
{
    /// <summary>
    /// A device control of a number, bounded by a range and stepped by an increment.
    /// </summary>
    public partial class ScalarDeviceControl
    {
        /// <summary>
        /// The shorter constructors leave the range null and the increment 0. Only the full
        /// constructor or the setters fill them.
        /// </summary>
        private IRangeD m_range;
        private double m_increment;

        public ScalarDeviceControl(LIString name, object value, DeviceControlFeaturesEnum features)
            : base(name, value, features)
        {
        }

        public ScalarDeviceControl(LIString name, object value, DeviceControlFeaturesEnum features, DeviceControlStateEnum state)
            : base(name, value, features, state)
        {
        }

        public ScalarDeviceControl(LIString name, object value, DeviceControlFeaturesEnum features, DeviceControlStateEnum state, IRangeD range, double increment)
            : base(name, value, features, state)
        {
            m_range = range;
            m_increment = increment;
        }

        public virtual double ScalarValue
        {
            // Value is converted with the invariant culture, so a string such as "1.5" parses the
            // same in every locale. A null Value gives 0.
            get { return Convert.ToDouble(Value, global::System.Globalization.NumberFormatInfo.InvariantInfo); }
        }

        public virtual bool IsInteger
        {
            get
            {
                // Only the eight integer type codes count. Char, Boolean and Decimal are not
                // treated as integers here.
                switch (Type.GetTypeCode(m_type))
                {
                    case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                    case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public virtual IRangeD Range
        {
            get { return m_range; }
            set { m_range = value; }
        }

        public virtual double Increment
        {
            get { return m_increment; }
            set { m_increment = value; }
        }
    }
}
