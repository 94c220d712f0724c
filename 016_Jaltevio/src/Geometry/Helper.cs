using Jaltevio.Math;
using Jaltevio.System;

namespace Jaltevio.Geometry
{
    /// <summary>
    /// Geometry helpers (Helper.Dimensions.cs: the spatial dimension of a size or position).
    /// </summary>
    public static partial class Helper
    {
    }
}
