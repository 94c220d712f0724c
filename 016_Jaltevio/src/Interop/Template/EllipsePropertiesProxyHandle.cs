/*
 * Safe handle whose Proxy method reinterprets the stored Handle as a CacheDescriptor pointer,
 * without checks, for EllipseProperties.
 */
using Jaltevio.Interop;
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.System.Template;

namespace Jaltevio.Interop.Template
{
	internal class EllipsePropertiesProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.CacheDescriptor* Proxy() { return (global::Jaltevio.Interop.Template.CacheDescriptor*)Handle; }
	}
}
