// The members of DeviationsEvaluator that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks
{
	public unsafe partial class DeviationsEvaluator
	{
		/// <summary>
		/// GetDeviation and SetDeviation both take the function, so pair them with the same
		/// instance.
		/// </summary>
		public virtual double GetDeviation(global::Jaltevio.Math.IDeviationEvaluationFunction deviationEvaluationFunction)
		{
			double result = global::Module1.DeviationsEvaluatorGetDeviation(GetProxy(), deviationEvaluationFunction);
			GC.KeepAlive(this);
			return result;
		}

		public virtual global::Jaltevio.NeuralNetworks.INeuralNetwork NeuralNetwork
		{
			get
			{
				global::Jaltevio.NeuralNetworks.INeuralNetwork result = global::Module1.DeviationsEvaluatorGetNeuralNetwork(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Samples is typed as object, so callers must cast it; this side gives no hint of its
		/// type.
		/// </summary>
		public virtual object Samples
		{
			get
			{
				object result = global::Module1.DeviationsEvaluatorGetSamples(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual void SetDeviation(double deviation, global::Jaltevio.Math.IDeviationEvaluationFunction deviationEvaluationFunction)
		{
			global::Module1.DeviationsEvaluatorSetDeviation(GetProxy(), deviation, deviationEvaluationFunction);
			GC.KeepAlive(this);
		}
	}
}
