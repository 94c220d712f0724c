using System.Drawing;

using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Drawing
{
    /// <summary>
    /// Strongly typed collection of color.
    /// </summary>
    public class ColorCollection : StrongCollection<Color>, IColorCollection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorCollection"/> class.
        /// </summary>
        public ColorCollection()
        {
        }
    }
}
