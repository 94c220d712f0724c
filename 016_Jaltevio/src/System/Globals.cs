using System.Runtime.CompilerServices;

namespace Jaltevio.System
{
    /// <summary>
    /// Empty class with no members.
    /// </summary>
    public class Globals
    {
    }
}
