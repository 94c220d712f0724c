// SafeProxyHandle<T>::Proxy() of the C++/CLI wrappers: the handle's native pointer, read as the
// proxy type of the wrapper that holds it. A typed handle with its own Proxy() hides this one; the
// others convert through SafeProxyPointer, whose conversions to each proxy type stand beside the
// wrappers that read them (see 016's SafeProxyHandle.Proxy.cs).
using Jaltevio.Interop;

internal static class SafeProxyHandleExtensions
{
	internal static unsafe SafeProxyPointer Proxy(this SafeProxyHandle handle)
	{
		return new SafeProxyPointer(handle.Handle);
	}
}

internal unsafe partial struct SafeProxyPointer
{
	private readonly void* m_pointer;

	internal SafeProxyPointer(void* pointer)
	{
		m_pointer = pointer;
	}
}
