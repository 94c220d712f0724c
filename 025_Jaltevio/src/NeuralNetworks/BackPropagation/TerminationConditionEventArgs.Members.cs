// The members of TerminationConditionEventArgs that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks.BackPropagation
{
	public unsafe partial class TerminationConditionEventArgs
	{
		/// <summary>
		/// Epoch is a long, so the count can pass int.MaxValue.
		/// </summary>
		public virtual long Epoch
		{
			get
			{
				long result = global::Module1.TerminationConditionEventArgsGetEpoch(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual double GetDeviation(global::Jaltevio.Math.IDeviationEvaluationFunction deviationEvaluationFunction)
		{
			double result = global::Module1.TerminationConditionEventArgsGetDeviation(GetProxy(), deviationEvaluationFunction);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// GetDeviationsEvaluator is a property despite its name, so read it without parentheses.
		/// </summary>
		public virtual global::Jaltevio.NeuralNetworks.IDeviationsEvaluator GetDeviationsEvaluator
		{
			get
			{
				global::Jaltevio.NeuralNetworks.IDeviationsEvaluator result = global::Module1.TerminationConditionEventArgsGetGetDeviationsEvaluator(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// There is no getter for a single reason; read what was set through TerminationReasons().
		/// </summary>
		public virtual void SetTerminationReason(global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationCondition @value)
		{
			global::Module1.TerminationConditionEventArgsSetTerminationReason(GetProxy(), @value);
			GC.KeepAlive(this);
		}

		public virtual bool Termination
		{
			get
			{
				bool result = global::Module1.TerminationConditionEventArgsGetTermination(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.TerminationConditionEventArgsSetTermination(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// TerminationReasons is a method here but a property on EpochCompletedEventArgs.
		/// </summary>
		public virtual global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionCollection TerminationReasons()
		{
			global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionCollection result = global::Module1.TerminationConditionEventArgsTerminationReasons(GetProxy());
			GC.KeepAlive(this);
			return result;
		}
	}
}
