// Stand-in of the native engine: the native types that the core's wrappers use through pointers,
// as opaque blocks of the size the code allocates and frees for them (else minimal). No engine behind them.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public struct Handle
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 160)]
[NativeCppClass]
public struct NativeInteropRecord06
{
    private long m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
public struct PropertyChangedEventTarget
{
    private long m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public struct ReservedCookie
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public struct ReservedFlags
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public struct ReservedMarker
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public struct ReservedOffset
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public struct ReservedPointer
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public struct ReservedSeal
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public struct ReservedStamp
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public struct ReservedToken
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public struct Token
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public struct bda
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public struct bdb
{
    private byte m_value;
}

namespace Jaltevio.Images
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock160
    {
        private byte m_value;
    }
}

namespace Jaltevio.Interop
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord01
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord02
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeInteropRecord03
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord04
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord05
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeInteropRecord07
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeInteropRecord08
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeInteropRecord12
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord13
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord14
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord15
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord16
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord17
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord18
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord21
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord23
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord24
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord25
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord26
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord27
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord28
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord29
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord30
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord32
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord35
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord36
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ObjectWrapper
    {
        private byte m_value;
    }
}

namespace Jaltevio.Interop.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct BalancedErrorRateNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct BalancedMeanSquareErrorNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct BesselJProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct BesselKProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct BestDatasNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block40A01
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48A06
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48Part11
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48Part12
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48Part13
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48Part14
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48Part30
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48Part31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48Part34
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48Part35
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block8Part06
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block8Part34
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block8Part50
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block8Part56
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block8Part67
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct BlockChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct BlockDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct BlockEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct BlockHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct BlockInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct BlockLayout
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct BlockMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct BlockState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Bucket
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct BufferChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct BufferDescriptor
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct BufferEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct BufferHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct BufferInfo
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct BufferLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct BufferMap
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct BufferState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct CacheDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct CacheHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct CacheInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct CacheLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct CacheMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct CollectionNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct CubicProxyStruct
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ErrorRateNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct EventArgsNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ExponentialProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct FrameChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct FrameDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct FrameEntry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct FrameHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct FrameInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct FrameLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct FrameMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct FrameState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct GaussianProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct GeneratorNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct HandleChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct HandleDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct HandleEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct HandleHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct HandleInfo
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct HandleLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct HandleMap
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct HandleState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct HyperbolicTangentNative
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct IdentityNative
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct IndexChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct IndexDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct IndexEntry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct IndexHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct IndexInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct IndexLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct IndexMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct IndexState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct LayerChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct LayerDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct LayerEntry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct LayerHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct LayerInfo
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct LayerLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct LayerMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct LayerState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct LinearNative
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct MaxEpochCountNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct MaxEpochCountSinceMinCostNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct MaxEpochOfIncreasingCostNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct MeanSquareErrorNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct MinAverageBlockDescentNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct MirrorCursor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct MirrorDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct MirrorKernel
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ModelNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBaseProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock02
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock022
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock03
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock032
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock04
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock042
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock052
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock06
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock07
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock072
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock08
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock082
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock09
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock092
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock10
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock100
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock101
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock102
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock1022
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock103
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock104
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock105
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock106
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock107
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock108
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock109
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock11
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock110
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock112
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock113
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock114
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock115
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock116
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock117
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock1172
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock118
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock119
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock120
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock121
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock122
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock123
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock124
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock125
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock13
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock132
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock142
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock17
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock20
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock23
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock25
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock28
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock282
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock292
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock302
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock32
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock33
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock332
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock34
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock342
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock35
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock36
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock37
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock38
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock382
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock392
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock402
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock412
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock422
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock43
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock432
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock44
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock442
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock45
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock452
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock46
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock462
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock47
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock472
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock48
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock482
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock49
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock492
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock50
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock51
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock52
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock522
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock53
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock532
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock542
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock55
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock552
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock582
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock59
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock592
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock60
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock602
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock61
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock612
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock62
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock622
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock63
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock632
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock64
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock642
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock65
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock652
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock66
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock662
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock67
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock672
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock68
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock682
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock69
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock692
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock70
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock702
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock71
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock712
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock722
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock732
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock74
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock742
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock75
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock752
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock76
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock762
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock772
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock782
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock79
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock792
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock80
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock81
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock82
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock83
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock832
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock84
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock85
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeBlock852
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock87
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock872
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock88
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock882
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock89
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock90
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock902
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock91
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock92
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock93
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock94
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock95
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock96
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct NativeBlock97
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock98
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock99
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBufferD
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBufferF
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBufferG
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBufferH
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBufferJ
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBufferK
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBufferL
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCell09
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCell22
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCell24
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCell26
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCell28
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCell34
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeDictionary
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeFeatureSelectorProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle192
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle212
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle38
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle45
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle51
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle54
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle57
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle58
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeInteropRecord09
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeInteropRecord10
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeInteropRecord11
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord19
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord20
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord33
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeObject3
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeObject5
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeProxyPointer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeProxyState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeReferenceDatabaseObject
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeRuleCollectionObject
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeRuleObject
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 168)]
    [NativeCppClass]
    public struct NativeTemplateRecord01
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeTemplateRecord02
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeTemplateRecord03
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeTemplateRecord04
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeTemplateRecord05
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeTemplateRecord06
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord07
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeTemplateRecord08
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord09
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord10
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord11
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord13
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord14
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeTemplateRecord15
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord16
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeTemplateRecord17
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeTemplateRecord18
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord19
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeTemplateRecord20
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeTemplateRecord21
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord22
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord23
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord24
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord25
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord26
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord27
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeTemplateRecord28
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord29
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord30
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeTemplateRecord31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeTemplateRecord32
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord33
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord34
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeTemplateRecord35
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord36
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeTemplateRecord37
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord38
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord39
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord40
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord41
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord42
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord43
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord44
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord45
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct NativeTemplateRecord46
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct PageChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct PageDescriptor
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct PageEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct PageHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct PageInfo
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct PageLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct PageMap
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct PageState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct PrimaryRegistry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct PrimaryRelay
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct PrimarySegment
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct PrimarySession
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct PrimarySignal
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ProxyStruct
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct QueueChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct QueueDescriptor
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct QueueEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct QueueHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct QueueInfo
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct QueueLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct QueueMap
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct QueueState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct RecordChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct RecordDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct RecordEntry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct RecordHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct RecordInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct RecordLayout
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct RecordMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct RecordState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct RouteChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct RouteDescriptor
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct RouteEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct RouteHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct RouteInfo
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct RouteLayout
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct RouteMap
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct RouteState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SecondaryLedger
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SecondaryManifest
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SecondaryMarker
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ShadowKernel
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ShadowLedger
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SigmoidNative
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SinusCardinalProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SlotChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct SlotDescriptor
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SlotEntry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SlotHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SlotInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SlotLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SlotMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SlotState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SphericalProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct StagingIndex
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct StagingLedger
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct StagingManifest
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct StagingMarker
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct StagingNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct StorerNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct StreamChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct StreamDescriptor
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct StreamEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct StreamHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct StreamInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct StreamLayout
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct StreamMap
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct StreamState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TableChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TableDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TableEntry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct TableHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TableInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TableLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TableMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TableState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TemplateBlockA
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TemplateBlockB
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TemplateBlockC
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TemplateBlockD
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TemplateSmallBlockA
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TemplateSmallBlockB
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TemplateSmallBlockC
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TemplateSmallBlockD
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ThresholdNative
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public struct Ticket
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TokenChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TokenDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct TokenEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct TokenHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TokenInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TokenLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TokenMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public struct TokenState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct UndoableActionWrapper
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct VariogramNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bey
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bgb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct coc
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct gua
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct gud
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct gue
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct wq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct yb
    {
        private byte m_value;
    }
}

namespace Jaltevio.Math.Classification
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ClassificationBufferA
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ClassificationBufferE
    {
        private byte m_value;
    }
}

namespace Jaltevio.NeuralNetworks
{
    public enum BalanceLearnSamplesModeEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NeuralBufferD
    {
        private byte m_value;
    }
}

namespace Jaltevio.System.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block8Part04
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block8Part44
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeAttributeDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCell03
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCell12
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCell14
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeReaderSource
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeTracingEventArgs
    {
        private byte m_value;
    }
}

namespace Jaltevio_.DeepLearning
{
    public enum OutputLayerCategoryEnumTag
    {
    }
}

namespace Jaltevio_.Drawing
{
    public enum AlignmentEnumTag
    {
    }
    public enum ArcDrawingStyleEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Color
    {
        private byte m_value;
    }
    public enum PointSymbolEnumTag
    {
    }
}

namespace Jaltevio_.Drawing.Template
{
    public enum ArrowStyleEnumTag
    {
    }
    public enum BackModeEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct CacheChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct CacheEntry
    {
        private byte m_value;
    }
    public enum ChartTypeEnumTag
    {
    }
    public enum ColorBandEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DoubleRecord16
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DoubleRecord32
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DoubleRecordPair16
    {
        private byte m_value;
    }
    public enum FillStyleEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct FloatRecord16
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct FloatRecord8
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct FloatRecordPair8
    {
        private byte m_value;
    }
    public enum FlyModeEnumTag
    {
    }
    public enum HatchStyleEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct IntBlock8
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct IntRecord16
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct IntRecord8
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct IntRecordPair8
    {
        private byte m_value;
    }
    public enum LineStyleEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Marker
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock012
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock12
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock16
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock18
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock192
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock202
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock212
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock222
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock232
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock242
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock252
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock262
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock27
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock272
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock29
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock30
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeTemplateRecord12
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeWord
    {
        private byte m_value;
    }
    public enum RasterOpEnumTag
    {
    }
    public enum TickLocationEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bpa
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cob
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct dob
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Geometry
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Axes
    {
        private byte m_value;
    }
    public enum PredefinedKernelEnumTag
    {
    }
    public enum PredefinedNgbGraphEnumTag
    {
    }
    public enum PredefinedNgbLUTEnumTag
    {
    }
    public enum PredefinedStructuringElementEnumTag
    {
    }
}

namespace Jaltevio_.Geometry.TwoD
{
    public enum ConnectivityEnumTag
    {
    }
}

namespace Jaltevio_.Images
{
    public enum ImageViewerInterpolationTypeEnumTag
    {
    }
    public enum PaddingTypeEnumTag
    {
    }
}

namespace Jaltevio_.Images.EdgeDetection
{
    public enum EdgeTypeEnumTag
    {
    }
    public enum MorphoGradientTypeEnumTag
    {
    }
}

namespace Jaltevio_.Images.Geometry
{
    public enum InterpolationTypeEnumTag
    {
    }
}

namespace Jaltevio_.Images.Matching
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct BBFAffineMatchingOptions
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DAMatchingOptions
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DAMatchingResults
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct OpticalFlowMatchingOptions
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Images.Reconstruction
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct MultiFocusFromResiduesOptions
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct MultiFocusFromSharpnessOptions
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Images.ThreeD
{
    public enum PredefinedViewEnumTag
    {
    }
    public enum ProjectionTypeEnumTag
    {
    }
}

namespace Jaltevio_.Interop
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DeviceFacetWrapper
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct IProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ImageSourceEventProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ImageSourceWrapper
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct VideoCameraWrapper
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct VideoPlayerWrapper
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Interop.IO.Preview
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct PreviewExtendedPropertiesGeneratorWrapper
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ThumbnailsGeneratorWrapper
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Math
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Moments
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Math.Classification
{
    public enum BinaryClassifierCombinationMethodEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct FeatureSelectorEventTypeEnum
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct MOCAGeneratorEventTypeEnum
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Math.Classification.FuzzyLogic
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block40Part01
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct CacheState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct MirrorHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct MirrorIndex
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock152
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock162
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock172
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock182
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock24
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock312
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock322
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock352
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock362
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock372
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock39
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock77
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock78
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock812
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock822
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock842
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock86
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCopyBlock1
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCopyBlock2
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCopyBlock3
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCopyBlock4
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCopyBlock5
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCopyBlock6
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeObjectVector
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct PrimaryVector
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ReservedCounter
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ReservedHandle
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SecondaryBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SecondaryRegistry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SecondaryRelay
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SecondarySegment
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SecondarySession
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SecondarySignal
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SecondarySpool
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct StagingHandle
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct StagingToken
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct StagingVector
    {
        private byte m_value;
    }
    public enum VariableTypeEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct WindowSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct XmlBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct XmlHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct XmlNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct XmlRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct XmlSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct YieldHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct YieldRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ZoneBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ZoneRecord
    {
        private byte m_value;
    }
}

namespace Jaltevio_.NeuralNetworks.BackPropagation
{
    public enum LearningModeEnumTag
    {
    }
}

namespace Jaltevio_.ObjectSets
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Key
    {
        private byte m_value;
    }
}

namespace Jaltevio_.ObjectSets.Matching
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DescriptorMatchingOptions
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DescriptorMatchingResults
    {
        private byte m_value;
    }
}

namespace Jaltevio_.ObjectSets.Measurements
{
    public enum ChainMeasurementEnumTag
    {
    }
    public enum DescriptorExtractorEnumTag
    {
    }
    public enum FeretShapeMeasurementEnumTag
    {
    }
    public enum LineMeasurementEnumTag
    {
    }
    public enum ProjectionShapeMeasurementEnumTag
    {
    }
    public enum StandardShapeMeasurementEnumTag
    {
    }
    public enum StatisticsEnumTag
    {
    }
    public enum TextureMeasurementEnumTag
    {
    }
}

namespace Jaltevio_.ObjectSets.Points.Generation
{
    public enum KeyPointDetectorEnumTag
    {
    }
}

namespace Jaltevio_.ObjectSets.Rectangles.Generation
{
    public enum SelectiveSearchStrategyEnumTag
    {
    }
}

namespace Jaltevio_.ObjectSets.Skeletons
{
    public enum TipAspectEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TreeSkeletonOptions
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    public struct Any
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DateTime
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct EventTarget
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Interface
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    public struct LIString
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeKey
    {
        private byte m_value;
    }
    public enum NumericTypeEnumTag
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
    public struct Type
    {
        private long m_value;
    }
}

namespace Jaltevio_.System.Collections
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeObject
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Collections.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord22
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Detail
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct AnyHolderBase
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DetailBucket
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DetailBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DetailContext
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DetailCounter
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DetailFrame
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DetailGroup
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DetailHandle
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DetailLength
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DetailLink
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DetailOffset
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DetailScope
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DetailState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct DetailToken
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aab
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aba
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ald
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ale
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct alf
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct all
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct arn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct arp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct arq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bso
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bsp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bug
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct caa
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cej
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cep
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cih
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct far
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct gfz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ggw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ggx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct iy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct iz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ja
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Functions.Detail
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Implementation
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Functions.Template.aai
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Implementation
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Functions.Template.agr
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Implementation
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Functions.Template.zo
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Implementation
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct AudioBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct AudioHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct AudioNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct AudioRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct AudioSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48A01
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct Block48A02
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct Block48A04
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48A07
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48A08
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48A13
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48A30
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48A31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48A32
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48A33
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48A34
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48A35
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48A36
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48A37
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48A38
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48A39
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48A40
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48A41
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct Block48Part07
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct Block48Part08
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct Block48Part09
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct Block48Part10
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct Block48Part15
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct Block48Part16
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48Part18
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48Part19
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48Part20
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48Part21
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block48Part23
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct Block48Part26
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct Block48Part32
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct Block48Part33
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct Block48Part36
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct Block48Part37
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block72A04
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block72A24
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block8Part05
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block8Part09
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block8Part31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block8Part33
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block8Part37
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block8Part39
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Block8Part48
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ColorHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ColorRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct GlyphBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct GlyphHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct GlyphNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct GlyphRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct GlyphSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct HeapBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct HeapHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct HeapRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Ledger
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct LedgerBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct LedgerRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct MeshBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct MeshNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct MeshSlot
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct MirrorBuffer
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct MirrorCache
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct MirrorEnvelope
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct MirrorFrame
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct MirrorJournal
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct MirrorPacket
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct MirrorQueue
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct MirrorSignal
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct MirrorSpool
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBitmapReaderCollection
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock01
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock14
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock15
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCell01
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCell05
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCell18
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCell20
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCell36
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCollection
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeCollection2
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeColorDistance
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeColorSpace
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle023
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle043
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle063
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle132
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle172
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle202
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle27
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle29
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle33
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle36
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    public struct NativeHandle39
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    public struct NativeHandle40
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    public struct NativeHandle42
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    public struct NativeHandle43
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle47
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle50
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle61
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle63
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle65
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle69
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle71
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle72
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle74
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeHandle77
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeInteropRecord34
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeMultiResolutionObject
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeObject2
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeObject4
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativePropertyChangedArgs
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativePropertyChangingArgs
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeUnit
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeUnitCollection
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeWriterCollection
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NetworkBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct NetworkHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NetworkNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NetworkRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NetworkSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct OffsetBuffer
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct OffsetHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct OffsetNode
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct OffsetRecord
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct OffsetSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct PacketBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct PacketHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct PacketRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct PrimarySpool
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct PrimaryToken
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct QueueBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct QueueNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct QueueSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct RouteBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct RouteRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SecondaryHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SecondaryIndex
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SecondaryJournal
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SecondaryKernel
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SecondaryNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SecondaryQueue
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SecondaryToken
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SecondaryVector
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SensorBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SensorHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SensorNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SensorRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SensorSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ShadowManifest
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ShadowMarker
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ShadowNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ShadowPacket
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ShadowQueue
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ShadowRegistry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ShadowRelay
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ShadowSegment
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ShadowSession
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ShadowSignal
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ShadowSpool
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ShadowToken
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ShadowVector
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct StagingBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct StagingCache
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct StagingJournal
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct StagingKernel
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct StagingPacket
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct StagingQueue
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct StagingRegistry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct StagingRelay
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct StagingSegment
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct StagingSession
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TimerHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TimerNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TimerSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct UnmanagedCollection
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct UnmanagedMeasurer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct UnmanagedMeasurerSource
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct UnmanagedObject
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct UnmanagedProfile
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct UnmanagedStringCollection
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct UploadHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct UploadRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct UploadSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct VectorHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct VectorNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct VectorSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct WindowBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct WindowHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct WindowNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct WindowRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct ZoneNode
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public struct ZoneSlot
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aah
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aan
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aao
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct abb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct abm
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct abz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct agw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct agx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct agy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct beo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bfd
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bgh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct blm
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct blt
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct btm
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct btn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bwk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bwl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct byi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct byj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bze
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bzf
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cao
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cpy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct kd
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct xl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct yj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct yv
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct zt
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct zu
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct zv
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Windows
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct IKeyEvents
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct IMouseEvents
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 152)]
    [NativeCppClass]
    public struct InputEvent
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    public struct InputState
    {
        private long m_value;
    }
    public enum MouseButtonEnumTag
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
    public struct Blob16Slot91
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Blob16Slot93
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Blob8Slot100
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Blob8Slot105
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct FixedBlock119
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock130
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock26
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock41
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock42
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock54
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock56
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock57
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativeBlock58
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct NativePointArray
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Opaque24Block47
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Opaque32Block43
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct Opaque32Block44
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    [NativeCppClass]
    public struct UnmanagedTypeTable
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct _Container_base0
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct _Container_base12
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct _Iterator_base12
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct abh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct afg
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct agd
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct agu
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aio
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aix
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aiy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aiz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aja
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ajb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ajm
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ajn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ajr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ajs
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ajt
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aju
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ajv
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct alq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct amk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct amp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ank
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct anl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct anm
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ann
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ano
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aoc
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aoe
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aof
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aog
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aoh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aoi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aok
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aom
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aoo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aoq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct atu
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct atw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aum
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct auo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aup
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct auq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct avi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct azn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct azu
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bco
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bdg
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bdz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct beb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 144)]
    [NativeCppClass]
    public struct bed
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct beh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bej
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bgr
    {
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        public struct _Bxty
        {
            private byte m_value;
        }
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bgz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bha
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bhb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bhc
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bhi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bio
    {
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        public struct _Bxty
        {
            private byte m_value;
        }
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bis
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bkr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bkt
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bkv
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bkx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bkz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bom
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    public struct bpi
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bqr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bsa
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bto
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct btq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bts
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bum
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct buo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bvj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bvk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bvl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bvx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bwz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct byk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cgd
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cge
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cgf
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cgg
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cgh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cgi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cgj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ckp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cly
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct diy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct dja
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fam
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fgm
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fik
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fom
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct foo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct foq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fos
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fou
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fov
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fpc
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fpe
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fpi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fpo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fpp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fpq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fpr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fpt
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fpu
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fpv
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fpw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fpx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct frh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fsw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fsx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fsy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fsz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct fta
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ftb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ftc
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    public struct locale
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct su
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct tp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct vj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct vk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct vl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct vn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct vo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct vr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct vy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct we
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct wf
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct wg
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct wh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct wi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct wl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct wn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct wo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct xa
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    public struct xb
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct xi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    public struct yn
    {
        private long m_value;
    }
}

namespace aa
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ab
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ac
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ae
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace af
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ag
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ah
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ai
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace aj
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ak
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace al
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace an
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ap
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ar
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace au
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace aw
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ay
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bb
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bc
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bd
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bf
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bg
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace boost
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bef
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct tw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct tx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct uj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct uq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ur
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ve
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct yu
    {
        private byte m_value;
    }
}

namespace boost.detail
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ack
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bhp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct sp_counted_base
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct tr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ul
    {
        private byte m_value;
    }
}

namespace boost.filesystem
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct directory_iterator
    {
        private byte m_value;
    }
}

namespace boost.filesystem.detail
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct dir_itr_imp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct recur_dir_itr_imp
    {
        private byte m_value;
    }
}

namespace boost.io.detail
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct vh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct wb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct yr
    {
        private byte m_value;
    }
}

namespace boost.optional_detail
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bee
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct uk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct vf
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct yt
    {
        private byte m_value;
    }
}

namespace boost.tuples
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bma
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bmb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bnv
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bnw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct boc
    {
        private byte m_value;
    }
}

namespace bp
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bs
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bu
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bv
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bw
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bz
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace c
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ca
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace cn
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace cq
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace cr
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ct
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace cw
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace d
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace db
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dc
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dd
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dg
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dm
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dr
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ds
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dt
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dv
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dw
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dz
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace e
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ef
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace eg
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ei
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace em
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace eo
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ey
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ez
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace f
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fb
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fd
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fh
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fi
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fn
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fq
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fr
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fs
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace g
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gc
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gd
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gl
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gp
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gr
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gw
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gy
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gz
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace h
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ha
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace he
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hf
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hk
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hl
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hs
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ht
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hu
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hy
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hz
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace i
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ij
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace im
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace iw
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace iy
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace iz
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace j
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace l
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace m
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace msclr.interop.details
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct abj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ahn
    {
        private byte m_value;
    }
}

namespace n
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace o
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace p
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace q
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct HandleWrapper
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SizedRecord120
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SizedRecord121
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SizedRecord126
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SizedRecord127
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SizedRecord131
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct SizedRecord133
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct TimingRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aaj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aas
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aay
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct abk
    {
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        public struct _Bxty
        {
            private byte m_value;
        }
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct adn
    {
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        public struct _Bxty
        {
            private byte m_value;
        }
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct adq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct adr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aeb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct aeg
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct apw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ask
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct atj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct azb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct bns
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cbb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cbd
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cbf
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cbh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cbj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cbl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct cbn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct gj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct hr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ij
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ik
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct il
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct im
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct jy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct kg
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct xu
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct ys
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct yw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct yx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct yz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct za
    {
        private byte m_value;
    }
}

namespace u
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace w
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace x
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace y
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace z
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public struct __clr_placement_new_t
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
