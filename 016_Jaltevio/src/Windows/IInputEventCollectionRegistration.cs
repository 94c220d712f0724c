/*
 * Declares a conversion registration subtype that adds nothing beyond an empty parameterless
 * constructor.
 */
namespace Jaltevio.Windows
{
    using global::System;
    using Jaltevio.Interop;
    internal class IInputEventCollectionRegistration: IConversionRegistration
    {
        public IInputEventCollectionRegistration()
        {
        }
    }
}
