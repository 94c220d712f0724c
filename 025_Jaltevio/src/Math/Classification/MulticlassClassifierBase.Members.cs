// The members of MulticlassClassifierBase that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.Math.Classification
{
	public unsafe partial class MulticlassClassifierBase
	{
		public virtual int Classify(double[] inputs)
		{
			// The engine call completes into a local so that GC.KeepAlive runs after it and before
			// the return.
			int result = global::Module1.MulticlassClassifierBaseClassify(ProxyHandle.Handle, inputs);
			// Keeps the wrapper reachable for the whole engine call. The raw handle does not do
			// this on its own.
			GC.KeepAlive(this);
			return result;
		}

		public virtual int Classify(double[] inputs, out double[] probabilitiesPerClass, out double[][] probabilitiesArray)
		{
			// Both probability outputs are out parameters assigned by the engine call. The
			// returned int comes from the same call.
			int result = global::Module1.MulticlassClassifierBaseClassify(ProxyHandle.Handle, inputs, out probabilitiesPerClass, out probabilitiesArray);
			GC.KeepAlive(this);
			return result;
		}

		public virtual int[] Classify(double[][] inputs)
		{
			int[] result = global::Module1.MulticlassClassifierBaseClassify(ProxyHandle.Handle, inputs);
			GC.KeepAlive(this);
			return result;
		}

		public virtual int[] Classify(double[][] inputs, out double[][] probabilitiesPerClass, out double[][][] probabilitiesArrays)
		{
			int[] result = global::Module1.MulticlassClassifierBaseClassify(ProxyHandle.Handle, inputs, out probabilitiesPerClass, out probabilitiesArrays);
			GC.KeepAlive(this);
			return result;
		}
	}
}
