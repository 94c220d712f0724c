// Stand-in of the native engine: the native types that the core's wrappers use through pointers,
// as opaque blocks of the size the code allocates and frees for them (else minimal). No engine behind them.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct Handle
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 160)]
[NativeCppClass]
internal struct NativeInteropRecord06
{
    private long m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct ReservedCookie
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct ReservedFlags
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct ReservedMarker
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct ReservedOffset
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct ReservedPointer
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct ReservedSeal
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct ReservedStamp
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct ReservedToken
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct Token
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct bda
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct bdb
{
    private byte m_value;
}

namespace Jaltevio.Images
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock160
    {
        private byte m_value;
    }
}

namespace Jaltevio.Interop
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord01
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord02
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeInteropRecord03
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord04
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord05
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeInteropRecord07
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeInteropRecord08
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeInteropRecord12
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord13
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord14
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord15
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord16
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord17
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord18
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord21
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord23
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord24
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord25
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord26
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord27
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord28
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord29
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord30
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord32
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord35
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord36
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ObjectWrapper
    {
        private byte m_value;
    }
}

namespace Jaltevio.Interop.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct BalancedErrorRateNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct BalancedMeanSquareErrorNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct BesselJProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct BesselKProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct BestDatasNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block40A01
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48A06
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48Part11
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48Part12
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48Part13
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48Part14
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48Part30
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48Part31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48Part34
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48Part35
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block8Part06
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block8Part34
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block8Part50
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block8Part56
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block8Part67
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct BlockDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct BlockEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct BlockHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct BlockInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct BlockLayout
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct BlockMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct BlockState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Bucket
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct BufferChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct BufferDescriptor
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct BufferEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct BufferInfo
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct BufferLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct BufferMap
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct BufferState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CacheDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CacheHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CacheMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CollectionNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CubicProxyStruct
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ErrorRateNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct EventArgsNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ExponentialProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct FrameChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct FrameDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct FrameHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct FrameInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct FrameState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct GaussianProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct GeneratorNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct HandleChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct HandleDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct HandleEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct HandleHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct HandleInfo
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct HandleLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct HandleMap
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct HandleState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct HyperbolicTangentNative
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct IdentityNative
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct IndexChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct IndexEntry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct IndexInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct IndexLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct IndexMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct LayerChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct LayerDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct LayerEntry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct LayerHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct LayerInfo
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct LayerLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct LayerMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct LayerState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct LinearNative
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct MaxEpochCountNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct MaxEpochCountSinceMinCostNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct MaxEpochOfIncreasingCostNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct MeanSquareErrorNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct MinAverageBlockDescentNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct MirrorCursor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct MirrorDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct MirrorKernel
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ModelNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBaseProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock02
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock022
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock03
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock032
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock04
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock042
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock052
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock06
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock07
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock072
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock08
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock082
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock09
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock092
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock10
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock100
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock101
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock102
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock1022
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock103
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock104
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock105
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock106
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock107
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock108
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock109
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock11
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock110
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock112
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock113
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock114
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock115
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock116
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock117
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock1172
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock118
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock119
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock120
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock121
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock122
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock123
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock124
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock125
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock13
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock132
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock142
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock17
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock20
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock23
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock25
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock28
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock282
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock292
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock302
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock32
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock33
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock332
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock34
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock342
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock35
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock36
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock37
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock38
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock382
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock392
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock402
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock412
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock422
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock43
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock432
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock44
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock442
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock45
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock452
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock46
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock462
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock47
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock472
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock48
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock482
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock49
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock492
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock50
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock51
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock52
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock522
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock53
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock532
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock542
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock55
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock552
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock582
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock59
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock592
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock60
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock602
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock61
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock612
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock62
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock622
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock63
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock632
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock64
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock642
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock65
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock652
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock66
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock662
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock67
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock672
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock68
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock682
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock69
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock692
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock70
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock702
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock71
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock712
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock722
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock732
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock74
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock742
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock75
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock752
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock76
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock762
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock772
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock782
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock79
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock792
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock80
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock81
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock82
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock83
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock832
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock84
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock85
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeBlock852
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock87
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock872
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock88
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock882
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock89
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock90
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock902
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock91
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock92
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock93
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock94
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock95
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock96
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct NativeBlock97
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock98
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock99
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBufferD
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBufferF
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBufferG
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBufferH
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBufferJ
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBufferK
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBufferL
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCell09
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCell22
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCell24
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCell26
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCell28
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCell34
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeDictionary
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeFeatureSelectorProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle192
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle212
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle38
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle45
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle51
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle54
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle57
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle58
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeInteropRecord09
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeInteropRecord10
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeInteropRecord11
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord19
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord20
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord33
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeObject3
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeObject5
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeProxyPointer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeProxyState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeReferenceDatabaseObject
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeRuleCollectionObject
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeRuleObject
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 168)]
    [NativeCppClass]
    internal struct NativeTemplateRecord01
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeTemplateRecord02
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeTemplateRecord03
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeTemplateRecord05
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeTemplateRecord06
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeTemplateRecord07
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeTemplateRecord08
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord09
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord10
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord11
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord13
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord14
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeTemplateRecord15
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord16
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeTemplateRecord17
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeTemplateRecord18
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord19
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeTemplateRecord20
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeTemplateRecord21
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord22
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord23
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord24
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord25
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord26
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord27
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeTemplateRecord28
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord29
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord30
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeTemplateRecord31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeTemplateRecord32
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord33
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord34
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeTemplateRecord35
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord36
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord38
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord39
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord40
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord41
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord42
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord43
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord44
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord45
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct NativeTemplateRecord46
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct PageChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct PageDescriptor
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct PageEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct PageHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct PageInfo
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct PageMap
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct PageState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct PrimaryRegistry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct PrimaryRelay
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct PrimarySegment
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct PrimarySession
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct PrimarySignal
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    [NativeCppClass]
    internal struct PropertyChangedEventTarget
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ProxyStruct
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct QueueChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct QueueDescriptor
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct QueueEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct QueueHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct QueueInfo
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct QueueLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct QueueMap
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct QueueState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct RecordEntry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct RecordHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct RecordLayout
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct RecordMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct RecordState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct RouteChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct RouteDescriptor
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct RouteEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct RouteHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct RouteInfo
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct RouteLayout
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct RouteMap
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct RouteState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SecondaryLedger
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SecondaryManifest
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SecondaryMarker
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ShadowKernel
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ShadowLedger
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SigmoidNative
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SinusCardinalProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct SlotDescriptor
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SphericalProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct StagingIndex
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct StagingLedger
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct StagingManifest
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct StagingMarker
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct StagingNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct StorerNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct StreamChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct StreamDescriptor
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct StreamEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct StreamInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct StreamLayout
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct StreamMap
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct StreamState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct TableHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TableState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TemplateBlockA
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TemplateBlockB
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TemplateBlockC
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TemplateBlockD
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TemplateSmallBlockA
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TemplateSmallBlockB
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TemplateSmallBlockC
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TemplateSmallBlockD
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ThresholdNative
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    internal struct Ticket
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TokenDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct TokenEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct TokenHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    internal struct TokenState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct UndoableActionWrapper
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct VariogramNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bey
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bgb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct coc
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct gua
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct gud
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct gue
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct wq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct yb
    {
        private byte m_value;
    }
}

namespace Jaltevio.Math.Classification
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ClassificationBufferA
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ClassificationBufferE
    {
        private byte m_value;
    }
}

namespace Jaltevio.NeuralNetworks
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NeuralBufferD
    {
        private byte m_value;
    }
}

namespace Jaltevio.System.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block8Part04
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block8Part44
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeAttributeDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCell03
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCell12
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCell14
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeReaderSource
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeTracingEventArgs
    {
        private byte m_value;
    }
}

namespace Jaltevio.Windows
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct IKeyEvents
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct IMouseEvents
    {
        private byte m_value;
    }
}

namespace Jaltevio_.DeepLearning
{
    internal enum OutputLayerCategoryEnumTag
    {
    }
}

namespace Jaltevio_.Drawing
{
    internal enum AlignmentEnumTag
    {
    }
    internal enum ArcDrawingStyleEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Color
    {
        private byte m_value;
    }
    internal enum PointSymbolEnumTag
    {
    }
}

namespace Jaltevio_.Drawing.Template
{
    internal enum ArrowStyleEnumTag
    {
    }
    internal enum BackModeEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct BufferHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CacheChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CacheEntry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CacheInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CacheLayout
    {
        private byte m_value;
    }
    internal enum ChartTypeEnumTag
    {
    }
    internal enum ColorBandEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DoubleRecord16
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DoubleRecord32
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DoubleRecordPair16
    {
        private byte m_value;
    }
    internal enum FillStyleEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct FloatRecord16
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct FloatRecord8
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct FloatRecordPair8
    {
        private byte m_value;
    }
    internal enum FlyModeEnumTag
    {
    }
    internal enum HatchStyleEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct IntBlock8
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct IntRecord16
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct IntRecord8
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct IntRecordPair8
    {
        private byte m_value;
    }
    internal enum LineStyleEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Marker
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock012
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock12
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock16
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock18
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock192
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock202
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock212
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock222
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock232
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock242
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock252
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock262
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock27
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock272
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock29
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock30
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeTemplateRecord12
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeWord
    {
        private byte m_value;
    }
    internal enum RasterOpEnumTag
    {
    }
    internal enum TickLocationEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bpa
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cob
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct dob
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Geometry
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Axes
    {
        private byte m_value;
    }
    internal enum PredefinedKernelEnumTag
    {
    }
    internal enum PredefinedNgbGraphEnumTag
    {
    }
    internal enum PredefinedNgbLUTEnumTag
    {
    }
    internal enum PredefinedStructuringElementEnumTag
    {
    }
}

namespace Jaltevio_.Geometry.TwoD
{
    internal enum ConnectivityEnumTag
    {
    }
}

namespace Jaltevio_.Images
{
    internal enum ImageViewerInterpolationTypeEnumTag
    {
    }
    internal enum PaddingTypeEnumTag
    {
    }
}

namespace Jaltevio_.Images.EdgeDetection
{
    internal enum EdgeTypeEnumTag
    {
    }
    internal enum MorphoGradientTypeEnumTag
    {
    }
}

namespace Jaltevio_.Images.Geometry
{
    internal enum InterpolationTypeEnumTag
    {
    }
}

namespace Jaltevio_.Images.Matching
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct BBFAffineMatchingOptions
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DAMatchingOptions
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DAMatchingResults
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct OpticalFlowMatchingOptions
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Images.Reconstruction
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct MultiFocusFromResiduesOptions
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct MultiFocusFromSharpnessOptions
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Images.ThreeD
{
    internal enum PredefinedViewEnumTag
    {
    }
    internal enum ProjectionTypeEnumTag
    {
    }
}

namespace Jaltevio_.Interop
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DeviceFacetWrapper
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct IProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ImageSourceEventProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ImageSourceWrapper
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct VideoCameraWrapper
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct VideoPlayerWrapper
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Interop.IO.Preview
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct PreviewExtendedPropertiesGeneratorWrapper
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ThumbnailsGeneratorWrapper
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Math
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Moments
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Math.Classification
{
    internal enum BinaryClassifierCombinationMethodEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct FeatureSelectorEventTypeEnum
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct MOCAGeneratorEventTypeEnum
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Math.Classification.FuzzyLogic
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block40Part01
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CacheState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct FrameEntry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct FrameLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct MirrorHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct MirrorIndex
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock152
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock162
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock172
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock182
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock24
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock312
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock322
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock352
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock362
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock372
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock39
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock77
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock78
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock812
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock822
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock842
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock86
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCopyBlock1
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCopyBlock2
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCopyBlock3
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCopyBlock4
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCopyBlock5
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCopyBlock6
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeObjectVector
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeTemplateRecord37
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct PrimaryVector
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ReservedCounter
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ReservedHandle
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SecondaryBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SecondaryRegistry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SecondaryRelay
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SecondarySegment
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SecondarySession
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SecondarySignal
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SecondarySpool
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct StagingHandle
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct StagingToken
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct StagingVector
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TokenChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TokenInfo
    {
        private byte m_value;
    }
    internal enum VariableTypeEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct WindowSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct XmlBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct XmlHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct XmlNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct XmlRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct XmlSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct YieldHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct YieldRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ZoneBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ZoneRecord
    {
        private byte m_value;
    }
}

namespace Jaltevio_.NeuralNetworks.BackPropagation
{
    internal enum LearningModeEnumTag
    {
    }
}

namespace Jaltevio_.ObjectSets
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Key
    {
        private byte m_value;
    }
}

namespace Jaltevio_.ObjectSets.Matching
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DescriptorMatchingOptions
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DescriptorMatchingResults
    {
        private byte m_value;
    }
}

namespace Jaltevio_.ObjectSets.Measurements
{
    internal enum ChainMeasurementEnumTag
    {
    }
    internal enum DescriptorExtractorEnumTag
    {
    }
    internal enum FeretShapeMeasurementEnumTag
    {
    }
    internal enum LineMeasurementEnumTag
    {
    }
    internal enum ProjectionShapeMeasurementEnumTag
    {
    }
    internal enum StandardShapeMeasurementEnumTag
    {
    }
    internal enum StatisticsEnumTag
    {
    }
    internal enum TextureMeasurementEnumTag
    {
    }
}

namespace Jaltevio_.ObjectSets.Points.Generation
{
    internal enum KeyPointDetectorEnumTag
    {
    }
}

namespace Jaltevio_.ObjectSets.Rectangles.Generation
{
    internal enum SelectiveSearchStrategyEnumTag
    {
    }
}

namespace Jaltevio_.ObjectSets.Skeletons
{
    internal enum TipAspectEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TreeSkeletonOptions
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct Any
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DateTime
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct EventTarget
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Interface
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    internal struct LIString
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeKey
    {
        private byte m_value;
    }
    internal enum NumericTypeEnumTag
    {
        UInt1 = 1,
        Int8 = 7,
        UInt8 = 8,
        Int16 = 15,
        UInt16 = 16,
        Int32 = 31,
        UInt32 = 32,
        Int64 = 63,
        UInt64 = 64,
        Float32 = 4127,
        Float64 = 4159,
        ComplexF = 8255,
        ComplexD = 8319,
    }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct Type
    {
        private long m_value;
    }
}

namespace Jaltevio_.System.Collections
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeObject
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Collections.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord22
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Detail
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct AnyHolderBase
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DetailBucket
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DetailBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DetailContext
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DetailCounter
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DetailFrame
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DetailGroup
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DetailHandle
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DetailLength
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DetailLink
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DetailOffset
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DetailScope
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DetailState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct DetailToken
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aab
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aba
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ald
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ale
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct alf
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct all
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct arn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct arp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct arq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bso
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bsp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bug
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct caa
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cej
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cep
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cih
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct far
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct gfz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ggw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ggx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct iy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct iz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ja
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Functions.Detail
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Implementation
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Functions.Template.aai
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Implementation
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Functions.Template.agr
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Implementation
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Functions.Template.zo
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Implementation
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct AudioBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct AudioHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct AudioNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct AudioRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct AudioSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48A01
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct Block48A02
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct Block48A04
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48A07
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48A08
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48A13
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48A30
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48A31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48A32
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48A33
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48A34
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48A35
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48A36
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48A37
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48A38
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48A39
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48A40
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48A41
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct Block48Part07
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct Block48Part08
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct Block48Part09
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct Block48Part10
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct Block48Part15
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct Block48Part16
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48Part18
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48Part19
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48Part20
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48Part21
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block48Part23
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct Block48Part26
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct Block48Part32
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct Block48Part33
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct Block48Part36
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct Block48Part37
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block72A04
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block72A24
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block8Part05
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block8Part09
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block8Part31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block8Part33
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block8Part37
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block8Part39
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Block8Part48
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ColorHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ColorRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct GlyphBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct GlyphHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct GlyphNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct GlyphRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct GlyphSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct HeapBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct HeapHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct HeapRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Ledger
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct LedgerBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct LedgerRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct MeshBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct MeshNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct MeshSlot
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct MirrorBuffer
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct MirrorCache
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct MirrorEnvelope
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct MirrorFrame
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct MirrorJournal
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct MirrorPacket
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct MirrorQueue
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct MirrorSignal
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct MirrorSpool
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBitmapReaderCollection
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock01
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock14
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock15
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCell01
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCell05
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCell18
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCell20
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCell36
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCollection
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeCollection2
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeColorDistance
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeColorSpace
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle023
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle043
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle063
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle132
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle172
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle202
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle27
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle29
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle33
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle36
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct NativeHandle39
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct NativeHandle40
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct NativeHandle42
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct NativeHandle43
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle47
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle50
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle61
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle63
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle65
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle69
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle71
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle72
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle74
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeHandle77
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeInteropRecord34
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeMultiResolutionObject
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeObject2
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeObject4
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativePropertyChangedArgs
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativePropertyChangingArgs
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeUnit
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeUnitCollection
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeWriterCollection
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NetworkBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct NetworkHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NetworkNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NetworkRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NetworkSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct OffsetBuffer
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct OffsetHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct OffsetNode
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct OffsetRecord
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct OffsetSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct PacketBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct PacketHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct PacketRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct PrimarySpool
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct PrimaryToken
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct QueueBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct QueueNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct QueueSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct RouteBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct RouteRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SecondaryHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SecondaryIndex
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SecondaryJournal
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SecondaryKernel
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SecondaryNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SecondaryQueue
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SecondaryToken
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SecondaryVector
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SensorBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SensorHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SensorNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SensorRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SensorSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ShadowManifest
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ShadowMarker
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ShadowNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ShadowPacket
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ShadowQueue
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ShadowRegistry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ShadowRelay
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ShadowSegment
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ShadowSession
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ShadowSignal
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ShadowSpool
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ShadowToken
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ShadowVector
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct StagingBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct StagingCache
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct StagingJournal
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct StagingKernel
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct StagingPacket
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct StagingQueue
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct StagingRegistry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct StagingRelay
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct StagingSegment
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct StagingSession
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TimerHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TimerNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TimerSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct UnmanagedCollection
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct UnmanagedMeasurer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct UnmanagedMeasurerSource
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct UnmanagedObject
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct UnmanagedProfile
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct UnmanagedStringCollection
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct UploadHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct UploadRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct UploadSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct VectorHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct VectorNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct VectorSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct WindowBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct WindowHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct WindowNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct WindowRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct ZoneNode
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct ZoneSlot
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aah
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aan
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aao
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct abb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct abm
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct abz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct agw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct agx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct agy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct beo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bfd
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bgh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct blm
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct blt
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct btm
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct btn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bwk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bwl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct byi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct byj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bze
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bzf
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cao
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cpy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct kd
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct xl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct yj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct yv
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct zt
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct zu
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct zv
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Windows
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct IKeyEvents
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct IMouseEvents
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 152)]
    [NativeCppClass]
    internal struct InputEvent
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    internal struct InputState
    {
        private long m_value;
    }
    internal enum MouseButtonEnumTag
    {
        NoButton = 0,
        LeftButton = 1,
        RightButton = 2,
        MiddleButton = 4,
        XButton1 = 8,
        XButton2 = 16,
        Left = LeftButton,
        Right = RightButton,
        Middle = MiddleButton,
        X1 = XButton1,
        X2 = XButton2,
    }
}

namespace NativeLayouts
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Blob16Slot91
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Blob16Slot93
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Blob8Slot100
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Blob8Slot105
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct FixedBlock119
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock130
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock26
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock41
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock42
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock54
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock56
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock57
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativeBlock58
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NativePointArray
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Opaque24Block47
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Opaque32Block43
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct Opaque32Block44
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    [NativeCppClass]
    internal struct UnmanagedTypeTable
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct _Container_base0
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct _Container_base12
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct _Iterator_base12
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct abh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct afg
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct agd
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct agu
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aio
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aix
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aiy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aiz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aja
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ajb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ajm
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ajn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ajr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ajs
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ajt
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aju
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ajv
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct alq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct amk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct amp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ank
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct anl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct anm
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ann
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ano
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aoc
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aoe
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aof
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aog
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aoh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aoi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aok
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aom
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aoo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aoq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct atu
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct atw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aum
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct auo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aup
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct auq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct avi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct azn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct azu
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bco
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bdg
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bdz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct beb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 144)]
    [NativeCppClass]
    internal struct bed
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct beh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bej
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bgr
    {
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        internal struct _Bxty
        {
            private byte m_value;
        }
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bgz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bha
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bhb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bhc
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bhi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bio
    {
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        internal struct _Bxty
        {
            private byte m_value;
        }
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bis
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bkr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bkt
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bkv
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bkx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bkz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bom
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    internal struct bpi
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bqr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bsa
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bto
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct btq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bts
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bum
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct buo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bvj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bvk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bvl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bvx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bwz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct byk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cgd
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cge
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cgf
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cgg
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cgh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cgi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cgj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ckp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cly
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct diy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct dja
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fam
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fgm
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fik
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fom
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct foo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct foq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fos
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fou
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fov
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fpc
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fpe
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fpi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fpo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fpp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fpq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fpr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fpt
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fpu
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fpv
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fpw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fpx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct frh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fsw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fsx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fsy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fsz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct fta
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ftb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ftc
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct locale
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct su
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct tp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct vj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct vk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct vl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct vn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct vo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct vr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct vy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct we
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct wf
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct wg
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct wh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct wi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct wl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct wn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct wo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct xa
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct xb
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct xi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    internal struct yn
    {
        private long m_value;
    }
}

namespace aa
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ab
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ac
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ae
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace af
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ag
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ah
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ai
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace aj
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ak
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace al
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace an
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ap
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ar
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace au
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace aw
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ay
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bb
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bc
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bd
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bf
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bg
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace boost
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bef
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct tw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct tx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct uj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct uq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ur
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ve
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct yu
    {
        private byte m_value;
    }
}

namespace boost.detail
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ack
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bhp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct sp_counted_base
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct tr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ul
    {
        private byte m_value;
    }
}

namespace boost.filesystem
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct directory_iterator
    {
        private byte m_value;
    }
}

namespace boost.filesystem.detail
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct dir_itr_imp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct recur_dir_itr_imp
    {
        private byte m_value;
    }
}

namespace boost.io.detail
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct vh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct wb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct yr
    {
        private byte m_value;
    }
}

namespace boost.optional_detail
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bee
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct uk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct vf
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct yt
    {
        private byte m_value;
    }
}

namespace boost.tuples
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bma
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bmb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bnv
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bnw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct boc
    {
        private byte m_value;
    }
}

namespace bp
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bs
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bu
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bv
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bw
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bz
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace c
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ca
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace cn
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace cq
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace cr
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ct
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace cw
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace d
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace db
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dc
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dd
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dg
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dm
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dr
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ds
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dt
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dv
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dw
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dz
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace e
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ef
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace eg
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ei
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace em
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace eo
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ey
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ez
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace f
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fb
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fd
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fh
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fi
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fn
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fq
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fr
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fs
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace g
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gc
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gd
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gl
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gp
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gr
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gw
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gy
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gz
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace h
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ha
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace he
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hf
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hk
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hl
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hs
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ht
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hu
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hy
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hz
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace i
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ij
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace im
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace iw
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace iy
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace iz
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace j
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace l
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace m
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace n
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace o
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace p
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace q
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct HandleWrapper
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SizedRecord120
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SizedRecord121
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SizedRecord126
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SizedRecord127
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SizedRecord131
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SizedRecord133
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TimingRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aaj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aas
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aay
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct abk
    {
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        internal struct _Bxty
        {
            private byte m_value;
        }
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct adn
    {
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        internal struct _Bxty
        {
            private byte m_value;
        }
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct adq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct adr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aeb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct aeg
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct apw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ask
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct atj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct azb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct bns
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cbb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cbd
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cbf
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cbh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cbj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cbl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct cbn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct gj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct hr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ij
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ik
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct il
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct im
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct jy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct kg
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct xu
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ys
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct yw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct yx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct yz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct za
    {
        private byte m_value;
    }
}

namespace u
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace w
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace x
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace y
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace z
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

// Native namespaces that the wrappers import and that hold no type here.
namespace Jaltevio_.Charts { }
namespace Jaltevio_.Drawing.ThreeD { }
namespace Jaltevio_.Geometry.TwoD.Template { }
namespace Jaltevio_.Interop.Template { }
namespace Jaltevio.Interop.Native_ { }
namespace grid.tomo { }
