/*
 * Declares an internal conversion registration type whose body is empty.
 */
using Jaltevio.Interop;

namespace Jaltevio.Images.Color
{
    internal class IColorSpaceRegistration : IConversionRegistration
    {
    }
}
