/*
 * Specializes the safe proxy handle so its stored Handle can be read back, by a plain cast, as a
 * typed native block pointer.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace Jaltevio.Interop.Template
{
	internal class NativeProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.TemplateBlockA* Proxy() { return (global::Jaltevio.Interop.Template.TemplateBlockA*)Handle; }
		public NativeProxyHandle()
		{
		}
	}
}
