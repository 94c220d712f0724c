// A classification base made by the engine from its samples, their features and class names.
using System;
using Jaltevio.Math;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Math.Classification
{
	public unsafe partial class Base
	{
		public Base(int inputCount, string[] classNames, string[] featuresNames, IRangeD[] featuresLimits, Pair<Pair<double[], int[]>, int>[] samples)
		{
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)global::Module1.AddonsNativeObjectNew();
			InputCount = inputCount;
			ClassNames = classNames;
			FeaturesNames = featuresNames;
			FeaturesLimits = featuresLimits;
			BaseSamples = samples;
			GC.KeepAlive(this);
		}
	}
}
