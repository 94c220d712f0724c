/*
 * IConversionRegistration implementation for the reader collection interface, with an empty
 * constructor.
 */
using Jaltevio.Interop;

namespace Jaltevio.IO
{
    internal partial class IExtendedPropertiesReaderCollectionRegistration : IConversionRegistration
    {
        public IExtendedPropertiesReaderCollectionRegistration()
        {
        }
    }
}
