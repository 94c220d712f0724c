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

namespace Jaltevio.PointClouds.Filtering
{
    /// <summary>
    /// Stand-in for the engine's point cloud filtering functions that the 3D ClipView (031) calls:
    /// it works on the managed points of the cloud.
    /// </summary>
    public partial class Functions
    {
        /// <summary>
        /// outCloud takes the points of inCloud that lie in the box from min to max (bounds
        /// included).
        /// </summary>
        public static void Crop(IPointCloud inCloud, IPointCloud outCloud, ICoordinatesD min, ICoordinatesD max)
        {
            global::System.Collections.Generic.List<PointXYZI> points = new global::System.Collections.Generic.List<PointXYZI>();
            foreach (PointXYZI point in inCloud.Points)
            {
                if (point.X >= min.X && point.X <= max.X && point.Y >= min.Y && point.Y <= max.Y && point.Z >= min.Z && point.Z <= max.Z)
                    points.Add(point);
            }
            outCloud.Points = points.ToArray();
        }
    }
}
