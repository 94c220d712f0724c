/*
 * Conversion registration subtype with no members of its own beyond an empty parameterless
 * constructor.
 */
namespace Jaltevio.Windows
{
    using global::System;
    using Jaltevio.Interop;
    internal class IInvalidateEventArgsRegistration: IConversionRegistration
    {
        public IInvalidateEventArgsRegistration()
        {
        }
    }
}
