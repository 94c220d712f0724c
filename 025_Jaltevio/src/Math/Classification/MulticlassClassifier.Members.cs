// The members of MulticlassClassifier that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.Math.Classification
{
	public unsafe partial class MulticlassClassifier
	{
		public virtual void BuildSortedClassifiers()
		{
			global::Module1.MulticlassClassifierBuildSortedClassifiers(ProxyHandle.Handle);
			GC.KeepAlive(this);
		}
	}
}
