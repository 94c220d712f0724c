// The members of Threshold that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks.ActivationFunctions
{
	public unsafe partial class Threshold
	{
		public virtual double Derived(double @value)
		{
			double result = global::Module1.ThresholdDerived(GetProxy(), @value);
			// Keeps this wrapper reachable until the native call returns; once GetProxy() has been
			// read, nothing else holds it, so the collector could reclaim it mid-call.
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Both get and set go straight to the native object, and nothing is cached here.
		/// </summary>
		public virtual global::Jaltevio.Math.IRangeD Range
		{
			get
			{
				global::Jaltevio.Math.IRangeD result = global::Module1.ThresholdGetRange(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ThresholdSetRange(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual double Value(double @value)
		{
			double result = global::Module1.ThresholdValue(GetProxy(), @value);
			GC.KeepAlive(this);
			return result;
		}

		public virtual double ThresholdValue
		{
			get
			{
				double result = global::Module1.ThresholdGetThresholdValue(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.ThresholdSetThresholdValue(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.ThresholdRead(GetProxy(), reader);
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.ThresholdWrite(GetProxy(), writer);
			GC.KeepAlive(this);
		}
	}
}
