// The members of RPropGradientBackPropagationEngine that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks.BackPropagation
{
	public unsafe partial class RPropGradientBackPropagationEngine
	{
		/// <summary>
		/// The value is passed on unchecked, like every setter in this class, so zero or negative
		/// values reach the native object as given.
		/// </summary>
		public virtual double InitialUpdateValue
		{
			get
			{
				double result = global::Module1.RPropGradientBackPropagationEngineGetInitialUpdateValue(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RPropGradientBackPropagationEngineSetInitialUpdateValue(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// These reach RProp entry points of their own, not those of GradientBackPropagationEngine,
		/// even where the member names match.
		/// </summary>
		public virtual double LearningRate
		{
			get
			{
				double result = global::Module1.RPropGradientBackPropagationEngineGetLearningRate(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RPropGradientBackPropagationEngineSetLearningRate(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// MinUpdateValue and MaxUpdateValue are set one at a time with no check here, so between
		/// the two sets a caller can leave the minimum above the maximum.
		/// </summary>
		public virtual double MaxUpdateValue
		{
			get
			{
				double result = global::Module1.RPropGradientBackPropagationEngineGetMaxUpdateValue(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RPropGradientBackPropagationEngineSetMaxUpdateValue(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		public virtual double MinUpdateValue
		{
			get
			{
				double result = global::Module1.RPropGradientBackPropagationEngineGetMinUpdateValue(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RPropGradientBackPropagationEngineSetMinUpdateValue(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		public virtual double Momentum
		{
			get
			{
				double result = global::Module1.RPropGradientBackPropagationEngineGetMomentum(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RPropGradientBackPropagationEngineSetMomentum(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// The decrease and increase factors are set separately and unchecked, so changing both
		/// takes two native calls.
		/// </summary>
		public virtual double UpdateValueDecreaseFactor
		{
			get
			{
				double result = global::Module1.RPropGradientBackPropagationEngineGetUpdateValueDecreaseFactor(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RPropGradientBackPropagationEngineSetUpdateValueDecreaseFactor(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		public virtual double UpdateValueIncreaseFactor
		{
			get
			{
				double result = global::Module1.RPropGradientBackPropagationEngineGetUpdateValueIncreaseFactor(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RPropGradientBackPropagationEngineSetUpdateValueIncreaseFactor(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		public virtual bool UseBackTracking
		{
			get
			{
				bool result = global::Module1.RPropGradientBackPropagationEngineGetUseBackTracking(ProxyHandle.Handle);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.RPropGradientBackPropagationEngineSetUseBackTracking(ProxyHandle.Handle, value);
				GC.KeepAlive(this);
			}
		}

		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.RPropGradientBackPropagationEngineRead(ProxyHandle.Handle, reader);
			// Keeps the engine reachable until the native read has finished, since only the handle
			// is passed in.
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.RPropGradientBackPropagationEngineWrite(ProxyHandle.Handle, writer);
			GC.KeepAlive(this);
		}
	}
}
