/*
 * Attribute, repeatable on one target, that describes an argument holding a rotation: its index,
 * the index of an axes-provider argument, whether a center is used, and how many decimal places to
 * use for the angle and for the center. All settings are read-write properties over private
 * fields, so they can be given as named arguments where the attribute is applied.
 */
using Meta.Numerics.Analysis;
using Meta.Numerics.Functions;
using System;

namespace Jaltevio.Geometry
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class RotationAttribute : Attribute
    {
        private int m_argumentIndex;
        private int m_axesProviderArgumentIndex;
        private bool m_centerEnabled;
        private int m_angleDecimalPlaces;
        private int m_centerDecimalPlaces;

        public int ArgumentIndex
        {
            get
            {
                return m_argumentIndex;
            }
            set
            {
                m_argumentIndex = value;
            }
        }

        public int AxesProviderArgumentIndex
        {
            get
            {
                return m_axesProviderArgumentIndex;
            }
            set
            {
                m_axesProviderArgumentIndex = value;
            }
        }

        public bool CenterEnabled
        {
            get
            {
                return m_centerEnabled;
            }
            set
            {
                m_centerEnabled = value;
            }
        }

        public int AngleDecimalPlaces
        {
            get
            {
                return m_angleDecimalPlaces;
            }
            set
            {
                m_angleDecimalPlaces = value;
            }
        }

        public int CenterDecimalPlaces
        {
            get
            {
                return m_centerDecimalPlaces;
            }
            set
            {
                m_centerDecimalPlaces = value;
            }
        }

        /// <summary>
        /// Defaults are two decimal places for the angle, none for the center, and center disabled;
        /// AxesProviderArgumentIndex stays 0 unless set.
        /// </summary>
        public RotationAttribute(int argumentIndex)
        {
            ArgumentIndex = argumentIndex;
            AngleDecimalPlaces = 2;
            CenterDecimalPlaces = 0;
            CenterEnabled = false;
        }
    }
}
