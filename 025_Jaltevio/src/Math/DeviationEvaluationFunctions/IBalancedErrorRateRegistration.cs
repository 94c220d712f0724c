/*
 * An IConversionRegistration implementation whose only declared member is a public parameterless
 * constructor.
 */
using System;
using System.Runtime.CompilerServices;
using Jaltevio.Interop;
namespace Jaltevio.Math.DeviationEvaluationFunctions;
	internal class IBalancedErrorRateRegistration : IConversionRegistration
	{
		public IBalancedErrorRateRegistration()
		{
		}
	}
