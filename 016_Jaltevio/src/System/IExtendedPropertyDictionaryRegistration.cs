/*
 * Declares an internal registration type derived from IConversionRegistration that adds no members
 * beyond an empty parameterless constructor.
 */
using Jaltevio;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Management;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Jaltevio.System
{
    internal class IExtendedPropertyDictionaryRegistration : Jaltevio.Interop.IConversionRegistration
    {
        public IExtendedPropertyDictionaryRegistration()
        {
        }

    }
}
