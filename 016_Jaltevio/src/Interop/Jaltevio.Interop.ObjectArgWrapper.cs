/*
 * Pairs an object argument with a wrapUnknown flag, which the one-argument constructor leaves
 * false.
 */
using System.Runtime.InteropServices;

namespace Jaltevio.Interop;

internal struct ObjectArgWrapper
{
    public object m_object;

    public bool m_wrapUnknown;

    public ObjectArgWrapper(object @object, [MarshalAs(UnmanagedType.U1)] bool wrapUnknown)
    {
        m_object = @object;
        m_wrapUnknown = wrapUnknown;
    }

    public ObjectArgWrapper(object @object)
    {
        m_object = @object;
        m_wrapUnknown = false;
    }
}
