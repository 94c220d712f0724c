/*
 * An empty conversion registration type with only a parameterless constructor.
 */
using global::Jaltevio.Interop;

namespace Jaltevio.Drawing
{
    class IPaletteCollectionRegistration : IConversionRegistration
    {
        public IPaletteCollectionRegistration()
        {
        }
    }

}
