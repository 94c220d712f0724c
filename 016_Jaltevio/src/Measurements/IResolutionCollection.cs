using System.Reflection;

namespace Jaltevio.Measurements
{
    /// <summary>
    /// List of resolutions (calibrations).
    /// </summary>
    [DefaultMember("Item")]
    public interface IResolutionCollection : global::System.Collections.Generic.IList<IResolution>
    {
    }
}
