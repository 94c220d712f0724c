// The members of NeuralNetwork that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks
{
	public unsafe partial class NeuralNetwork
	{
		public virtual global::Jaltevio.NeuralNetworks.IActivationFunction ActivationFunction
		{
			get
			{
				global::Jaltevio.NeuralNetworks.IActivationFunction result = global::Module1.NeuralNetworkGetActivationFunction(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.NeuralNetworkSetActivationFunction(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// BiasEnabled is get-only here, though BiasValue can be set.
		/// </summary>
		public virtual bool BiasEnabled
		{
			get
			{
				bool result = global::Module1.NeuralNetworkGetBiasEnabled(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual double BiasValue
		{
			get
			{
				double result = global::Module1.NeuralNetworkGetBiasValue(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.NeuralNetworkSetBiasValue(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.NeuralNetworks.ICompositionFunction CompositionFunction
		{
			get
			{
				global::Jaltevio.NeuralNetworks.ICompositionFunction result = global::Module1.NeuralNetworkGetCompositionFunction(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.NeuralNetworkSetCompositionFunction(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// inputs is passed on with no length check against InputCount on this side.
		/// </summary>
		public virtual double[] Eval(double[] inputs)
		{
			double[] result = global::Module1.NeuralNetworkEval(GetProxy(), inputs);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// This form hands the outputs back through an out argument instead of a return value; both
		/// forms call the same native name.
		/// </summary>
		public virtual void Eval(double[] inputs, out double[] outputs)
		{
			global::Module1.NeuralNetworkEval(GetProxy(), inputs, out outputs);
			GC.KeepAlive(this);
		}

		public virtual global::Jaltevio.NeuralNetworks.IInitializer Initializer
		{
			get
			{
				global::Jaltevio.NeuralNetworks.IInitializer result = global::Module1.NeuralNetworkGetInitializer(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.NeuralNetworkSetInitializer(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// InputCount and LayerCount are get-only, so the network's shape cannot be changed from
		/// here.
		/// </summary>
		public virtual int InputCount
		{
			get
			{
				int result = global::Module1.NeuralNetworkGetInputCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual int LayerCount
		{
			get
			{
				int result = global::Module1.NeuralNetworkGetLayerCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Read and Write pass the reader or writer straight to the native object, and nothing is
		/// serialised on this side.
		/// </summary>
		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.NeuralNetworkRead(GetProxy(), reader);
			// Keeps the network reachable until the native read has finished; without it the
			// collector may reclaim it mid-call.
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.NeuralNetworkWrite(GetProxy(), writer);
			GC.KeepAlive(this);
		}
	}
}
