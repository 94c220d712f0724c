/*
 * Safe handle whose Proxy method reinterprets the stored Handle as a CacheMap pointer, without
 * checks, for CenterProperties.
 */
using Jaltevio.Interop;
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.System.Template;

namespace Jaltevio.Interop.Template
{
	internal class CenterPropertiesProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.CacheMap* Proxy() { return (global::Jaltevio.Interop.Template.CacheMap*)Handle; }
	}
}
