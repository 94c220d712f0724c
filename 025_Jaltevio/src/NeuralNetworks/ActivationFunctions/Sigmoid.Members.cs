// The members of Sigmoid that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks.ActivationFunctions
{
	public unsafe partial class Sigmoid
	{
		public virtual double Derived(double @value)
		{
			double result = global::Module1.SigmoidDerived(GetProxy(), @value);
			// Keeps this wrapper reachable until the engine call has returned.
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Range is read-only here. It can only come from the engine.
		/// </summary>
		public virtual global::Jaltevio.Math.IRangeD Range
		{
			get
			{
				global::Jaltevio.Math.IRangeD result = global::Module1.SigmoidGetRange(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual double Value(double @value)
		{
			double result = global::Module1.SigmoidValue(GetProxy(), @value);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Takes an argument named functionValue, unlike the value argument of Derived. The two
		/// methods reach separate engine entry points.
		/// </summary>
		public virtual double FastDerived(double functionValue)
		{
			double result = global::Module1.SigmoidFastDerived(GetProxy(), functionValue);
			GC.KeepAlive(this);
			return result;
		}

		public virtual double Alpha
		{
			get
			{
				double result = global::Module1.SigmoidGetAlpha(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.SigmoidSetAlpha(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.SigmoidRead(GetProxy(), reader);
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.SigmoidWrite(GetProxy(), writer);
			GC.KeepAlive(this);
		}
	}
}
