/*
 * Typed view of a SafeProxyHandle: Proxy reinterprets the stored Handle as a
 * NativeTemplateRecord11 pointer for the PointFCollection interop calls.
 */
using Jaltevio.Drawing;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Interop.Template
{
    internal class PointFCollectionHandle : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord11* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord11*)Handle; }
    }
}
