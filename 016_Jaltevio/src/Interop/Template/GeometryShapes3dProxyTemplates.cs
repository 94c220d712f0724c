/*
 * Reads a SafeProxyHandle's raw Handle as a NativeInteropRecord14 pointer, and declares the empty
 * IChainFRegistration marker.
 */
using Jaltevio.Interop;
using Jaltevio.Interop.Template;

namespace Jaltevio.Interop.Template
{
	internal class ShapeProxyHandle8 : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.NativeInteropRecord14* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord14*)Handle; }
	}
}

namespace Jaltevio.Geometry.ThreeD
{
	internal class IChainFRegistration : IConversionRegistration
	{
	}
}
