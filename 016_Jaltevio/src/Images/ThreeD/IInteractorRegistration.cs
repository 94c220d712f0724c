/*
 * Empty internal class that only implements IConversionRegistration.
 */
using System.Runtime.CompilerServices;
using Jaltevio.Images;
using Jaltevio.Images.ThreeD;
using Jaltevio.Interop;

namespace Jaltevio.Images.ThreeD
{
   internal class IInteractorRegistration : IConversionRegistration
   {
   }
}
