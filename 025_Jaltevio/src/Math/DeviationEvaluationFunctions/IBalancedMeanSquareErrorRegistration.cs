/*
 * Implements IConversionRegistration; the body declares a public parameterless constructor and
 * nothing else.
 */
using System;
using System.Runtime.CompilerServices;
using Jaltevio.Interop;
namespace Jaltevio.Math.DeviationEvaluationFunctions;
	internal class IBalancedMeanSquareErrorRegistration : IConversionRegistration
	{
		public IBalancedMeanSquareErrorRegistration()
		{
		}
	}
