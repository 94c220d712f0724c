// The members of SFFSFeatureSelector that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.Math.Classification
{
	public unsafe partial class SFFSFeatureSelector
	{
		public virtual global::Jaltevio.Math.IDeviationEvaluationFunction DeviationEvaluationFunction
		{
			get
			{
				// Every member of this class reads ProxyHandle.Handle directly rather than calling
				// GetProxy().
				global::Jaltevio.Math.IDeviationEvaluationFunction result = global::Module1.SFFSFeatureSelectorGetDeviationEvaluationFunction(ProxyHandle.Handle);
				// The raw handle alone does not keep the wrapper reachable, so this holds it until
				// the engine call has returned.
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.SFFSFeatureSelectorSetDeviationEvaluationFunction(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		public virtual bool StopIfErrorIncrease
		{
			get
			{
				bool result = global::Module1.SFFSFeatureSelectorGetStopIfErrorIncrease(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			// Nothing is stored on the managed side. The getter above always reads back from the
			// engine.
			set
			{
				global::Module1.SFFSFeatureSelectorSetStopIfErrorIncrease(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.SFFSFeatureSelectorRead(ProxyHandle.Handle, reader);
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.SFFSFeatureSelectorWrite(ProxyHandle.Handle, writer);
			GC.KeepAlive(this);
		}
	}
}
