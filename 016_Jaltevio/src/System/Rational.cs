namespace Jaltevio.System
{
    /// <summary>
    /// A fraction: numerator over denominator, read as the double it stands for.
    /// </summary>
    public struct Rational
    {
        private long m_numerator;
        private long m_denominator;

        public Rational(long numerator, long denominator)
        {
            m_numerator = numerator;
            m_denominator = denominator;
        }

        public static implicit operator double(Rational value)
        {
            return (double)value.m_numerator / value.m_denominator;
        }
    }
}
