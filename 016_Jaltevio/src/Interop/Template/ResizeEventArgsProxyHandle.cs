/*
 * Typed handle for ResizeEventArgs' proxy; Proxy reinterprets the stored Handle as NativeBlock44*.
 */
namespace Jaltevio.Interop.Template
{
	internal class ResizeEventArgsProxyHandle : SafeProxyHandle
	{
	    /// <summary>
	    /// A null Handle is returned as a null pointer, unchecked.
	    /// </summary>
	    internal unsafe global::Jaltevio.Interop.Template.NativeBlock44* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock44*)Handle; }
		public ResizeEventArgsProxyHandle()
		{
		}
	}
}
