/*
 * Declares an empty conversion registration for the cylinder interface. In the template namespace,
 * it also declares the proxy-handle type held by ProxiedShape3D, which reinterprets its raw Handle
 * as a NativeInteropRecord15 pointer.
 */
namespace Jaltevio.Geometry.ThreeD
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.Serialization;

internal class ICylinderFRegistration : global::Jaltevio.Interop.IConversionRegistration
{
    public ICylinderFRegistration()
    {
    }
}
}

namespace Jaltevio.Interop.Template
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// Adds nothing to SafeProxyHandle beyond the typed view of Handle.
    /// </summary>
    internal class ShapeProxyHandle6 :
        SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.NativeInteropRecord15* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord15*)Handle; }
        public ShapeProxyHandle6()
        {
        }
    }
}
