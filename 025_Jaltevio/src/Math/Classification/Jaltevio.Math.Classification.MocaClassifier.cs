/*
 * MocaClassifier extends ClassifierBase with a combination-method setting and three indexer
 * objects, for classifiers, subsets and deviations. Each indexer stores only a back-reference to
 * its owner. The Classifiers, Subsets and Deviations properties return whatever the matching
 * private field holds.
 */
using System;

namespace Jaltevio.Math.Classification
{
	public abstract partial class MocaClassifier : ClassifierBase, IMOCA
	{
		#region ClassifierIndexer

		public class ClassifierIndexer : IClassifierIndexer
		{
			private MocaClassifier m_owner;

			public ClassifierIndexer(MocaClassifier owner)
			{
				m_owner = owner;
			}
		}

		#endregion

		#region SubsetIndexer

		public class SubsetIndexer : ISubsetIndexer
		{
			private MocaClassifier m_owner;

			public SubsetIndexer(MocaClassifier owner)
			{
				m_owner = owner;
			}
		}

		#endregion

		#region DeviationIndexer

		public class DeviationIndexer : IDeviationIndexer
		{
			private MocaClassifier m_owner;

			public DeviationIndexer(MocaClassifier owner)
			{
				m_owner = owner;
			}
		}

		#endregion

		#region Private Data

		private ClassifierIndexer m_classifierIndexer;

		private SubsetIndexer m_subsetIndexer;

		private DeviationIndexer m_deviationIndexer;

		#endregion

		#region Public Properties

		/// <summary>
		/// A separate stored value; nothing here reads MOCAGenerator.DefaultValues to initialise
		/// it.
		/// </summary>
		public virtual BinaryClassifierCombinationMethodEnum BinaryClassifierCombinationMethod
		{
			get;
			set;
		}

		public virtual IClassifierIndexer Classifiers
		{
			get
			{
				return m_classifierIndexer;
			}
		}

		public virtual ISubsetIndexer Subsets
		{
			get
			{
				return m_subsetIndexer;
			}
		}

		public virtual IDeviationIndexer Deviations
		{
			get
			{
				return m_deviationIndexer;
			}
		}

		/// <summary>
		/// Get-only auto-property, so it can be assigned only during construction.
		/// </summary>
		public virtual ValueType[] SortedClassifiers
		{
			get;
		}

		#endregion
	}
}
