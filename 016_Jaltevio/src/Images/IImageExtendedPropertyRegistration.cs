/*
 * Conversion registration type for image extended properties; it declares no members.
 */
using Jaltevio.Interop;

namespace Jaltevio.Images
{
    class IImageExtendedPropertyRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}
