/*
 * Declares an IConversionRegistration implementation whose only shown member is an empty public
 * constructor.
 */
namespace Jaltevio.Geometry
{
    internal partial class IShapeSetCollectionRegistration : global::Jaltevio.Interop.IConversionRegistration
    {
        public IShapeSetCollectionRegistration()
        {
        }
    }
}
