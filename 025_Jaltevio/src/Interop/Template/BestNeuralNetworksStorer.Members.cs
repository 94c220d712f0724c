// The members of BestNeuralNetworksStorer that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks.BackPropagation
{
	public unsafe partial class BestNeuralNetworksStorer
	{
		/// <summary>
		/// The three results arrive only through the out parameters, which are assigned by the
		/// engine call before this method returns.
		/// </summary>
		public virtual void BestNeuralNetwork(global::Jaltevio.Math.IDeviationEvaluationFunction deviationEvaluationFunction, out global::Jaltevio.NeuralNetworks.INeuralNetwork bestNeuralNetwork, out int bestEpoch, out double bestDeviation)
		{
			global::Module1.BestNeuralNetworksStorerBestNeuralNetwork(GetProxy(), deviationEvaluationFunction, out bestNeuralNetwork, out bestEpoch, out bestDeviation);
			// Keeps the wrapper reachable until the call above has returned.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// This overload takes validation targets as double[][]. The overload below takes int[]
		/// targets. Both reach an entry point of the same name, and the argument type picks which
		/// one.
		/// </summary>
		public virtual void SetBestNeuralNetworks(global::Jaltevio.NeuralNetworks.IDeviationsEvaluator deviationsEvaluator, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], double[][]>, int>[] validationSet, int epoch)
		{
			global::Module1.BestNeuralNetworksStorerSetBestNeuralNetworks(GetProxy(), deviationsEvaluator, validationSet, epoch);
			GC.KeepAlive(this);
		}

		public virtual void SetBestNeuralNetworks(global::Jaltevio.NeuralNetworks.IDeviationsEvaluator deviationsEvaluator, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] validationSet, int epoch)
		{
			global::Module1.BestNeuralNetworksStorerSetBestNeuralNetworks(GetProxy(), deviationsEvaluator, validationSet, epoch);
			GC.KeepAlive(this);
		}
	}
}
