/*
 * Conversion registration type for tiles; it declares no members.
 */
using Jaltevio.Interop;

namespace Jaltevio.Images
{
    class ITileRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}
