/*
 * Declares an empty IConversionRegistration with only a public parameterless constructor.
 */
namespace Jaltevio.Geometry
{
    internal class IShapeCollectionRegistration : Jaltevio.Interop.IConversionRegistration
    {
        public IShapeCollectionRegistration()
        {
        }
    }
}
