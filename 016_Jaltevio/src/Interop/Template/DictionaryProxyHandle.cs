/*
 * SafeProxyHandle whose Proxy() returns the stored Handle cast to a FrameChunk pointer; it adds
 * nothing else.
 */
using Jaltevio.Interop;
using System.Runtime.Versioning;

namespace Jaltevio.Interop.Template;

internal class DictionaryProxyHandle : SafeProxyHandle
{
    internal unsafe global::Jaltevio.Interop.Template.FrameChunk* Proxy() { return (global::Jaltevio.Interop.Template.FrameChunk*)Handle; }
	public DictionaryProxyHandle()
	{
	}
}
