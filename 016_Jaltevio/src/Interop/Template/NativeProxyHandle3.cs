/*
 * Wraps a proxy handle and exposes its raw Handle as a typed NativeInteropRecord06 pointer.
 */
using System.Drawing.Design;
using System.Runtime.CompilerServices;

namespace Jaltevio.Interop.Template
{
    internal class NativeProxyHandle3 : SafeProxyHandle
    {
        internal unsafe global::NativeInteropRecord06* Proxy() { return (global::NativeInteropRecord06*)Handle; }
        public NativeProxyHandle3()
        {
        }
    }
}
