/*
 * Provides UniformFormatHandle, whose Proxy returns the stored handle cast to a StreamChunk
 * pointer, and an empty Uniform_IFormatRegistration class.
 */
using System.Runtime.ExceptionServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;

namespace Jaltevio.Interop.Template
{
	internal class UniformFormatHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.StreamChunk* Proxy() { return (global::Jaltevio.Interop.Template.StreamChunk*)Handle; }
	}
}

namespace Jaltevio.Images
{
	internal class Uniform_IFormatRegistration : Jaltevio.Interop.IConversionRegistration
	{
	}
}
