/*
 * Declares an empty internal IConversionRegistration type for the exception interface, adding
 * nothing.
 */
using Jaltevio.Interop;
using Com = Jaltevio_.System;

namespace Jaltevio.System
{
    internal class IExceptionRegistration : IConversionRegistration
    {
    }
}
