using System.Collections.Generic;

namespace Jaltevio.Drawing
{
    /// <summary>
    /// A list of sizes, such as the sizes of the thumbnails asked of a preview provider.
    /// </summary>
    public class SizeCollection : List<global::System.Drawing.Size>, ISizeCollection
    {
    }
}
