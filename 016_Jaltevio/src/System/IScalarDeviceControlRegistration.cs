/*
 * Declares an internal IConversionRegistration type with an empty body and no added members.
 */
using Jaltevio;
using Jaltevio.Interop;

namespace Jaltevio.System
{
    internal class IScalarDeviceControlRegistration : IConversionRegistration
    {
    }
}
