/*
 * Declares a conversion registration subtype with only an empty parameterless constructor.
 */
namespace Jaltevio.Windows
{
    using global::System;
    using Jaltevio.Interop;
    internal class IBitmapWindowRegistration: IConversionRegistration
    {
        public IBitmapWindowRegistration()
        {
        }
    }
}
