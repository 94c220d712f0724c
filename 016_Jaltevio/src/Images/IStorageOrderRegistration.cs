/*
 * Conversion registration type for storage orders; it declares no members.
 */
using Jaltevio.Interop;

namespace Jaltevio.Images
{
    class IStorageOrderRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}
