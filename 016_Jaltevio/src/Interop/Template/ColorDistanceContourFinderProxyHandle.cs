/*
 * Safe handle whose Proxy method returns the stored Handle cast to a NativeBlock59 pointer,
 * without any null check.
 */
using Jaltevio.Interop;
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.System.Template;

namespace Jaltevio.Interop.Template
{
	internal class ColorDistanceContourFinderProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeBlock59* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock59*)Handle; }
	}
}
