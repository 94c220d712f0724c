/*
 * Conversion registration type for the recorder that holds no state and has only a parameterless
 * constructor.
 */
namespace Jaltevio.Images.Capture.AVI
{
    using global::Jaltevio.Interop;

    internal class IAVIRecorderRegistration : IConversionRegistration
    {
        public IAVIRecorderRegistration()
        {
        }
    }
}
