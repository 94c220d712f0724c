// The members of NeuronLayer that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks
{
	public unsafe partial class NeuronLayer
	{
		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.NeuronLayerRead(GetProxy(), reader);
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.NeuronLayerWrite(GetProxy(), writer);
			GC.KeepAlive(this);
		}

		public virtual global::Jaltevio.NeuralNetworks.IActivationFunction ActivationFunction
		{
			get
			{
				global::Jaltevio.NeuralNetworks.IActivationFunction result = global::Module1.NeuronLayerGetActivationFunction(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				// Changing the functions does not set m_dirty, unlike the list members, so
				// enumerators go on.
				global::Module1.NeuronLayerSetActivationFunction(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.NeuralNetworks.ICompositionFunction CompositionFunction
		{
			get
			{
				global::Jaltevio.NeuralNetworks.ICompositionFunction result = global::Module1.NeuronLayerGetCompositionFunction(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.NeuronLayerSetCompositionFunction(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual double[] Eval(double[] inputs)
		{
			double[] result = global::Module1.NeuronLayerEval(GetProxy(), inputs);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// This is the same evaluation as the overload above, but the outputs come back through the
		/// out parameter instead of being returned.
		/// </summary>
		public virtual void Eval(double[] inputs, out double[] outputs)
		{
			global::Module1.NeuronLayerEval(GetProxy(), inputs, out outputs);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The network is read-only here; it is reached through the engine and is never set.
		/// </summary>
		public virtual global::Jaltevio.NeuralNetworks.INeuralNetwork NeuralNetwork
		{
			get
			{
				global::Jaltevio.NeuralNetworks.INeuralNetwork result = global::Module1.NeuronLayerGetNeuralNetwork(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}
	}
}
