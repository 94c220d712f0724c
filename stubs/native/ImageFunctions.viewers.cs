// Stand-in for the native engine's image arithmetic that the 3D threshold view (031) calls: it
// works on the managed Image through its size and pixel indexer, plane by plane along Z.
using Jaltevio.Geometry;

namespace Jaltevio.Images.Arithmetic
{
    public partial class Functions
    {
        /// <summary>
        /// The sum of the two values at each location of inIm1, into outIm; a value missing in
        /// one image counts as 0. The sum keeps the numeric type of inIm1's value.
        /// </summary>
        public static void Add(IImage inIm1, IImage inIm2, IImage outIm)
        {
            ICoordinates size = inIm1.Size;
            AxisEnum axes = size.Axes & AxisEnum.XYZ;
            long sx = size.X ?? 1, sy = size.Y ?? 1, sz = size.Z ?? 1;
            for (long z = 0; z < sz; z++)
                for (long y = 0; y < sy; y++)
                    for (long x = 0; x < sx; x++)
                    {
                        ICoordinates location = new Coordinates(x, y, z, axes);
                        object first = inIm1[location];
                        object second = inIm2[location];
                        if (first == null && second == null)
                            continue;
                        double sum = (first != null ? global::System.Convert.ToDouble(first) : 0.0)
                                     + (second != null ? global::System.Convert.ToDouble(second) : 0.0);
                        object typed = first ?? second;
                        outIm[location] = global::System.Convert.ChangeType(sum, typed.GetType());
                    }
        }
    }
}
