using Jaltevio.Math;
using Jaltevio.System;

namespace Jaltevio.Geometry
{
    /// <summary>
    /// Empty class with no members; it exposes nothing.
    /// </summary>
    public class Helper
    {
    }
}
