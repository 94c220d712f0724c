using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// A distinct handle type for this wrapper; it adds no behaviour of its own.
	/// </summary>
	internal class NativeProxyHandle : SafeProxyHandle
	{
		public NativeProxyHandle()
		{
		}
	}
}
