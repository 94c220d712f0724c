// The members of MOCAGeneratorEventArgs that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.Math.Classification
{
	public unsafe partial class MOCAGeneratorEventArgs
	{
		/// <summary>
		/// The value arrives boxed as ValueType, so callers must unbox it to its concrete struct
		/// type.
		/// </summary>
		public virtual global::System.ValueType Classes
		{
			get
			{
				global::System.ValueType result = global::Module1.MOCAGeneratorEventArgsGetClasses(GetProxy());
				// Keeps the arguments object reachable until the engine call above has returned.
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.Math.Classification.IClassifier Classifier
		{
			get
			{
				global::Jaltevio.Math.Classification.IClassifier result = global::Module1.MOCAGeneratorEventArgsGetClassifier(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual double Deviation
		{
			get
			{
				double result = global::Module1.MOCAGeneratorEventArgsGetDeviation(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual bool IsLastEpoch
		{
			get
			{
				bool result = global::Module1.MOCAGeneratorEventArgsGetIsLastEpoch(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual global::Jaltevio.Math.Classification.MOCAGeneratorEventTypeEnum MOCAGeneratorEventType
		{
			get
			{
				global::Jaltevio.Math.Classification.MOCAGeneratorEventTypeEnum result = global::Module1.MOCAGeneratorEventArgsGetMOCAGeneratorEventType(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual int StepCount
		{
			get
			{
				int result = global::Module1.MOCAGeneratorEventArgsGetStepCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}
	}
}
