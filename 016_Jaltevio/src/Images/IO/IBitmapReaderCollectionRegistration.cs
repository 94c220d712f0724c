/*
 * Conversion registration type for the reader collection that holds no state and has only a
 * parameterless constructor.
 */
namespace Jaltevio.Images.IO
{
    using global::Jaltevio.Interop;

    internal class IBitmapReaderCollectionRegistration : IConversionRegistration
    {
        public IBitmapReaderCollectionRegistration()
        {
        }
    }
}
