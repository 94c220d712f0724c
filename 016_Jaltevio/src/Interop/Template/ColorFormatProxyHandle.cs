/*
 * SafeProxyHandle whose Proxy() returns the stored Handle cast to a RecordState pointer; it adds
 * nothing else.
 */
using Jaltevio.Interop;
using System.Runtime.Versioning;

namespace Jaltevio.Interop.Template;

internal class ColorFormatProxyHandle : SafeProxyHandle
{
    internal unsafe global::Jaltevio.Interop.Template.RecordState* Proxy() { return (global::Jaltevio.Interop.Template.RecordState*)Handle; }
	public ColorFormatProxyHandle()
	{
	}
}
