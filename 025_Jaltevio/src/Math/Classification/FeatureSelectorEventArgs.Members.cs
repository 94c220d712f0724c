// The members of FeatureSelectorEventArgs that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.Math.Classification
{
	public unsafe partial class FeatureSelectorEventArgs
	{
		/// <summary>
		/// Each property is read from the engine on every access. Nothing is cached, so two reads
		/// make two native calls.
		/// </summary>
		public virtual global::Jaltevio.Math.Classification.IClassifier Classifier
		{
			get
			{
				global::Jaltevio.Math.Classification.IClassifier result = global::Module1.FeatureSelectorEventArgsGetClassifier(GetProxy());
				// Keeps the arguments object reachable until the engine call above has returned.
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual double Deviation
		{
			get
			{
				double result = global::Module1.FeatureSelectorEventArgsGetDeviation(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.Math.Classification.FeatureSelectorEventTypeEnum FeatureSelectorEventType
		{
			get
			{
				global::Jaltevio.Math.Classification.FeatureSelectorEventTypeEnum result = global::Module1.FeatureSelectorEventArgsGetFeatureSelectorEventType(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// The array is obtained from the engine on each read.
		/// </summary>
		public virtual bool[] Features
		{
			get
			{
				bool[] result = global::Module1.FeatureSelectorEventArgsGetFeatures(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual bool IsLastEpoch
		{
			get
			{
				bool result = global::Module1.FeatureSelectorEventArgsGetIsLastEpoch(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual int StepCount
		{
			get
			{
				int result = global::Module1.FeatureSelectorEventArgsGetStepCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}
	}
}
