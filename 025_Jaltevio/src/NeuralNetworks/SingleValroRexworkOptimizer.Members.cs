// The members of SingleValroRexworkOptimizer that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks
{
	public unsafe partial class SingleValroRexworkOptimizer
	{
		/// <summary>
		/// This class reaches its native object through ProxyHandle.Handle instead of GetProxy(),
		/// and the KeepAlive still has to follow each call.
		/// </summary>
		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.SingleValroRexworkOptimizerRead(ProxyHandle.Handle, reader);
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.SingleValroRexworkOptimizerWrite(ProxyHandle.Handle, writer);
			GC.KeepAlive(this);
		}

		public virtual int MaxNeurons
		{
			get
			{
				int result = global::Module1.SingleValroRexworkOptimizerGetMaxNeurons(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.SingleValroRexworkOptimizerSetMaxNeurons(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		public virtual int MinNeurons
		{
			get
			{
				int result = global::Module1.SingleValroRexworkOptimizerGetMinNeurons(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.SingleValroRexworkOptimizerSetMinNeurons(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Each setter passes its value straight to the engine, and nothing is checked here.
		/// </summary>
		public virtual bool StopIfEvaluationIncrease
		{
			get
			{
				bool result = global::Module1.SingleValroRexworkOptimizerGetStopIfEvaluationIncrease(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.SingleValroRexworkOptimizerSetStopIfEvaluationIncrease(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}
	}
}
