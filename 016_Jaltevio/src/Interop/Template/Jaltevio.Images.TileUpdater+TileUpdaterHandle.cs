/*
 * Provides TileUpdaterHandle, whose Proxy returns the stored handle cast to a NativeBlock092
 * pointer, and an empty ITileUpdaterRegistration class.
 */
using System.Runtime.ExceptionServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;

namespace Jaltevio.Interop.Template
{
	internal class TileUpdaterHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeBlock092* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock092*)Handle; }
	}
}

namespace Jaltevio.Images
{
	internal class ITileUpdaterRegistration : Jaltevio.Interop.IConversionRegistration
	{
	}
}
