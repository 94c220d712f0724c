/*
 * Declares no members of its own and only marks the type as an IConversionRegistration.
 */
using System.Runtime.CompilerServices;
using Jaltevio.Images;
using Jaltevio.Images.Segmentation;
using Jaltevio.Images.ThreeD;
using Jaltevio.Interop;
using Jaltevio.System;

namespace Jaltevio.Images.Segmentation
{
   internal class GreyLevel_IGrowingStrategyRegistration : IConversionRegistration
   {
   }
}
