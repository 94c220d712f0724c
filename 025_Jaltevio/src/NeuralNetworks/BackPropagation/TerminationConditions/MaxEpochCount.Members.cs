// The members of MaxEpochCount that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks.BackPropagation.TerminationConditions
{
	public unsafe partial class MaxEpochCount
	{
		/// <summary>
		/// Stored as a long, matching the long Epoch that TerminationConditionEventArgs reports.
		/// </summary>
		public virtual long MaximumEpochCount
		{
			get
			{
				long result = global::Module1.MaxEpochCountGetMaximumEpochCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MaxEpochCountSetMaximumEpochCount(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// The sender is settable, with no null check on this side.
		/// </summary>
		public virtual global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents TerminationConditionEventsSender
		{
			get
			{
				global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionEvents result = global::Module1.MaxEpochCountGetTerminationConditionEventsSender(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.MaxEpochCountSetTerminationConditionEventsSender(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.MaxEpochCountRead(GetProxy(), reader);
			GC.KeepAlive(this);
		}

		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.MaxEpochCountWrite(GetProxy(), writer);
			GC.KeepAlive(this);
		}
	}
}
