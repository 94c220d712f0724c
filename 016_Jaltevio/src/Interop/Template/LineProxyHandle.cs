/*
 * Casts a SafeProxyHandle's raw Handle to the NativeInteropRecord17 pointer that line shapes pass
 * to native calls.
 */
using Jaltevio.Interop;
using Jaltevio.Interop.Template;

namespace Jaltevio.Interop.Template
{
	internal class LineProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.NativeInteropRecord17* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord17*)Handle; }
	}
}
