/*
 * Conversion-registration type for binary serialization that declares no members of its own.
 */
using Jaltevio.Interop;

namespace Jaltevio.System.Serialization.Binary
{
    internal class IReaderRegistration : IConversionRegistration
    {
    }
}
