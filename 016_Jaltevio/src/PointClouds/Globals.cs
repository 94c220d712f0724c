namespace Jaltevio.PointClouds;

/// <summary>
/// Contains global PointCloud static methods
/// </summary>
public class Globals
{
    private static IPointCloudsShaderCollection s_pointCloudsShaders;

    /// <summary>
    /// The shaders known to the program, one collection made at the first call.
    /// </summary>
    public static IPointCloudsShaderCollection PointCloudsShaders
    {
        get
        {
            if (s_pointCloudsShaders == null)
                s_pointCloudsShaders = new PointCloudsShaderCollection();
            return s_pointCloudsShaders;
        }
    }
}
