// The members of BestNeuralNetworkDatas that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks.BackPropagation
{
	public unsafe partial class BestNeuralNetworkDatas
	{
		public virtual double BestDeviation
		{
			get
			{
				// The result is stored in a local so the engine call has finished before
				// GC.KeepAlive runs and before the value is returned.
				double result = global::Module1.BestNeuralNetworkDatasGetBestDeviation(GetProxy());
				// Keeps this wrapper reachable until the engine call has returned. Once GetProxy()
				// has produced the argument, nothing else in this method refers to this.
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual long BestEpoch
		{
			get
			{
				long result = global::Module1.BestNeuralNetworkDatasGetBestEpoch(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.NeuralNetworks.INeuralNetwork BestNeuralNetwork
		{
			get
			{
				global::Jaltevio.NeuralNetworks.INeuralNetwork result = global::Module1.BestNeuralNetworkDatasGetBestNeuralNetwork(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual double[] OtherDeviations
		{
			get
			{
				double[] result = global::Module1.BestNeuralNetworkDatasGetOtherDeviations(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.BestNeuralNetworkDatasSetOtherDeviations(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}
	}
}
