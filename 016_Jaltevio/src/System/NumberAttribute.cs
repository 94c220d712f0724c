/*
 * An attribute, repeatable on any target, that describes one numeric argument by index: seven
 * further argument indices starting at -1, angle and integer-only flags, and four optional limits
 * (decimal places, minimum, maximum, increment) kept in nullable fields. The index properties
 * return their stored int directly, while the four limit properties read the nullable's Value, so
 * they work only after a value has been set.
 */
using System;
using System.Runtime.CompilerServices;

namespace Jaltevio.System
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class NumberAttribute : Attribute
    {
        #region Fields

        private int m_argumentIndex;
        private int m_rangeArgIndex;
        private int m_sizeArgIndex;
        private int m_areaArgIndex;
        private int m_bandArgIndex;
        private int m_objKeyArgIndex;
        private int m_maxAttributeArgIndex;
        private int m_nbrKeysArgIndex;

        private bool m_isAngle;

        private bool m_integerOnly;

        /// <summary>
        /// These four fields are public and nullable, with null meaning never set; they can be
        /// checked for null directly, which the matching property getters cannot do.
        /// </summary>
        public int? m_decimalPlaces;
        public double? m_minimum;
        public double? m_maximum;
        public double? m_increment;

        #endregion

        #region Construction

        /// <summary>
        /// Each index except ArgumentIndex starts at -1; IntegerOnly is set to false through its
        /// property, which equals its default, and IsAngle stays false.
        /// </summary>
        public NumberAttribute(int argumentIndex)
        {
            m_argumentIndex = argumentIndex;
            m_rangeArgIndex = -1;
            m_sizeArgIndex = -1;
            m_areaArgIndex = -1;
            m_bandArgIndex = -1;
            m_objKeyArgIndex = -1;
            m_maxAttributeArgIndex = -1;
            m_nbrKeysArgIndex = -1;
            IntegerOnly = false;
        }

        #endregion

        #region Properties

        public int ArgumentIndex
        {
            get
            {
                return m_argumentIndex;
            }
        }

        public int RangeArgIndex
        {
            get
            {
                return m_rangeArgIndex;
            }
            set
            {
                m_rangeArgIndex = value;
            }
        }

        public int SizeArgIndex
        {
            get
            {
                return m_sizeArgIndex;
            }
            set
            {
                m_sizeArgIndex = value;
            }
        }

        public int AreaArgIndex
        {
            get
            {
                return m_areaArgIndex;
            }
            set
            {
                m_areaArgIndex = value;
            }
        }

        public int BandArgIndex
        {
            get
            {
                return m_bandArgIndex;
            }
            set
            {
                m_bandArgIndex = value;
            }
        }

        public int ObjKeyArgIndex
        {
            get
            {
                return m_objKeyArgIndex;
            }
            set
            {
                m_objKeyArgIndex = value;
            }
        }

        public int MaxAttributeArgIndex
        {
            get
            {
                return m_maxAttributeArgIndex;
            }
            set
            {
                m_maxAttributeArgIndex = value;
            }
        }

        public int NbrKeysArgIndex
        {
            get
            {
                return m_nbrKeysArgIndex;
            }
            set
            {
                m_nbrKeysArgIndex = value;
            }
        }

        public int DecimalPlaces
        {
            get
            {
                // Reading m_decimalPlaces.Value throws InvalidOperationException when no value has
                // been set, for example for [Number(0)] with no DecimalPlaces named argument;
                // Minimum, Maximum and Increment behave the same way.
                int result = m_decimalPlaces.Value;
                // GC.KeepAlive(this) keeps the instance reachable until the read has finished.
                global::System.GC.KeepAlive(this);

                return result;
            }
            set
            {
                m_decimalPlaces = value;
            }
        }

        public double Minimum
        {
            get
            {
                double result = m_minimum.Value;
                global::System.GC.KeepAlive(this);

                return result;
            }
            // The setter wraps the double in the nullable, so after Minimum = 0 the field is 0,
            // not null, and the getter returns 0.
            set
            {
                m_minimum = value;
            }
        }

        public double Maximum
        {
            get
            {
                double result = m_maximum.Value;
                global::System.GC.KeepAlive(this);

                return result;
            }
            set
            {
                m_maximum = value;
            }
        }

        /// <summary>
        /// Nothing here ties Increment, Minimum and Maximum together; for example, Minimum = 10 and
        /// Maximum = 5 are both stored as given.
        /// </summary>
        public double Increment
        {
            get
            {
                double result = m_increment.Value;
                global::System.GC.KeepAlive(this);

                return result;
            }
            set
            {
                m_increment = value;
            }
        }

        public bool IsAngle
        {
            get
            {
                return m_isAngle;
            }
            set
            {
                m_isAngle = value;
            }
        }

        /// <summary>
        /// IntegerOnly and DecimalPlaces are separate settings; setting one leaves the other
        /// unchanged.
        /// </summary>
        public bool IntegerOnly
        {
            get
            {
                return m_integerOnly;
            }
            set
            {
                m_integerOnly = value;
            }
        }
        #endregion
    }
}
