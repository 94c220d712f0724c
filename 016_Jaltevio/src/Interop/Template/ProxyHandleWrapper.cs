/*
 * Adds a typed accessor to SafeProxyHandle: Proxy() reinterprets the raw Handle as a
 * NativeTemplateRecord13 pointer, which CoordinatesCollection passes to its native event hooks and
 * returns from GetProxy.
 */
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio_.System.Template;
using Jaltevio.System.Collections;
namespace Jaltevio.Interop.Template
{
    internal class ProxyHandleWrapper : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord13* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord13*)Handle; }
        public ProxyHandleWrapper()
        : base()
        {}
    }
}
