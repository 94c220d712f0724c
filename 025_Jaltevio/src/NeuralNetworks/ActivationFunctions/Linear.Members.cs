// The members of Linear that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks.ActivationFunctions
{
	public unsafe partial class Linear
	{
		/// <summary>
		/// The argument goes to the engine unchanged, and the engine computes the result.
		/// </summary>
		public virtual double Derived(double @value)
		{
			double result = global::Module1.LinearDerived(GetProxy(), @value);
			// Keeps this wrapper reachable until the engine call has returned.
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Range has no setter, unlike InputRange and OutputRange below.
		/// </summary>
		public virtual global::Jaltevio.Math.IRangeD Range
		{
			get
			{
				global::Jaltevio.Math.IRangeD result = global::Module1.LinearGetRange(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual double Value(double @value)
		{
			double result = global::Module1.LinearValue(GetProxy(), @value);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// InputRange and OutputRange can both be set. Each setter goes straight to the engine, and
		/// nothing is kept on the managed side.
		/// </summary>
		public virtual global::Jaltevio.Math.IRangeD InputRange
		{
			get
			{
				global::Jaltevio.Math.IRangeD result = global::Module1.LinearGetInputRange(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.LinearSetInputRange(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Math.IRangeD OutputRange
		{
			get
			{
				global::Jaltevio.Math.IRangeD result = global::Module1.LinearGetOutputRange(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.LinearSetOutputRange(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.LinearRead(GetProxy(), reader);
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.LinearWrite(GetProxy(), writer);
			GC.KeepAlive(this);
		}
	}
}
