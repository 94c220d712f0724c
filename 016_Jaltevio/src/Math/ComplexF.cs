/*
 * Single-precision complex number as a mutable value type with float real and imaginary parts. It
 * offers exact equality, hashing, text output and the four arithmetic operators, all carried out
 * in float arithmetic. Each operator returns a new value and leaves its operands untouched.
 */
using System;

namespace Jaltevio.Math
{
    public partial struct ComplexF
    {
        private float m_real;
        private float m_imaginary;

        public ComplexF(float real, float imaginary)
        {
            m_real = real;
            m_imaginary = imaginary;
        }

        public float Real
        {
            get
            {
                return m_real;
            }
            set
            {
                m_real = value;
            }
        }

        public float Imaginary
        {
            get
            {
                return m_imaginary;
            }
            set
            {
                m_imaginary = value;
            }
        }

        public override string ToString()
        {
            // Formats both parts with the current culture, so real 0.5 and imaginary 3 give "(0.5,
            // 3i)".
            return string.Format("({0}, {1}i)", m_real, m_imaginary);
        }

        public static bool operator ==(ComplexF c1, ComplexF c2)
        {
            // Both parts must match exactly: results that differ only by float rounding compare
            // unequal, and a NaN part never compares equal.
            if ((c1.m_real == c2.m_real) && (c1.m_imaginary == c2.m_imaginary)) {
                return true;
            }
            return false;
        }

        public static bool operator !=(ComplexF c1, ComplexF c2)
        {
            return !(c1 == c2);
        }

        public override bool Equals(object o2)
        {
            return o2 is ComplexF && this == (ComplexF)o2;
        }

        public override int GetHashCode()
        {
            // XOR of the hashes of the two fields that == compares.
            return m_real.GetHashCode() ^ m_imaginary.GetHashCode();
        }

        public static ComplexF operator +(ComplexF c1, ComplexF c2)
        {
            ComplexF cx;
            cx.m_real = c1.m_real + c2.m_real;
            cx.m_imaginary = c1.m_imaginary + c2.m_imaginary;
            return cx;
        }

        public static ComplexF operator -(ComplexF c1, ComplexF c2)
        {
            ComplexF cx;
            cx.m_real = c1.m_real - c2.m_real;
            cx.m_imaginary = c1.m_imaginary - c2.m_imaginary;
            return cx;
        }

        public static ComplexF operator *(ComplexF c1, ComplexF c2)
        {
            float x = c1.m_real;
            float y = c1.m_imaginary;
            float a = c2.m_real;
            float b = c2.m_imaginary;
            ComplexF cx;

            // (x+iy)(a+ib) = (ax-by) + i(ay+bx); (2+i)(1-i) gives 2-(-1) = 3 real and 1+(-2) = -1
            // imaginary, that is 3-i.
            cx.m_real = a * x - b * y;
            cx.m_imaginary = y * a + b * x;
            return cx;
        }

        public static ComplexF operator /(ComplexF c1, ComplexF c2)
        {
            float c = c2.m_real;
            float d = c2.m_imaginary;
            // Exact check: only a divisor whose two parts are both 0 throws.
            if (c == 0f && d == 0f) {
                throw new DivideByZeroException(Library.LocalizedString("Can't divide by zero ComplexF number"));
            }
            float x = c1.m_real;
            float y = c1.m_imaginary;
            float cp2_plus_dp2 = c * c + d * d;
            ComplexF cx;

            // Numerator times the conjugate c-id, over c²+d²; (3-i)/(2+i) gives (-1+6)/5 = 1 real
            // and (-2-3)/5 = -1 imaginary, that is 1-i.
            cx.m_real = (y * d + x * c) / cp2_plus_dp2;
            cx.m_imaginary = (y * c - x * d) / cp2_plus_dp2;
            return cx;
        }
    }
}
