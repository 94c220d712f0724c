// The members of NeuralNetworkClassifierGeneratorEventArgs that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks.Classification
{
	public unsafe partial class NeuralNetworkClassifierGeneratorEventArgs
	{
		/// <summary>
		/// Every property of these arguments is read from the engine on each access. Nothing is
		/// cached here, so repeated reads make repeated native calls.
		/// </summary>
		public virtual global::Jaltevio.Math.Classification.IClassifier Classifier
		{
			get
			{
				global::Jaltevio.Math.Classification.IClassifier result = global::Module1.NeuralNetworkClassifierGeneratorEventArgsGetClassifier(GetProxy());
				// Keeps the arguments object reachable until the engine call above has returned.
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual double Deviation
		{
			get
			{
				double result = global::Module1.NeuralNetworkClassifierGeneratorEventArgsGetDeviation(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual bool IsLastEpoch
		{
			get
			{
				bool result = global::Module1.NeuralNetworkClassifierGeneratorEventArgsGetIsLastEpoch(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventTypeEnum NeuralNetworkClassifierGeneratorEventType
		{
			get
			{
				global::Jaltevio.NeuralNetworks.Classification.NeuralNetworkClassifierGeneratorEventTypeEnum result = global::Module1.NeuralNetworkClassifierGeneratorEventArgsGetNeuralNetworkClassifierGeneratorEventType(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual int StepCount
		{
			get
			{
				int result = global::Module1.NeuralNetworkClassifierGeneratorEventArgsGetStepCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}
	}
}
