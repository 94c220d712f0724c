/*
 * Provides ModeHandle, whose Proxy reads the stored handle back as a HandleEntry pointer, and an
 * empty IModeRegistration class.
 */
using System.Runtime.ExceptionServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;

namespace Jaltevio.Interop.Template
{
	internal class ModeHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.HandleEntry* Proxy() { return (global::Jaltevio.Interop.Template.HandleEntry*)Handle; }
	}
}

namespace Jaltevio.Images.Capture
{
	internal class IModeRegistration : Jaltevio.Interop.IConversionRegistration
	{
	}
}
