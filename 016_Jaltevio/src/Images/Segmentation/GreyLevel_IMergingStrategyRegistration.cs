/*
 * Empty internal class whose only content is the IConversionRegistration marker.
 */
using System.Runtime.CompilerServices;
using Jaltevio;
using Jaltevio.Images.Segmentation;
using Jaltevio.Interop;

namespace Jaltevio.Images.Segmentation
{
   internal class GreyLevel_IMergingStrategyRegistration : IConversionRegistration
   {
   }
}
