/*
 * Only a public parameterless constructor on an IConversionRegistration implementation.
 */
using System.Runtime.CompilerServices;
using Jaltevio.Interop;
namespace Jaltevio.Math.DeviationEvaluationFunctions;
	internal class IErrorRateRegistration : IConversionRegistration
	{
		public IErrorRateRegistration()
		{
		}
	}
