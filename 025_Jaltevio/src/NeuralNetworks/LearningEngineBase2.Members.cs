// The members of LearningEngineBase2 that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.NeuralNetworks
{
	public unsafe partial class LearningEngineBase2
	{
		/// <summary>
		/// The two overloads differ only in the inner array of each sample: double[][] in this one,
		/// int[] in the next.
		/// </summary>
		public virtual void Learn(global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], double[][]>, int>[] samples1, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], double[][]>, int>[] samples2)
		{
			global::Module1.LearningEngineBase2Learn(ProxyHandle.Handle, samples1, samples2);
			// Learn can run long, and this keeps the engine reachable for the whole native call.
			GC.KeepAlive(this);
		}

		public virtual void Learn(global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] samples1, global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] samples2)
		{
			global::Module1.LearningEngineBase2Learn(ProxyHandle.Handle, samples1, samples2);
			GC.KeepAlive(this);
		}
	}
}
