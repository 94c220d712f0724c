// The members of HyperbolicTangent that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks.ActivationFunctions
{
	public unsafe partial class HyperbolicTangent
	{
		/// <summary>
		/// The @ prefix keeps the parameter named value. The argument goes to the engine unchanged.
		/// </summary>
		public virtual double Derived(double @value)
		{
			double result = global::Module1.HyperbolicTangentDerived(GetProxy(), @value);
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
				global::Jaltevio.Math.IRangeD result = global::Module1.HyperbolicTangentGetRange(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual double Value(double @value)
		{
			double result = global::Module1.HyperbolicTangentValue(GetProxy(), @value);
			GC.KeepAlive(this);
			return result;
		}

		public virtual double Alpha
		{
			get
			{
				double result = global::Module1.HyperbolicTangentGetAlpha(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.HyperbolicTangentSetAlpha(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.HyperbolicTangentRead(GetProxy(), reader);
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.HyperbolicTangentWrite(GetProxy(), writer);
			GC.KeepAlive(this);
		}
	}
}
