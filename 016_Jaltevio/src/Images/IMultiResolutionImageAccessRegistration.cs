/*
 * Conversion registration type for multi-resolution image access; it declares no members.
 */
using Jaltevio.Interop;

namespace Jaltevio.Images
{
    class IMultiResolutionImageAccessRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}
