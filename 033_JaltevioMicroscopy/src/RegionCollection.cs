using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Microscopy
{
    /// <summary>
    /// Strongly typed collection of regions with no members of its own.
    /// </summary>
    public class RegionCollection : StrongCollection<IRegion>, IRegionCollection
    {

    }
}
