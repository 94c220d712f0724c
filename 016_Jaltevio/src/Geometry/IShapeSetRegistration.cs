/*
 * Empty internal class that implements IConversionRegistration and has only a public parameterless
 * constructor, with no members of its own.
 */
using System.ComponentModel.Composition;
using Jaltevio;
using Jaltevio.Interop;
using Jaltevio.Windows;
using Jaltevio.Drawing;

namespace Jaltevio.Geometry
{
    internal class IShapeSetRegistration : Jaltevio.Interop.IConversionRegistration
    {
        public IShapeSetRegistration()
        {
        }
    }
}
