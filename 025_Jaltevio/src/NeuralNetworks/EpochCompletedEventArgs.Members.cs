// The members of EpochCompletedEventArgs that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks
{
	public unsafe partial class EpochCompletedEventArgs
	{
		/// <summary>
		/// Count is a long, like Epoch on TerminationConditionEventArgs.
		/// </summary>
		public virtual long Count
		{
			get
			{
				long result = global::Module1.EpochCompletedEventArgsGetCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Every member is get-only, so a handler can read the epoch's results but cannot change
		/// them through these args.
		/// </summary>
		public virtual double Deviation
		{
			get
			{
				double result = global::Module1.EpochCompletedEventArgsGetDeviation(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.Math.IDeviationEvaluationFunction DeviationEvaluationFunctionUsed
		{
			get
			{
				global::Jaltevio.Math.IDeviationEvaluationFunction result = global::Module1.EpochCompletedEventArgsGetDeviationEvaluationFunctionUsed(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual double InnerLearningEngineValidationRatio
		{
			get
			{
				double result = global::Module1.EpochCompletedEventArgsGetInnerLearningEngineValidationRatio(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual bool IsLastEpoch
		{
			get
			{
				bool result = global::Module1.EpochCompletedEventArgsGetIsLastEpoch(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.NeuralNetworks.INeuralNetwork NeuralNetwork
		{
			get
			{
				global::Jaltevio.NeuralNetworks.INeuralNetwork result = global::Module1.EpochCompletedEventArgsGetNeuralNetwork(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// TerminationReasons is a property here but a method on TerminationConditionEventArgs.
		/// </summary>
		public virtual global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionCollection TerminationReasons
		{
			get
			{
				global::Jaltevio.NeuralNetworks.BackPropagation.ITerminationConditionCollection result = global::Module1.EpochCompletedEventArgsGetTerminationReasons(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}
	}
}
