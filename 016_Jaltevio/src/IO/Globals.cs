using System.Runtime.CompilerServices;
using grid.tomo;

namespace Jaltevio.IO
{
    /// <summary>
    /// Process-wide file-output switch, stored in Module1; it is read and written there on every
    /// access.
    /// </summary>
    public class Globals
    {
        public static bool WriteToRegisteredExtensionsOnly
        {
            get
            {
                return Module1.bplv();
            }
            set
            {
                Module1.bplu(value);
            }
        }
    }
}
