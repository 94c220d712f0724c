/*
 * Declares an empty conversion registration for the ellipsoid interface. Alongside it is the
 * handle type held by ProxiedSolidShape3D, whose Proxy() reads the raw Handle as a
 * NativeInteropRecord16 pointer.
 */
namespace Jaltevio.Geometry.ThreeD
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.Serialization;

internal class IEllipsoidFRegistration : global::Jaltevio.Interop.IConversionRegistration
{
    public IEllipsoidFRegistration()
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
    /// Adds no state to SafeProxyHandle, only that typed accessor.
    /// </summary>
    internal class SolidShapeProxyHandle :
        SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.NativeInteropRecord16* Proxy() { return (global::Jaltevio.Interop.NativeInteropRecord16*)Handle; }
        public SolidShapeProxyHandle()
        {
        }
    }
}
