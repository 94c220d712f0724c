/*
 * Declares an empty internal type deriving from IConversionRegistration; it adds no members.
 */
using Jaltevio.Interop;
using Com = Jaltevio_.System;

namespace Jaltevio.System
{
    internal class ICancelExceptionRegistration : IConversionRegistration
    {
    }
}
