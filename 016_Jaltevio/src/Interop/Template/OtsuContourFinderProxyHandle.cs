/*
 * Safe handle whose Proxy method reinterprets the stored Handle as a NativeBlock60 pointer,
 * without checks, for OtsuContourFinder.
 */
using Jaltevio.Interop;
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.System.Template;

namespace Jaltevio.Interop.Template
{
	internal class OtsuContourFinderProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeBlock60* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock60*)Handle; }
	}
}
