/*
 * Declares an IConversionRegistration implementation whose only shown member is an empty public
 * constructor.
 */
using System.CodeDom.Compiler;

namespace Jaltevio.Geometry.ThreeD
{
    internal partial class IBitmapShapeRegistration : global::Jaltevio.Interop.IConversionRegistration
    {
        public IBitmapShapeRegistration()
        {
        }
    }
}
