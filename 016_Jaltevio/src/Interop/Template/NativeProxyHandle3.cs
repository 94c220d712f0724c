using System.Drawing.Design;
using System.Runtime.CompilerServices;

namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Typed handle that holds the native proxy of an ExtendedProperty.
    /// </summary>
    internal class NativeProxyHandle3 : SafeProxyHandle
    {
        public NativeProxyHandle3()
        {
        }
    }
}
