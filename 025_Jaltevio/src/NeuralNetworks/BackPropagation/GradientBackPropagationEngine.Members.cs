// The members of GradientBackPropagationEngine that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks.BackPropagation
{
	public unsafe partial class GradientBackPropagationEngine
	{
		/// <summary>
		/// Read and Write pass the reader or writer straight to the native object, so no field is
		/// serialised on this side.
		/// </summary>
		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.GradientBackPropagationEngineRead(ProxyHandle.Handle, reader);
			// The handle is read before the call starts, so this keeps the engine reachable until
			// the native side has finished; without it the collector may reclaim the wrapper
			// early.
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.GradientBackPropagationEngineWrite(ProxyHandle.Handle, writer);
			GC.KeepAlive(this);
		}

		public virtual global::Jaltevio.NeuralNetworks.BackPropagation.LearningModeEnum LearningMode
		{
			get
			{
				global::Jaltevio.NeuralNetworks.BackPropagation.LearningModeEnum result = global::Module1.GradientBackPropagationEngineGetLearningMode(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.GradientBackPropagationEngineSetLearningMode(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// The value is passed on with no range check on this side, for learning rate and momentum
		/// alike.
		/// </summary>
		public virtual double LearningRate
		{
			get
			{
				double result = global::Module1.GradientBackPropagationEngineGetLearningRate(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.GradientBackPropagationEngineSetLearningRate(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		public virtual double Momentum
		{
			get
			{
				double result = global::Module1.GradientBackPropagationEngineGetMomentum(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.GradientBackPropagationEngineSetMomentum(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		public virtual bool RandomizeSamples
		{
			get
			{
				bool result = global::Module1.GradientBackPropagationEngineGetRandomizeSamples(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.GradientBackPropagationEngineSetRandomizeSamples(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}
	}
}
