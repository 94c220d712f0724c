/*
 * Empty internal class that only implements the IConversionRegistration interface.
 */
using System;
using Jaltevio.Interop;
using Jaltevio.Math.Classification;

namespace Jaltevio.Math.Classification
{
	internal class IMOCARegistration : IConversionRegistration
	{
	}
}
