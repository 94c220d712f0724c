using System.Runtime.CompilerServices;
using grid.tomo;

namespace Jaltevio.Images.IO
{
    /// <summary>
    /// Process-wide image-input switch, stored in Module1.
    /// </summary>
    public class Globals
    {
        public static bool IgnoreRotation
        {
            get
            {
                return Module1.bplz();
            }
            set
            {
                Module1.bply(value);
            }
        }
    }
}
