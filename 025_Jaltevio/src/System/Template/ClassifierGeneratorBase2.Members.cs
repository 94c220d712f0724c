// The members of ClassifierGeneratorBase2 that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.Math.Classification
{
	public unsafe partial class ClassifierGeneratorBase2
	{
		/// <summary>
		/// Each sample pairs a double array and an int array with an int. The evaluationFactor is
		/// passed by reference, so the engine can overwrite the caller's value.
		/// </summary>
		public virtual global::Jaltevio.Math.Classification.IClassifier Classifier(global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] learningSamples, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] testSamples, int[] subset, ref double evaluationFactor)
		{
			global::Jaltevio.Math.Classification.IClassifier result = global::Module1.ClassifierGeneratorBase2Classifier(ProxyHandle.Handle, learningSamples, testSamples, subset, ref evaluationFactor);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// This is the same as above, but it also hands the engine an existing classifier as the
		/// last argument.
		/// </summary>
		public virtual global::Jaltevio.Math.Classification.IClassifier Classifier(global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] learningSamples, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] testSamples, int[] subset, ref double evaluationFactor, global::Jaltevio.Math.Classification.IClassifier classifier)
		{
			global::Jaltevio.Math.Classification.IClassifier result = global::Module1.ClassifierGeneratorBase2Classifier(ProxyHandle.Handle, learningSamples, testSamples, subset, ref evaluationFactor, classifier);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// This overload has no subset; the other two take it as an int array before
		/// evaluationFactor.
		/// </summary>
		public virtual global::Jaltevio.Math.Classification.IClassifier Classifier(global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] learningSamples, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] testSamples, ref double evaluationFactor)
		{
			global::Jaltevio.Math.Classification.IClassifier result = global::Module1.ClassifierGeneratorBase2Classifier(ProxyHandle.Handle, learningSamples, testSamples, ref evaluationFactor);
			GC.KeepAlive(this);
			return result;
		}
	}
}
