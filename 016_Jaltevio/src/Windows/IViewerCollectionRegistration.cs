/*
 * Declares an internal IConversionRegistration implementation that adds nothing beyond a public
 * parameterless constructor.
 */
using Jaltevio.Interop.Template;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Jaltevio.Interop;

namespace Jaltevio.Windows
{
    internal class IViewerCollectionRegistration : IConversionRegistration
    {
        public IViewerCollectionRegistration()
        {
        }
    }
}
