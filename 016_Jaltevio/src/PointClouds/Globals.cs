namespace Jaltevio.PointClouds;

/// <summary>
/// Contains global PointCloud static methods
/// </summary>
public class Globals
{
}
