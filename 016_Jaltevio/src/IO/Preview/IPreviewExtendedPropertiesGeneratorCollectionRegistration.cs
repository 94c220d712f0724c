/*
 * Declares an internal registration type derived from IConversionRegistration whose only member is
 * a parameterless constructor calling the base.
 */
using Jaltevio;
using Jaltevio.Interop;
using Jaltevio_.System.Template;
using Template = Jaltevio_.System.Template;

namespace Jaltevio.IO.Preview {
    internal class IPreviewExtendedPropertiesGeneratorCollectionRegistration : IConversionRegistration {
        public IPreviewExtendedPropertiesGeneratorCollectionRegistration () : base() { }
    }
}
