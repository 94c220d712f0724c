namespace Jaltevio.PointClouds;

using global::System.Collections;
using global::System.Reflection;

/// <summary>
/// Collection of <see cref="IPointCloud"/> objects.
/// </summary>
[DefaultMember("Item")]
public class PointCloudCollection : Jaltevio.System.Collections.Generic.StrongCollection<IPointCloud>, IPointCloudCollection
{
}
