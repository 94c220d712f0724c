// The members of FeatureSelectorBase that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.Math.Classification
{
	public unsafe partial class FeatureSelectorBase
	{
		public virtual int[] SelectFeatures(global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] learningSamples, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] testSamples, out global::Jaltevio.Math.Classification.IClassifier classifier)
		{
			int[] result = global::Module1.FeatureSelectorBaseSelectFeatures(ProxyHandle.Handle, learningSamples, testSamples, out classifier);
			GC.KeepAlive(this);
			return result;
		}
	}
}
