/*
 * Double-precision complex number as a mutable value type with a real and an imaginary part. It
 * offers exact componentwise equality, hashing, text output and the four arithmetic operators.
 * Each operator builds a fresh result from the operands' fields and leaves the operands unchanged.
 */
using System;

namespace Jaltevio.Math
{
    public partial struct ComplexD
    {
        private double m_real;
        private double m_imaginary;

        public ComplexD(double real, double imaginary)
        {
            m_real = real;
            m_imaginary = imaginary;
        }

        public double Real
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

        public double Imaginary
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
            // Uses the current culture's number format; real 1.5 and imaginary -2 give "(1.5,
            // -2i)".
            return string.Format("({0}, {1}i)", m_real, m_imaginary);
        }

        public static bool operator ==(ComplexD c1, ComplexD c2)
        {
            // Exact comparison of both parts, so values that differ only by rounding are unequal,
            // and a NaN part makes a value unequal to itself.
            if ((c1.m_real == c2.m_real) && (c1.m_imaginary == c2.m_imaginary)) {
                return true;
            }
            return false;
        }

        public static bool operator !=(ComplexD c1, ComplexD c2)
        {
            return !(c1 == c2);
        }

        public override bool Equals(object o2)
        {
            return o2 is ComplexD && this == (ComplexD)o2;
        }

        public override int GetHashCode()
        {
            // Combines, by XOR, the hashes of the same two fields that == compares.
            return m_real.GetHashCode() ^ m_imaginary.GetHashCode();
        }

        public static ComplexD operator +(ComplexD c1, ComplexD c2)
        {
            ComplexD cx;
            cx.m_real = c1.m_real + c2.m_real;
            cx.m_imaginary = c1.m_imaginary + c2.m_imaginary;
            return cx;
        }

        public static ComplexD operator -(ComplexD c1, ComplexD c2)
        {
            ComplexD cx;
            cx.m_real = c1.m_real - c2.m_real;
            cx.m_imaginary = c1.m_imaginary - c2.m_imaginary;
            return cx;
        }

        public static ComplexD operator *(ComplexD c1, ComplexD c2)
        {
            double x = c1.m_real;
            double y = c1.m_imaginary;
            double a = c2.m_real;
            double b = c2.m_imaginary;
            ComplexD cx;

            // (x+iy)(a+ib) = (ax-by) + i(ay+bx); for example (1+2i)(3+4i) gives 3-8 = -5 real and
            // 6+4 = 10 imaginary.
            cx.m_real = a * x - b * y;
            cx.m_imaginary = y * a + b * x;
            return cx;
        }

        public static ComplexD operator /(ComplexD c1, ComplexD c2)
        {
            double c = c2.m_real;
            double d = c2.m_imaginary;
            // The test is exact, so only a divisor with both parts equal to 0 is refused; every
            // other divisor goes through the formula below.
            if (c == 0d && d == 0d) {
                throw new DivideByZeroException(Library.LocalizedString("Can't divide by zero ComplexD number"));
            }
            double x = c1.m_real;
            double y = c1.m_imaginary;
            double cp2_plus_dp2 = c * c + d * d;
            ComplexD cx;

            // Multiplies the numerator by the conjugate c-id and divides by c²+d²; (1+2i)/(3+4i)
            // gives (2·4+1·3)/25 = 0.44 real and (2·3-1·4)/25 = 0.08 imaginary.
            cx.m_real = (y * d + x * c) / cp2_plus_dp2;
            cx.m_imaginary = (y * c - x * d) / cp2_plus_dp2;
            return cx;
        }
    }
}
