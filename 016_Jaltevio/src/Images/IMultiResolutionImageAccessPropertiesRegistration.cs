/*
 * Conversion registration type for multi-resolution access properties; it declares no members.
 */
using Jaltevio.Interop;

namespace Jaltevio.Images
{
    class IMultiResolutionImageAccessPropertiesRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}
