// The members of MaxEpochCountSinceMinCost that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions
{
	public unsafe partial class MaxEpochCountSinceMinCost
	{
		/// <summary>
		/// Each condition holds its own deviation function, which may differ from the one passed to
		/// GetDeviation elsewhere.
		/// </summary>
		public virtual global::Jaltevio.Math.IDeviationEvaluationFunction DeviationEvaluationFunction
		{
			get
			{
				global::Jaltevio.Math.IDeviationEvaluationFunction result = global::Module1.MaxEpochCountSinceMinCostGetDeviationEvaluationFunction(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MaxEpochCountSinceMinCostSetDeviationEvaluationFunction(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// This is a long, like Epoch, so the limit can exceed int.MaxValue epochs.
		/// </summary>
		public virtual long MaximumEpochCountSinceMinCost
		{
			get
			{
				long result = global::Module1.MaxEpochCountSinceMinCostGetMaximumEpochCountSinceMinCost(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MaxEpochCountSinceMinCostSetMaximumEpochCountSinceMinCost(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// The sender is passed on as given, with no null check on this side.
		/// </summary>
		public virtual global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents TerminationConditionEventsSender
		{
			get
			{
				global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents result = global::Module1.MaxEpochCountSinceMinCostGetTerminationConditionEventsSender(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MaxEpochCountSinceMinCostSetTerminationConditionEventsSender(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.MaxEpochCountSinceMinCostRead(GetProxy(), reader);
			// Keeps the condition reachable until the native read has finished; without it the
			// collector may reclaim it mid-call.
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.MaxEpochCountSinceMinCostWrite(GetProxy(), writer);
			GC.KeepAlive(this);
		}
	}
}
