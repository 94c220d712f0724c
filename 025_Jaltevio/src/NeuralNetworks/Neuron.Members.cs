// The members of Neuron that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks
{
	public unsafe partial class Neuron
	{
		public virtual object Collection
		{
			get
			{
				// GC.KeepAlive follows the engine call so that this object cannot be collected
				// while the call still uses the proxy taken from it. Every member in these files
				// ends this way, and the KeepAlive must stay after the call.
				object result = global::Module1.NeuronGetCollection(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.NeuronSetCollection(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// This property is read-only here, unlike the layer's, which also has a setter.
		/// </summary>
		public virtual global::Jaltevio.NeuralNetworks.IActivationFunction ActivationFunction
		{
			get
			{
				global::Jaltevio.NeuralNetworks.IActivationFunction result = global::Module1.NeuronGetActivationFunction(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.NeuralNetworks.ICompositionFunction CompositionFunction
		{
			get
			{
				global::Jaltevio.NeuralNetworks.ICompositionFunction result = global::Module1.NeuronGetCompositionFunction(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// The inputs go to the engine as given, and no length check is made here.
		/// </summary>
		public virtual double Eval(double[] inputs)
		{
			double result = global::Module1.NeuronEval(GetProxy(), inputs);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// The composition value is passed by reference, so the engine can both read and overwrite
		/// the caller's variable.
		/// </summary>
		public virtual double Eval(double[] inputs, ref double composition)
		{
			double result = global::Module1.NeuronEval(GetProxy(), inputs, ref composition);
			GC.KeepAlive(this);
			return result;
		}

		public virtual int InputCount
		{
			get
			{
				int result = global::Module1.NeuronGetInputCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.NeuronSetInputCount(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual double[] Weights
		{
			get
			{
				double[] result = global::Module1.NeuronGetWeights(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.NeuronSetWeights(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.NeuronRead(GetProxy(), reader);
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.NeuronWrite(GetProxy(), writer);
			GC.KeepAlive(this);
		}
	}
}
