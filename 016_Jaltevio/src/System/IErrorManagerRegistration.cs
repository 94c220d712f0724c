/*
 * Declares an empty internal IConversionRegistration type for the error manager interface.
 */
using Jaltevio.Interop;
using Com = Jaltevio_.System;

namespace Jaltevio.System
{
    internal class IErrorManagerRegistration : IConversionRegistration
    {
    }
}
