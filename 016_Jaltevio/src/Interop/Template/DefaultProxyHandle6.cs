/*
 * Wraps a proxy handle so that its raw Handle can be read as a pointer to a FrameHeader, the form
 * ExtendedPropertyDictionary uses when it connects native notifications.
 */
using Jaltevio.Interop;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Management;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Meta.Numerics.Statistics;
using System.Drawing.Design;
using Jaltevio_.System.Template;
namespace Jaltevio.Interop.Template
{
    internal class DefaultProxyHandle6 : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.FrameHeader* Proxy() { return (global::Jaltevio.Interop.Template.FrameHeader*)Handle; }

        public DefaultProxyHandle6()
        {
        }

    }
}
