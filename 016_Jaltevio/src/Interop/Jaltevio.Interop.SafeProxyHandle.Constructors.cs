using System;

namespace Jaltevio.Interop;

public partial class SafeProxyHandle
{
    /// <summary>
    /// A handle of one native proxy type, named by its number; the handle starts empty.
    /// </summary>
    internal SafeProxyHandle(int proxyType, bool ownsHandle)
        : base(IntPtr.Zero, ownsHandle)
    {
    }

    /// <summary>
    /// A handle tagged with the native type name of the object it binds; the handle starts empty.
    /// </summary>
    internal SafeProxyHandle(string nativeTypeName)
        : this()
    {
    }
}
