/*
 * Declares an empty conversion-registration class for image-available event arguments.
 */
namespace Jaltevio.Images
{
    internal class IImageAvailableEventArgsRegistration : Jaltevio.Interop.IConversionRegistration
    {
        public IImageAvailableEventArgsRegistration()
        {
        }
    }
}
