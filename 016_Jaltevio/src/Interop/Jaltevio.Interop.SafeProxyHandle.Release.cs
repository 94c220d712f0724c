using System;

namespace Jaltevio.Interop;

/// <summary>
/// A zero handle holds no proxy. The proxy block belongs to the native object it binds, so
/// releasing the handle only lets go of the pointer.
/// </summary>
public partial class SafeProxyHandle
{
    public override bool IsInvalid
    {
        get
        {
            return handle == IntPtr.Zero;
        }
    }

    protected override bool ReleaseHandle()
    {
        handle = IntPtr.Zero;
        return true;
    }
}
