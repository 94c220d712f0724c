/*
 * Declares an empty internal IConversionRegistration type for the warning event args interface.
 */
using Jaltevio.Interop;
using Jaltevio.System.Collections;
using Com = Jaltevio_.System;

namespace Jaltevio.System
{
    internal class IWarningEventArgsRegistration : IConversionRegistration
    {
    }
}
