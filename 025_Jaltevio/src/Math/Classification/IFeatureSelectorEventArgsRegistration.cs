/*
 * Internal IConversionRegistration implementation with no members declared in this class.
 */
using System;
using Jaltevio.Interop;
using Jaltevio.Math.Classification;

namespace Jaltevio.Math.Classification
{
	internal class IFeatureSelectorEventArgsRegistration : IConversionRegistration
	{
	}
}
