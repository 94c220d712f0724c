namespace Jaltevio.Interop
{
	namespace Template
	{
		/// <summary>Represents a safe handle to a native proxy.</summary>
		internal class NativeProxyHandle : SafeProxyHandle
		{
			/// <summary>
			/// Starts empty; the handle is filled elsewhere.
			/// </summary>
			public NativeProxyHandle()
			{
			}
		}
	}
}
