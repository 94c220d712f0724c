/*
 * Declares three ushort-backed option enums for point cloud processing: how a distance is
 * estimated, whether normal search uses a radius or a neighbor count, and whether points are
 * reduced with a voxel grid.
 */
#pragma warning disable CS1591
#pragma warning disable CS0108
#pragma warning disable CS8019
#pragma warning disable CS1573
#pragma warning disable CS0465

namespace Jaltevio.PointClouds {
    using Jaltevio;


    /// demNone = 0
    /// demAverageDistanceToNearestNeighbor = 1
    public enum DistanceEstimationMethodEnum : ushort {
        demNone = 0,
        demAverageDistanceToNearestNeighbor = 1,
    }


    /// nsmRadius = 0
    /// nsmNeighborCount = 1
    public enum NormalSearchMethodEnum : ushort {
        /// <summary>
        /// Zero is the default value of this enum, so an uninitialized field or a
        /// default(NormalSearchMethodEnum) selects radius search.
        /// </summary>
        nsmRadius = 0,
        nsmNeighborCount = 1,
    }
}

namespace Jaltevio.PointClouds.Filtering {
    using Jaltevio;


    /// prmNone = 0
    /// prmVoxelGrid = 1
    public enum PointsReductionModeEnum : ushort {
        prmNone = 0,
        prmVoxelGrid = 1,
    }
}
