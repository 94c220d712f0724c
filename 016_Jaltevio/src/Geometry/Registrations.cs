/*
 * Declares two empty internal conversion-registration classes for the geometry types.
 */
namespace Jaltevio.Geometry
{
    internal class IStructuringElementRegistration : global::Jaltevio . Interop.IConversionRegistration
    {
    }

    internal class IWeightedCoordinatesRegistration : global::Jaltevio . Interop.IConversionRegistration
    {
    }
}
