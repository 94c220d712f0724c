// The members of MinAverageBlockDescent that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions
{
	public unsafe partial class MinAverageBlockDescent
	{
		public virtual global::Jaltevio.Math.IDeviationEvaluationFunction DeviationEvaluationFunction
		{
			get
			{
				global::Jaltevio.Math.IDeviationEvaluationFunction result = global::Module1.MinAverageBlockDescentGetDeviationEvaluationFunction(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MinAverageBlockDescentSetDeviationEvaluationFunction(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// BlockCount and BlockSize are both settable here, each with its own call, so a new pair
		/// is applied in two steps.
		/// </summary>
		public virtual int BlockCount
		{
			get
			{
				int result = global::Module1.MinAverageBlockDescentGetBlockCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MinAverageBlockDescentSetBlockCount(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual int BlockSize
		{
			get
			{
				int result = global::Module1.MinAverageBlockDescentGetBlockSize(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MinAverageBlockDescentSetBlockSize(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// The threshold is a double passed on unchecked; neither its sign nor its size is checked
		/// on this side.
		/// </summary>
		public virtual double MinimumAverageBlockDescent
		{
			get
			{
				double result = global::Module1.MinAverageBlockDescentGetMinimumAverageBlockDescent(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MinAverageBlockDescentSetMinimumAverageBlockDescent(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents TerminationConditionEventsSender
		{
			get
			{
				global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents result = global::Module1.MinAverageBlockDescentGetTerminationConditionEventsSender(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MinAverageBlockDescentSetTerminationConditionEventsSender(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.MinAverageBlockDescentRead(GetProxy(), reader);
			// Keeps the condition reachable until the native read has finished; without it the
			// collector may reclaim it mid-call.
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.MinAverageBlockDescentWrite(GetProxy(), writer);
			GC.KeepAlive(this);
		}
	}
}
