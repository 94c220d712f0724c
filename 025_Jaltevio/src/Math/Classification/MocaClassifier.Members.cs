// The members of MocaClassifier that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.Math.Classification
{
	public unsafe partial class MocaClassifier
	{
		public virtual void BuildSortedClassifiers()
		{
			global::Module1.MocaClassifierBuildSortedClassifiers(ProxyHandle.Handle);
			GC.KeepAlive(this);
		}
	}
}
