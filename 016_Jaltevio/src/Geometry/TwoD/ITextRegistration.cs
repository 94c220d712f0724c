/*
 * An internal IConversionRegistration implementation that declares no members of its own.
 */
namespace Jaltevio.Geometry.TwoD
{
    internal class ITextRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}
