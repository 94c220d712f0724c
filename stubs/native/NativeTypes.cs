// Stand-in of the native engine: the native types that the core's wrappers use through pointers,
// as opaque blocks of the size the code allocates and frees for them (else minimal). No engine behind them.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public partial struct Handle
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 160)]
[NativeCppClass]
public partial struct NativeInteropRecord06
{
    private long m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
public partial struct PropertyChangedEventTarget
{
    private long m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public partial struct ReservedCookie
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public partial struct ReservedFlags
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public partial struct ReservedMarker
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public partial struct ReservedOffset
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public partial struct ReservedPointer
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public partial struct ReservedSeal
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public partial struct ReservedStamp
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public partial struct ReservedToken
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public partial struct Token
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public partial struct bda
{
    private byte m_value;
}
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public partial struct bdb
{
    private byte m_value;
}

namespace Jaltevio.Images
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock160
    {
        private byte m_value;
    }
}

namespace Jaltevio.Interop
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord01
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord02
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeInteropRecord03
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord04
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord05
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeInteropRecord07
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeInteropRecord08
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeInteropRecord12
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord13
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord14
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord15
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord16
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord17
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord18
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord21
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord23
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord24
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord25
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord26
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord27
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord28
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord29
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord30
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord32
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord35
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord36
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ObjectWrapper
    {
        private byte m_value;
    }
}

namespace Jaltevio.Interop.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct BalancedErrorRateNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct BalancedMeanSquareErrorNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct BesselJProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct BesselKProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct BestDatasNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block40A01
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48A06
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48Part11
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48Part12
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48Part13
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48Part14
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48Part30
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48Part31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48Part34
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48Part35
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block8Part06
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block8Part34
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block8Part50
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block8Part56
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block8Part67
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct BlockChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct BlockDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct BlockEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct BlockHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct BlockInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct BlockLayout
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct BlockMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct BlockState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Bucket
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct BufferChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct BufferDescriptor
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct BufferEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct BufferHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct BufferInfo
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct BufferLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct BufferMap
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct BufferState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct CacheDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct CacheHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct CacheInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct CacheLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct CacheMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct CollectionNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct CubicProxyStruct
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ErrorRateNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct EventArgsNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ExponentialProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct FrameChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct FrameDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct FrameEntry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct FrameHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct FrameInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct FrameLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct FrameMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct FrameState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct GaussianProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct GeneratorNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct HandleChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct HandleDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct HandleEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct HandleHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct HandleInfo
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct HandleLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct HandleMap
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct HandleState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct HyperbolicTangentNative
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct IdentityNative
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct IndexChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct IndexDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct IndexEntry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct IndexHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct IndexInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct IndexLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct IndexMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct IndexState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct LayerChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct LayerDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct LayerEntry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct LayerHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct LayerInfo
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct LayerLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct LayerMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct LayerState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct LinearNative
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct MaxEpochCountNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct MaxEpochCountSinceMinCostNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct MaxEpochOfIncreasingCostNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct MeanSquareErrorNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct MinAverageBlockDescentNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct MirrorCursor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct MirrorDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct MirrorKernel
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ModelNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBaseProxy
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
    public partial struct NativeBlock022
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
    public partial struct NativeBlock032
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock04
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock042
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock052
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock06
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock07
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock072
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock08
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock082
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock09
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock092
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock10
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock100
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock101
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock102
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock1022
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock103
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock104
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock105
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock106
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock107
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock108
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock109
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock11
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock110
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock112
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock113
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock114
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock115
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock116
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock117
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock1172
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock118
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock119
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock120
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock121
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock122
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock123
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock124
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock125
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock13
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock132
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock142
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock17
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock20
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock23
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock25
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock28
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock282
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock292
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock302
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock32
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock33
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock332
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock34
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock342
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock35
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock36
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock37
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock38
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock382
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock392
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock402
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock412
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock422
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock43
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock432
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock44
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock442
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock45
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock452
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock46
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock462
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock47
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock472
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock48
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock482
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock49
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock492
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock50
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock51
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock52
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock522
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock53
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock532
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock542
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock55
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock552
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock582
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock59
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock592
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock60
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock602
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock61
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock612
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock62
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock622
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock63
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock632
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock64
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock642
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock65
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock652
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock66
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock662
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock67
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock672
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock68
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock682
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock69
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock692
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock70
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock702
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock71
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock712
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock722
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock732
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock74
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock742
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock75
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock752
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock76
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock762
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock772
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock782
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock79
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock792
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock80
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock81
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock82
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock83
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock832
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock84
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock85
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeBlock852
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock87
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock872
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock88
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock882
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock89
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock90
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock902
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock91
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock92
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock93
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock94
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock95
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock96
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct NativeBlock97
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock98
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock99
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBufferD
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBufferF
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBufferG
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBufferH
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBufferJ
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBufferK
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBufferL
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCell09
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCell22
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCell24
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCell26
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCell28
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCell34
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeDictionary
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeFeatureSelectorProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle192
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle212
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle38
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle45
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle51
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle54
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle57
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle58
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeInteropRecord09
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeInteropRecord10
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeInteropRecord11
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord19
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord20
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord33
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeObject3
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeObject5
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeProxyPointer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeProxyState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeReferenceDatabaseObject
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeRuleCollectionObject
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeRuleObject
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 168)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord01
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord02
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord03
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord04
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord05
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord06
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
    public partial struct NativeTemplateRecord08
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord09
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord10
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord11
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord13
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord14
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord15
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord16
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord17
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord18
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord19
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord20
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord21
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord22
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord23
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord24
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord25
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord26
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord27
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord28
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord29
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord30
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord32
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord33
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord34
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord35
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord36
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord37
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord38
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord39
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord40
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord41
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord42
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord43
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord44
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord45
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord46
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct PageChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct PageDescriptor
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct PageEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct PageHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct PageInfo
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct PageLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct PageMap
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct PageState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct PrimaryRegistry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct PrimaryRelay
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct PrimarySegment
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct PrimarySession
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct PrimarySignal
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ProxyStruct
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct QueueChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct QueueDescriptor
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct QueueEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct QueueHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct QueueInfo
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct QueueLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct QueueMap
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct QueueState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct RecordChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct RecordDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct RecordEntry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct RecordHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct RecordInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct RecordLayout
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct RecordMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct RecordState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct RouteChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct RouteDescriptor
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct RouteEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct RouteHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct RouteInfo
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct RouteLayout
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct RouteMap
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct RouteState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SecondaryLedger
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SecondaryManifest
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SecondaryMarker
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ShadowKernel
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ShadowLedger
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SigmoidNative
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SinusCardinalProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SlotChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct SlotDescriptor
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SlotEntry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SlotHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SlotInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SlotLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SlotMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SlotState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SphericalProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct StagingIndex
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct StagingLedger
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct StagingManifest
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct StagingMarker
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct StagingNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct StorerNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct StreamChunk
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct StreamDescriptor
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct StreamEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct StreamHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct StreamInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct StreamLayout
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct StreamMap
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct StreamState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TableChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TableDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TableEntry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct TableHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TableInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TableLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TableMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TableState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TemplateBlockA
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TemplateBlockB
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TemplateBlockC
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TemplateBlockD
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TemplateSmallBlockA
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TemplateSmallBlockB
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TemplateSmallBlockC
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TemplateSmallBlockD
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ThresholdNative
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    public partial struct Ticket
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TokenChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TokenDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct TokenEntry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct TokenHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TokenInfo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TokenLayout
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TokenMap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 160)]
    [NativeCppClass]
    public partial struct TokenState
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct UndoableActionWrapper
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct VariogramNativeProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bey
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bgb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct coc
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct gua
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct gud
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct gue
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct wq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct yb
    {
        private byte m_value;
    }
}

namespace Jaltevio.Math.Classification
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ClassificationBufferA
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ClassificationBufferE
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
    public partial struct NeuralBufferD
    {
        private byte m_value;
    }
}

namespace Jaltevio.System.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block8Part04
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block8Part44
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeAttributeDescriptor
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCell03
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCell12
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCell14
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeReaderSource
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeTracingEventArgs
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
    public partial struct Color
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
    public partial struct CacheChunk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct CacheEntry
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
    public partial struct DoubleRecord16
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DoubleRecord32
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DoubleRecordPair16
    {
        private byte m_value;
    }
    public enum FillStyleEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct FloatRecord16
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct FloatRecord8
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct FloatRecordPair8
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
    public partial struct IntBlock8
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct IntRecord16
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct IntRecord8
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct IntRecordPair8
    {
        private byte m_value;
    }
    public enum LineStyleEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Marker
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock012
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock12
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock16
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock18
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock192
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock202
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock212
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock222
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock232
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock242
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock252
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock262
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock27
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock272
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock29
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock30
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeTemplateRecord12
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeWord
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
    public partial struct bpa
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cob
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct dob
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Geometry
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Axes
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
    public partial struct BBFAffineMatchingOptions
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DAMatchingOptions
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DAMatchingResults
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct OpticalFlowMatchingOptions
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Images.Reconstruction
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct MultiFocusFromResiduesOptions
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct MultiFocusFromSharpnessOptions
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
    public partial struct DeviceFacetWrapper
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct IProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ImageSourceEventProxy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ImageSourceWrapper
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct VideoCameraWrapper
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct VideoPlayerWrapper
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Interop.IO.Preview
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct PreviewExtendedPropertiesGeneratorWrapper
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ThumbnailsGeneratorWrapper
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Math
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Moments
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Math.Classification
{
    public enum BinaryClassifierCombinationMethodEnumTag
    {
    }
    public enum FeatureSelectorEventTypeEnum : byte
    {
    }
    public enum MOCAGeneratorEventTypeEnum : byte
    {
    }
}

namespace Jaltevio_.Math.Classification.FuzzyLogic
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block40Part01
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct CacheState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct MirrorHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct MirrorIndex
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock152
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock162
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock172
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock182
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock24
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock312
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock322
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock352
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock362
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock372
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock39
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock77
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock78
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock812
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock822
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock842
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock86
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCopyBlock1
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCopyBlock2
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCopyBlock3
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCopyBlock4
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCopyBlock5
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCopyBlock6
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeObjectVector
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct PrimaryVector
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ReservedCounter
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ReservedHandle
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SecondaryBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SecondaryRegistry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SecondaryRelay
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SecondarySegment
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SecondarySession
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SecondarySignal
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SecondarySpool
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct StagingHandle
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct StagingToken
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct StagingVector
    {
        private byte m_value;
    }
    public enum VariableTypeEnumTag
    {
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct WindowSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct XmlBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct XmlHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct XmlNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct XmlRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct XmlSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct YieldHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct YieldRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ZoneBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ZoneRecord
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
    public partial struct Key
    {
        private byte m_value;
    }
}

namespace Jaltevio_.ObjectSets.Matching
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DescriptorMatchingOptions
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DescriptorMatchingResults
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
    public partial struct TreeSkeletonOptions
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    public partial struct Any
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DateTime
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct EventTarget
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Interface
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    public partial struct LIString
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeKey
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
    public partial struct Type
    {
        private long m_value;
    }
}

namespace Jaltevio_.System.Collections
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeObject
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Collections.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord22
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Detail
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct AnyHolderBase
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DetailBucket
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DetailBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DetailContext
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DetailCounter
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DetailFrame
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DetailGroup
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DetailHandle
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DetailLength
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DetailLink
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DetailOffset
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DetailScope
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DetailState
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct DetailToken
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aab
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aba
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ald
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ale
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct alf
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct all
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct arn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct arp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct arq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bso
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bsp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bug
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct caa
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cej
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cep
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cih
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct far
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct gfz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ggw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ggx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct iy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct iz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ja
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Functions.Detail
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Implementation
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Functions.Template.aai
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Implementation
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Functions.Template.agr
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Implementation
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Functions.Template.zo
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Implementation
    {
        private byte m_value;
    }
}

namespace Jaltevio_.System.Template
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct AudioBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct AudioHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct AudioNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct AudioRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct AudioSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48A01
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct Block48A02
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct Block48A04
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48A07
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48A08
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48A13
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48A30
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48A31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48A32
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48A33
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48A34
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48A35
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48A36
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48A37
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48A38
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48A39
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48A40
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48A41
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct Block48Part07
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct Block48Part08
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct Block48Part09
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct Block48Part10
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct Block48Part15
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct Block48Part16
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48Part18
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48Part19
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48Part20
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48Part21
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block48Part23
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct Block48Part26
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct Block48Part32
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct Block48Part33
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct Block48Part36
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct Block48Part37
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block72A04
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block72A24
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block8Part05
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block8Part09
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block8Part31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block8Part33
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block8Part37
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block8Part39
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Block8Part48
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ColorHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ColorRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct GlyphBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct GlyphHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct GlyphNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct GlyphRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct GlyphSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct HeapBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct HeapHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct HeapRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Ledger
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct LedgerBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct LedgerRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct MeshBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct MeshNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct MeshSlot
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct MirrorBuffer
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct MirrorCache
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct MirrorEnvelope
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct MirrorFrame
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct MirrorJournal
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct MirrorPacket
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct MirrorQueue
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct MirrorSignal
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct MirrorSpool
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBitmapReaderCollection
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock01
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock14
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock15
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCell01
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCell05
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCell18
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCell20
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCell36
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCollection
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeCollection2
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeColorDistance
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeColorSpace
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle023
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle043
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle063
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle132
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle172
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle202
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle27
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle29
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle33
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle36
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    public partial struct NativeHandle39
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    public partial struct NativeHandle40
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    public partial struct NativeHandle42
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    public partial struct NativeHandle43
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle47
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle50
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle61
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle63
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle65
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle69
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle71
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle72
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle74
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeHandle77
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord31
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeInteropRecord34
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeMultiResolutionObject
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeObject2
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeObject4
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativePropertyChangedArgs
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativePropertyChangingArgs
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeUnit
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeUnitCollection
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeWriterCollection
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NetworkBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct NetworkHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NetworkNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NetworkRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NetworkSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct OffsetBuffer
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct OffsetHeader
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct OffsetNode
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct OffsetRecord
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct OffsetSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct PacketBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct PacketHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct PacketRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct PrimarySpool
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct PrimaryToken
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct QueueBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct QueueNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct QueueSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct RouteBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct RouteRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SecondaryHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SecondaryIndex
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SecondaryJournal
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SecondaryKernel
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SecondaryNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SecondaryQueue
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SecondaryToken
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SecondaryVector
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SensorBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SensorHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SensorNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SensorRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SensorSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ShadowManifest
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ShadowMarker
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ShadowNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ShadowPacket
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ShadowQueue
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ShadowRegistry
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ShadowRelay
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ShadowSegment
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ShadowSession
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ShadowSignal
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ShadowSpool
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ShadowToken
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ShadowVector
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct StagingBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct StagingCache
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct StagingJournal
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct StagingKernel
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct StagingPacket
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct StagingQueue
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct StagingRegistry
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct StagingRelay
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct StagingSegment
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct StagingSession
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TimerHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TimerNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TimerSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct UnmanagedCollection
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct UnmanagedMeasurer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct UnmanagedMeasurerSource
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct UnmanagedObject
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct UnmanagedProfile
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct UnmanagedStringCollection
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct UploadHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct UploadRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct UploadSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct VectorHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct VectorNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct VectorSlot
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct WindowBuffer
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct WindowHeader
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct WindowNode
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct WindowRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct ZoneNode
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    public partial struct ZoneSlot
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aah
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aan
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aao
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct abb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct abm
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct abz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct agw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct agx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct agy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct beo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bfd
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bgh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct blm
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct blt
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct btm
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct btn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bwk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bwl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct byi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct byj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bze
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bzf
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cao
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cpy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct kd
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct xl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct yj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct yv
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct zt
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct zu
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct zv
    {
        private byte m_value;
    }
}

namespace Jaltevio_.Windows
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct IKeyEvents
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct IMouseEvents
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 152)]
    [NativeCppClass]
    public partial struct InputEvent
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    public partial struct InputState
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
    public partial struct Blob16Slot91
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Blob16Slot93
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Blob8Slot100
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Blob8Slot105
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct FixedBlock119
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock130
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock26
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock41
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock42
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock54
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock56
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock57
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativeBlock58
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct NativePointArray
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Opaque24Block47
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Opaque32Block43
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct Opaque32Block44
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    [NativeCppClass]
    public partial struct UnmanagedTypeTable
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct _Container_base0
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct _Container_base12
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct _Iterator_base12
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct abh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct afg
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct agd
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct agu
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aio
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aix
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aiy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aiz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aja
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ajb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ajm
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ajn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ajr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ajs
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ajt
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aju
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ajv
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct alq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct amk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct amp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ank
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct anl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct anm
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ann
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ano
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aoc
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aoe
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aof
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aog
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aoh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aoi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aok
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aom
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aoo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aoq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct atu
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct atw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aum
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct auo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aup
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct auq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct avi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct azn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct azu
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bco
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bdg
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bdz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct beb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 144)]
    [NativeCppClass]
    public partial struct bed
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct beh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bej
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bgr
    {
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        public partial struct _Bxty
        {
            private byte m_value;
        }
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bgz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bha
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bhb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bhc
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bhi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bio
    {
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        public partial struct _Bxty
        {
            private byte m_value;
        }
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bis
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bkr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bkt
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bkv
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bkx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bkz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bom
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    public partial struct bpi
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bqr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bsa
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bto
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct btq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bts
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bum
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct buo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bvj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bvk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bvl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bvx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bwz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct byk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cgd
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cge
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cgf
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cgg
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cgh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cgi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cgj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ckp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cly
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct diy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct dja
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fam
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fgm
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fik
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fom
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct foo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct foq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fos
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fou
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fov
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fpc
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fpe
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fpi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fpo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fpp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fpq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fpr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fpt
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fpu
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fpv
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fpw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fpx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct frh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fsw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fsx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fsy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fsz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct fta
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ftb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ftc
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    public partial struct locale
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct su
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct tp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct vj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct vk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct vl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct vn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct vo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct vr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct vy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct we
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct wf
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct wg
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct wh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct wi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct wl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct wn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct wo
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct xa
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    public partial struct xb
    {
        private long m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct xi
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    public partial struct yn
    {
        private long m_value;
    }
}

namespace aa
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ab
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ac
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ae
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace af
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ag
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ah
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ai
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace aj
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ak
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace al
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace an
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ap
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ar
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace au
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace aw
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ay
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bb
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bc
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bd
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bf
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bg
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace boost
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bef
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct tw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct tx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct uj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct uq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ur
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ve
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct yu
    {
        private byte m_value;
    }
}

namespace boost.detail
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ack
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bhp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct sp_counted_base
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct tr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ul
    {
        private byte m_value;
    }
}

namespace boost.filesystem
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct directory_iterator
    {
        private byte m_value;
    }
}

namespace boost.filesystem.detail
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct dir_itr_imp
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct recur_dir_itr_imp
    {
        private byte m_value;
    }
}

namespace boost.io.detail
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct vh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct wb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct yr
    {
        private byte m_value;
    }
}

namespace boost.optional_detail
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bee
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct uk
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct vf
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct yt
    {
        private byte m_value;
    }
}

namespace boost.tuples
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bma
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bmb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bnv
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bnw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct boc
    {
        private byte m_value;
    }
}

namespace bp
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bs
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bu
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bv
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bw
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace bz
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace c
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ca
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace cn
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace cq
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace cr
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ct
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace cw
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace d
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace db
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dc
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dd
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dg
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dm
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dr
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ds
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dt
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dv
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dw
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace dz
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace e
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ef
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace eg
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ei
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace em
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace eo
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ey
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ez
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace f
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fb
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fd
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fh
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fi
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fn
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fq
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fr
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace fs
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace g
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gc
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gd
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gl
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gp
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gr
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gw
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gy
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace gz
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace h
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ha
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace he
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hf
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hk
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hl
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hs
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ht
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hu
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hy
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace hz
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace i
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace ij
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace im
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace iw
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace iy
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace iz
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace j
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace l
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace m
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace msclr.interop.details
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aap
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct abj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ahn
    {
        private byte m_value;
    }
}

namespace n
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace o
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace p
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace q
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct HandleWrapper
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SizedRecord120
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SizedRecord121
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SizedRecord126
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SizedRecord127
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SizedRecord131
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct SizedRecord133
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct TimingRecord
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aaj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aas
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aay
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct abk
    {
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        public partial struct _Bxty
        {
            private byte m_value;
        }
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct adn
    {
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        public partial struct _Bxty
        {
            private byte m_value;
        }
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct adq
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct adr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aeb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct aeg
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct apw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ask
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct atj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct azb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct bns
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cbb
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cbd
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cbf
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cbh
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cbj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cbl
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct cbn
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct gj
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct hr
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ij
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ik
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct il
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct im
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct jy
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct kg
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct xu
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct ys
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct yw
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct yx
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct yz
    {
        private byte m_value;
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct za
    {
        private byte m_value;
    }
}

namespace u
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace w
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace x
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace y
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
    {
        private byte m_value;
    }
}

namespace z
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    public partial struct __clr_placement_new_t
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
