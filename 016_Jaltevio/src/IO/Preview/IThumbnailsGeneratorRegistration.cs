/*
 * Internal IConversionRegistration subtype whose only member is a parameterless constructor that
 * calls the base constructor.
 */
using Jaltevio;
using Jaltevio.Interop;
using Jaltevio_.System.Template;
using Template = Jaltevio_.System.Template;

namespace Jaltevio.IO.Preview {
    internal class IThumbnailsGeneratorRegistration : IConversionRegistration {
        public IThumbnailsGeneratorRegistration() : base() { }
    }
}
