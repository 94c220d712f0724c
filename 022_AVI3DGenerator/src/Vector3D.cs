using System;

namespace AVI3DGenerator
{
    /// <summary>
    /// Class implementing Vector3D
    /// </summary>
    class Vector3D : Jaltevio.Geometry.CoordinatesD
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public Vector3D(double x, double y, double z) : base(x, y, z, Jaltevio.Geometry.AxisEnum.XYZ) { }

        /// <summary>
        /// Copy constructor 
        /// </summary>
        public Vector3D(Jaltevio.Geometry.ICoordinatesD coord) : base((double)coord.X, (double)coord.Y, (double)coord.Z, Jaltevio.Geometry.AxisEnum.XYZ) { }

        /// <summary>
        /// Method to normalize vector
        /// </summary>
        public Vector3D Normalize()
        {
            // A zero vector gives an infinite factor, so every component comes out NaN rather than
            // throwing.
            return this * (1 / Norm);
        }

        /// <summary>
        /// Vector norm
        /// </summary>
        public double Norm { get { double? sq = X*X + Y*Y + Z*Z; return Math.Sqrt((double)sq); } }

        /// <summary>
        /// minus operator
        /// </summary>
        public static Vector3D operator-(Vector3D v)
        {
            return new Vector3D((double)(-v.X), (double)(-v.Y), (double)(-v.Z));
        }

        /// <summary>
        /// sum of vectors operator
        /// </summary>
        public static Vector3D operator+(Vector3D v1, Vector3D v2)
        {
            return new Vector3D((double)(v1.X + v2.X), (double)(v1.Y + v2.Y), (double)(v1.Z + v2.Z));
        }

        /// <summary>
        /// Scalar vector product operator
        /// </summary>
        public static Vector3D operator *(Vector3D v, double factor)
        {
            return new Vector3D((double)(v.X * factor), (double)(v.Y * factor), (double)(v.Z * factor));
        }

        /// <summary>
        /// Scalar vector product operator
        /// </summary>
        public static Vector3D operator *(double factor, Vector3D v)
        {
            // Lets the factor appear on either side, so 2 * v and v * 2 give the same result.
            return v * factor;
        }

        /// <summary>
        /// Vector vector product operator
        /// </summary>
        public static Vector3D operator *(Vector3D v1, Vector3D v2)
        {
            // Cross product, right-handed: (1,0,0) * (0,1,0) gives (0,0,1). Swapping the operands
            // flips the sign, so keep the operand order.
            return new Vector3D((double)(v1.Y*v2.Z - v1.Z*v2.Y), (double)(v1.Z*v2.X - v1.X*v2.Z), (double)(v1.X*v2.Y - v1.Y*v2.X));
        }

        /// <summary>
        /// The scalar product of two vectors
        /// </summary>
        /// <param name="v1">First vector</param>
        /// <param name="v2">Second vector</param>
        /// <returns>The scalar product</returns>
        public static double GetScalarProduct(Vector3D v1, Vector3D v2)
        {
            // A null operand returns -1 instead of throwing, and callers cannot tell that from a
            // real product of -1.
            if (v1 == null || v2==null)
                return -1;

            return (double)(v1.X*v2.X + v1.Y*v2.Y + v1.Z*v2.Z);
        }

        /// <summary>
        /// Gets an angle between two vectors 
        /// </summary>
        /// <param name="v1">First vector</param>
        /// <param name="v2">Second vector</param>
        /// <returns>angle beetween vectors in radian</returns>
        public static double GetVectorAngle(Vector3D v1, Vector3D v2)
        {
            // A null operand yields an angle of 0, not an exception.
            if (v1 == null || v2 == null)
                return 0;

            // The result lies in 0 to pi and does not depend on operand order. For (1,0,0) and
            // (0,1,0) the ratio is 0, giving pi/2. If either vector has zero length the ratio is
            // NaN and so is the angle.
            double angle= Math.Acos(Vector3D.GetScalarProduct(v1, v2) / (v1.Norm * v2.Norm));

            if (Math.Asin((v1*v2).Norm/(v1.Norm*v2.Norm)) <0)
            {
                return -angle;
            }

            return angle;
        }
    }
}
