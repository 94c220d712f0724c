/*
 * Typed view of a SafeProxyHandle: Proxy reinterprets the stored Handle as a BufferState pointer
 * for PointProperties.
 */
using Jaltevio.Drawing;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;

namespace Jaltevio.Interop.Template
{
    internal class PointPropertiesHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.BufferState* Proxy() { return (global::Jaltevio.Interop.Template.BufferState*)Handle; }
    }
}
