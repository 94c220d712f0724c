// Stand-in of the native engine: native types of the geometry wrappers that no other stand-in file
// declares, as opaque blocks of the size the code allocates for them. No engine behind them.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.Interop.Geometry.TwoD
{
    /// <summary>The native wrapper of a contour finder (the 96-byte block a ContourFinder's proxy is).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct ContourFinderWrapper
    {
        private long m_value;
    }
}
