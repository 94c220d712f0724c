/*
 * Declares only a public parameterless constructor for this IConversionRegistration
 * implementation.
 */
using System.Runtime.CompilerServices;
using Jaltevio.Interop;
namespace Jaltevio.NeuralNetworks;
	internal class IDeviationsEvaluatorRegistration : IConversionRegistration
	{
		public IDeviationsEvaluatorRegistration()
		{
		}
	}
