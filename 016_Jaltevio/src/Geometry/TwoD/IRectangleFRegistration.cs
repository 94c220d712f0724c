/*
 * An internal IConversionRegistration implementation that declares no members of its own.
 */
namespace Jaltevio.Geometry.TwoD
{

    internal class IRectangleFRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}
