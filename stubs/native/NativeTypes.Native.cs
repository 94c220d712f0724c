// Stand-in of the native engine: native layouts named by 016's Module1*.cs and Jaltevio.Core.cs that
// the generated stand-in lacks; opaque blocks as in NativeTypes.cs (the code never frees them by size).
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.Interop.Geometry.TwoD
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ContourFinderWrapper
    {
        private byte m_value;
    }
}
