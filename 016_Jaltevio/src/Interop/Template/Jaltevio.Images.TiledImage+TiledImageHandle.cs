/*
 * Provides TiledImageHandle, whose Proxy returns the stored handle cast to a StreamInfo pointer,
 * and an empty ITiledImageRegistration class.
 */
using System.Runtime.ExceptionServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;

namespace Jaltevio.Interop.Template
{
	internal class TiledImageHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.StreamInfo* Proxy() { return (global::Jaltevio.Interop.Template.StreamInfo*)Handle; }
	}
}

namespace Jaltevio.Images
{
	internal class ITiledImageRegistration : Jaltevio.Interop.IConversionRegistration
	{
	}
}
