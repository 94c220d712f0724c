namespace Jaltevio.Interop
{
	namespace Template
	{
		/// <summary>Represents a safe handle to a native proxy.</summary>
		internal class NativeProxyHandle : SafeProxyHandle
		{
		    internal unsafe global::Jaltevio.Interop.Template.TemplateBlockA* Proxy() { return (global::Jaltevio.Interop.Template.TemplateBlockA*)Handle; }
			/// <summary>
			/// Starts empty; the handle is filled elsewhere.
			/// </summary>
			public NativeProxyHandle()
			{
			}
		}
	}
}
