/*
 * Defines an abstract multiclass classifier base with the same lazy proxy and dispose handling as
 * the single classifier base. On top of it sits a derived classifier that stores data for each
 * pair of classes in nested indexers. The classifier and deviation indexers keep their values in
 * dictionaries keyed by an ordered (first, second) pair. The derived class also replaces
 * UsedClassesCount with a setter that writes both a private field and the base property.
 */
#pragma warning disable 1591

namespace Jaltevio.Math.Classification
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Diagnostics;
	using global::System.Runtime.InteropServices;
	using global::System.Xml.Serialization;

	using Jaltevio.Interop;

	public abstract partial class MulticlassClassifierBase : Jaltevio.Interop.IProxyContainer, IClassifier, IDisposable
	{
		internal Jaltevio.Interop.Template.MulticlassClassifierProxy m_proxy;
		public virtual int InputCount { get; set; }
		public virtual int[] Subset { get; set; }
		public virtual IRangeD[] FeaturesLimits { get; set; }
		public virtual IRangeD InputRange { get; set; }
		/// <summary>
		/// Publicly get-only; derived classes may set it.
		/// </summary>
		public virtual int UsedClassesCount{ get; protected set; }
		public virtual bool[] UsableClasses { get; set; }
		public virtual string[] FeaturesNames { get; set; }
		public virtual string[] ClassNames { get; set; }
		[ReadOnly(true)][DebuggerBrowsable(DebuggerBrowsableState.Never)][Browsable(false)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				// The proxy is created on the first read, and later reads return the same
				// instance.
				if (this.m_proxy == null)
				{
					this.m_proxy = new Jaltevio.Interop.Template.MulticlassClassifierProxy();
				}
				return this.m_proxy;
			}
		}
		private unsafe void ResetHandle()
		{
			this.ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}
		public MulticlassClassifierBase()
		{
		}
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Going through ProxyHandle creates a proxy when none existed, so disposing an object
			// whose proxy was never used still leaves one behind with a null Handle.
			if (disposing)
			{
				this.ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}

		#region Implementation of IDisposable
		public void Dispose()
		{
			// Cleanup runs before SuppressFinalize, so if Dispose(true) throws, the object stays
			// registered for finalization.
			this.Dispose(true);
			global::System.GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion Implementation of IDisposable
	}

	public abstract partial class MulticlassClassifier : MulticlassClassifierBase, IMOCA
	{
		public virtual BinaryClassifierCombinationMethodEnum BinaryClassifierCombinationMethod { get; set; }

		private ClassifierIndexer m_classifierIndexer;

		public virtual IClassifierIndexer Classifiers
		{
			get { return m_classifierIndexer; }
		}

		public class ClassifierIndexer: IClassifierIndexer 
		{
			private MulticlassClassifier m_owner;

			/// <summary>
			/// Keys are ordered pairs: [0,1] and [1,0] are two separate entries, so a value stored
			/// under one pair is not read back when the indices are swapped.
			/// </summary>
			private readonly Dictionary<KeyValuePair<int, int>, IClassifier> m_items = new Dictionary<KeyValuePair<int, int>, IClassifier>();

			/// <summary>
			/// Setting a pair that already exists overwrites its classifier; assigning null stores
			/// a null entry, which the getter cannot tell apart from an absent pair.
			/// </summary>
			public virtual IClassifier this [int index1, int index2]
			{
				get
				{
					IClassifier item;
					// A missing pair leaves item at its default, so the getter returns null rather
					// than throwing KeyNotFoundException.
					m_items.TryGetValue(new KeyValuePair<int, int>(index1, index2), out item);
					return item;
				}
				set { m_items[new KeyValuePair<int, int>(index1, index2)] = value; }
			}
			public ClassifierIndexer(MulticlassClassifier owner) { m_owner = owner; }
		}
		private SubsetIndexer m_subsetIndexer;

		public virtual ISubsetIndexer Subsets
		{
			get { return m_subsetIndexer; }
		}

		public class SubsetIndexer: ISubsetIndexer 
		{
			private MulticlassClassifier m_owner;

			public virtual int[] this [int c1, int c2]
			{
				get { return null; }
			}
			public SubsetIndexer(MulticlassClassifier owner) { m_owner = owner; }
		}
		private DeviationIndexer m_deviationIndexer;

		public virtual IDeviationIndexer Deviations
		{
			get { return m_deviationIndexer; }
		}

		public class DeviationIndexer: IDeviationIndexer 
		{
			private MulticlassClassifier m_owner;

			private readonly Dictionary<KeyValuePair<int, int>, double> m_items = new Dictionary<KeyValuePair<int, int>, double>();

			public virtual double this [int c1, int c2]
			{
				get
				{
					double item;
					// An unset pair reads as 0.0: for example, after only [2,3] = 0.5 is written,
					// [3,2] returns 0 because the reversed pair is its own key.
					m_items.TryGetValue(new KeyValuePair<int, int>(c1, c2), out item);
					return item;
				}
				set { m_items[new KeyValuePair<int, int>(c1, c2)] = value; }
			}
			public DeviationIndexer(MulticlassClassifier owner) { m_owner = owner; }
		}
		public virtual global::System.ValueType[] SortedClassifiers{ get; }
		private int m_usedClassesCount;
		/// <summary>
		/// Hides the base getter; writes here are also read back through the base UsedClassesCount.
		/// </summary>
		public new virtual int UsedClassesCount { set { m_usedClassesCount = value; base.UsedClassesCount = value; } }
	}
}
namespace Jaltevio.Interop.Template
{
	internal class MulticlassClassifierProxy : SafeProxyHandle
	{
	}
}
namespace Jaltevio.NeuralNetworks.Classification
{
	internal class IMONNARegistration : Jaltevio.Interop.IConversionRegistration
	{
	}
}

#pragma warning restore 1591
