/*
 * Mutable value type for a point with X, Y and Z coordinates and a fourth value I, printed as a
 * parenthesised list.
 */
namespace Jaltevio.PointClouds
{
    public struct PointXYZI
    {
        public double X;
        public double Y;
        public double Z;
        public double I;

        public PointXYZI(double x, double y, double z, double i)
        {
            X = x;
            Y = y;
            Z = z;
            I = i;
        }

        public PointXYZI(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
            I = 0;
        }

        public override string ToString()
        {
            // The list separator goes between each pair of values; with ";" the point (1, 2, 3, 0)
            // prints as "(1;2;3;0)".
            return string.Format("({0}{4}{1}{4}{2}{4}{3})", X, Y, Z, I, Jaltevio.System.StringConversionHelper.ListSeparator);
        }
    }
}
