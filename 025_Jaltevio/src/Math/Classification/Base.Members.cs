// The members of Base that reach its native object, one entry point of the engine each.
using System;

namespace Jaltevio.Math.Classification
{
	public unsafe partial class Base
	{
		/// <summary>
		/// Each getter and setter in this class is a single call into the engine. No value is kept
		/// on the managed side, so a read after a set shows what the engine stored.
		/// </summary>
		public virtual global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] BaseSamples
		{
			get
			{
				global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] result = global::Module1.BaseGetBaseSamples(GetProxy());
				// Keeps this wrapper reachable until the engine call has returned. GetProxy() runs
				// first, and after that nothing else references this.
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.BaseSetBaseSamples(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual string[] ClassNames
		{
			get
			{
				string[] result = global::Module1.BaseGetClassNames(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.BaseSetClassNames(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual bool ComputeFeaturesLimitsOnlyWithLearningSamples
		{
			get
			{
				bool result = global::Module1.BaseGetComputeFeaturesLimitsOnlyWithLearningSamples(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.BaseSetComputeFeaturesLimitsOnlyWithLearningSamples(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// validationRatios is forwarded as given and is not checked here. The engine performs the
		/// computation.
		/// </summary>
		public virtual void ComputeLearningAndTestSamples(double[] validationRatios)
		{
			global::Module1.BaseComputeLearningAndTestSamples(GetProxy(), validationRatios);
			GC.KeepAlive(this);
		}

		public virtual global::Jaltevio.Math.IRangeD[] FeaturesLimits
		{
			get
			{
				global::Jaltevio.Math.IRangeD[] result = global::Module1.BaseGetFeaturesLimits(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.BaseSetFeaturesLimits(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual string[] FeaturesNames
		{
			get
			{
				string[] result = global::Module1.BaseGetFeaturesNames(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.BaseSetFeaturesNames(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// classIndex is not range-checked here; it goes straight to the engine.
		/// </summary>
		public virtual string GetMappedClassName(int classIndex)
		{
			string result = global::Module1.BaseGetMappedClassName(GetProxy(), classIndex);
			GC.KeepAlive(this);
			return result;
		}

		public virtual bool IgnoreMultipleClassSamples
		{
			get
			{
				bool result = global::Module1.BaseGetIgnoreMultipleClassSamples(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.BaseSetIgnoreMultipleClassSamples(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual int InputCount
		{
			get
			{
				int result = global::Module1.BaseGetInputCount(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.BaseSetInputCount(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.Math.IRangeD InputRange
		{
			get
			{
				global::Jaltevio.Math.IRangeD result = global::Module1.BaseGetInputRange(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.BaseSetInputRange(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual bool LearnMultipleClassSamples
		{
			get
			{
				bool result = global::Module1.BaseGetLearnMultipleClassSamples(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.BaseSetLearnMultipleClassSamples(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] LearningSamples
		{
			get
			{
				global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] result = global::Module1.BaseGetLearningSamples(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.BaseSetLearningSamples(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// This reaches an entry point with the same name as the BaseSamples setter. Here it takes
		/// two IBase arguments instead of a sample array, and overload resolution picks it by
		/// argument count and type.
		/// </summary>
		public virtual void SetBaseSamples(global::Jaltevio.Math.Classification.IBase learningSamples, global::Jaltevio.Math.Classification.IBase testSamples)
		{
			global::Module1.BaseSetBaseSamples(GetProxy(), learningSamples, testSamples);
			GC.KeepAlive(this);
		}

		public virtual bool SplitBase
		{
			get
			{
				bool result = global::Module1.BaseGetSplitBase(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.BaseSetSplitBase(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Takes nothing from the caller. The whole operation runs in the engine.
		/// </summary>
		public virtual void SplitBaseToLearningAndTestSamples()
		{
			global::Module1.BaseSplitBaseToLearningAndTestSamples(GetProxy());
			GC.KeepAlive(this);
		}

		/// <summary>
		/// There is no setter, so these counts can only come from the engine.
		/// </summary>
		public virtual int[][] SplitSamplesCounts
		{
			get
			{
				int[][] result = global::Module1.BaseGetSplitSamplesCounts(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
		}

		public virtual double TestRatio
		{
			get
			{
				double result = global::Module1.BaseGetTestRatio(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.BaseSetTestRatio(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] TestSamples
		{
			get
			{
				global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] result = global::Module1.BaseGetTestSamples(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.BaseSetTestSamples(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		public virtual bool[] UsableClasses
		{
			get
			{
				bool[] result = global::Module1.BaseGetUsableClasses(GetProxy());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				global::Module1.BaseSetUsableClasses(GetProxy(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Deserialisation is done by the engine through the given reader.
		/// </summary>
		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			global::Module1.BaseRead(GetProxy(), reader);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Serialisation is done by the engine through the given writer.
		/// </summary>
		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			global::Module1.BaseWrite(GetProxy(), writer);
			GC.KeepAlive(this);
		}
	}
}
