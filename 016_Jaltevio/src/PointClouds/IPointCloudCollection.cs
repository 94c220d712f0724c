using System.Reflection;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.PointClouds
{
    /// <summary>
    /// Collection of point clouds.
    /// </summary>
    [DefaultMember("Item")]
    public interface IPointCloudCollection : ICollection<IPointCloud>
    {
    }
}
