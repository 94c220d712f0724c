/*
 * Empty internal class that only implements IConversionRegistration.
 */
using Jaltevio.Interop;

namespace Jaltevio.Images.ThreeD
{
   internal class IVolumeViewerRegistration : IConversionRegistration
   {
   }
}
