/*
 * Conversion-registration type for Jaltevio.Images.ThreeD that declares no members of its own.
 */
using Jaltevio.Interop;

namespace Jaltevio.Images.ThreeD
{
    internal class IImageViewRegistration : IConversionRegistration
    {
    }
}
