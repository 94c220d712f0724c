// The members of MaxEpochOfIncreasingCost that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions
{
	public unsafe partial class MaxEpochOfIncreasingCost
	{
		public virtual global::Jaltevio.Math.IDeviationEvaluationFunction DeviationEvaluationFunction
		{
			get
			{
				global::Jaltevio.Math.IDeviationEvaluationFunction result = global::Module1.MaxEpochOfIncreasingCostGetDeviationEvaluationFunction(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MaxEpochOfIncreasingCostSetDeviationEvaluationFunction(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// BlockCount is get-only here, unlike on MinAverageBlockDescent, so only BlockSize can be
		/// changed.
		/// </summary>
		public virtual int BlockCount
		{
			get
			{
				int result = global::Module1.MaxEpochOfIncreasingCostGetBlockCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// BlockSize is an int passed on unchecked, so zero or negative values reach the native
		/// object as given.
		/// </summary>
		public virtual int BlockSize
		{
			get
			{
				int result = global::Module1.MaxEpochOfIncreasingCostGetBlockSize(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MaxEpochOfIncreasingCostSetBlockSize(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// This is a long, while BlockSize and BlockCount are int.
		/// </summary>
		public virtual long MaximumEpochOfIncreasingCost
		{
			get
			{
				long result = global::Module1.MaxEpochOfIncreasingCostGetMaximumEpochOfIncreasingCost(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MaxEpochOfIncreasingCostSetMaximumEpochOfIncreasingCost(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents TerminationConditionEventsSender
		{
			get
			{
				global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents result = global::Module1.MaxEpochOfIncreasingCostGetTerminationConditionEventsSender(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MaxEpochOfIncreasingCostSetTerminationConditionEventsSender(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.MaxEpochOfIncreasingCostRead(GetProxy(), reader);
			// Keeps the condition reachable until the native read has finished; only the proxy is
			// passed in.
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.MaxEpochOfIncreasingCostWrite(GetProxy(), writer);
			GC.KeepAlive(this);
		}
	}
}
