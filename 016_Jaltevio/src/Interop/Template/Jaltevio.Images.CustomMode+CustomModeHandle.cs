/*
 * Provides CustomModeHandle, whose Proxy casts the stored handle to a HandleMap pointer, and an
 * empty ICustomModeRegistration class.
 */
using System.Runtime.ExceptionServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;

namespace Jaltevio.Interop.Template
{
	internal class CustomModeHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.HandleMap* Proxy() { return (global::Jaltevio.Interop.Template.HandleMap*)Handle; }
	}
}

namespace Jaltevio.Images.Capture
{
	internal class ICustomModeRegistration : Jaltevio.Interop.IConversionRegistration
	{
	}
}
