// The members of NeuralNetworkClassifierGenerator that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks.Classification
{
	public unsafe partial class NeuralNetworkClassifierGenerator
	{
		public virtual global::Jaltevio.Math.IDeviationEvaluationFunction DeviationEvaluationFunction
		{
			get
			{
				// Every member of this class reads ProxyHandle.Handle directly rather than calling
				// GetProxy().
				global::Jaltevio.Math.IDeviationEvaluationFunction result = global::Module1.NeuralNetworkClassifierGeneratorGetDeviationEvaluationFunction(ProxyHandle.Handle);
				// The raw handle alone does not keep the wrapper reachable, so this holds it until
				// the engine call has returned.
				GC.KeepAlive(this);
				return result;
			}
			// Nothing is stored on the managed side. The getter above always reads back from the
			// engine.
			set
			{
				global::Module1.NeuralNetworkClassifierGeneratorSetDeviationEvaluationFunction(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.NeuralNetworks.ILearningEngine InnerLearningEngine
		{
			get
			{
				global::Jaltevio.NeuralNetworks.ILearningEngine result = global::Module1.NeuralNetworkClassifierGeneratorGetInnerLearningEngine(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.NeuralNetworkClassifierGeneratorSetInnerLearningEngine(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.NeuralNetworks.INeuralNetwork NeuralNetwork
		{
			get
			{
				global::Jaltevio.NeuralNetworks.INeuralNetwork result = global::Module1.NeuralNetworkClassifierGeneratorGetNeuralNetwork(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.NeuralNetworkClassifierGeneratorSetNeuralNetwork(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// The engine does the deserialisation through the given reader.
		/// </summary>
		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.NeuralNetworkClassifierGeneratorRead(ProxyHandle.Handle, reader);
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.NeuralNetworkClassifierGeneratorWrite(ProxyHandle.Handle, writer);
			GC.KeepAlive(this);
		}
	}
}
