/*
 * Adds nothing beyond implementing IConversionRegistration; the class body is empty.
 */
using System;
using Jaltevio.Interop;
using Jaltevio.Math.Classification;

namespace Jaltevio.Math.Classification
{
	internal class IMOCAGeneratorRegistration : IConversionRegistration
	{
	}
}
