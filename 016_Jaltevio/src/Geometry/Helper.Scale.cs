namespace Jaltevio.Geometry
{
    using Jaltevio.Math;

    public static partial class Helper
    {
        /// <summary>
        /// The scaling by factors along each of their spatial axes as a homogeneous matrix (one row
        /// and column an axis, then the homogeneous one), in the index order of
        /// Rotation.HomogeneousMatrix: the factors on the diagonal, 1 last.
        /// </summary>
        public static IMatrixD ScaleMatrix(ICoordinatesD factors)
        {
            double?[] axes = { factors.X, factors.Y, factors.Z };
            int dimension = factors.SpatialDimension();
            IMatrixD m = MatrixD.Identity(dimension + 1);
            for (int i = 0, axis = 0; i < axes.Length && axis < dimension; i++)
            {
                if (axes[i].HasValue)
                {
                    m[axis, axis] = axes[i].Value;
                    ++axis;
                }
            }
            return m;
        }
    }
}
