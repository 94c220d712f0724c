/*
 * Declares an internal IConversionRegistration type that adds no members of its own.
 */
using Jaltevio;
using Jaltevio.Interop;

namespace Jaltevio.System
{
    internal class IDeviceCollectionRegistration : IConversionRegistration
    {
    }
}
