/*
 * Empty internal class that only implements IConversionRegistration.
 */
using System.Runtime.CompilerServices;
using Jaltevio.Images.Segmentation;
using Jaltevio.Interop;

namespace Jaltevio.Images.Segmentation
{
   internal class IPartitionsHierarchyRegistration : IConversionRegistration
   {
   }
}
