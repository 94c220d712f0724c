/*
 * MocaGeneratorBase adds three events raised around the learning of inner classifiers. It also
 * declares auto-properties for the feature selector, the inner classifier generator, two deviation
 * evaluation functions and the combination settings. Events flow from the internal On* methods
 * into the protected virtual raise_* methods, which invoke the subscribed
 * MOCAGeneratorEventHandler delegates with this generator as sender. Subscription changes are
 * serialised per instance. Each raise works on a snapshot of the delegate, so handlers added or
 * removed during a raise do not affect that raise.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jaltevio.Math.Classification
{
	public abstract class MocaGeneratorBase : ClassifierGeneratorBase, IMOCAGenerator
	{
		#region Events

		/// <summary>
		/// Backing multicast delegate; it is null while no handler is subscribed.
		/// </summary>
		private MOCAGeneratorEventHandler m_innerClassifierLearning;

		public virtual event MOCAGeneratorEventHandler InnerClassifierLearning
		{
			// Synchronized locks on the instance, so concurrent += and -= on the same generator
			// cannot lose a handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_innerClassifierLearning += value;
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_innerClassifierLearning -= value;
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		protected virtual void raise_InnerClassifierLearning(object value0, IMOCAGeneratorEventArgs value1)
		{
			// Copying to a local first means a handler removed on another thread after the null
			// check cannot make the invocation hit null.
			MOCAGeneratorEventHandler eventListener = m_innerClassifierLearning;
			if (eventListener != null)
			{
				eventListener(value0, value1);
			}
		}

		private MOCAGeneratorEventHandler m_innerClassifierLearned;

		public virtual event MOCAGeneratorEventHandler InnerClassifierLearned
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_innerClassifierLearned += value;
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_innerClassifierLearned -= value;
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		protected virtual void raise_InnerClassifierLearned(object value0, IMOCAGeneratorEventArgs value1)
		{
			MOCAGeneratorEventHandler eventListener = m_innerClassifierLearned;
			if (eventListener != null)
			{
				eventListener(value0, value1);
			}
		}

		private MOCAGeneratorEventHandler m_innerClassifiersLearnFinished;

		public virtual event MOCAGeneratorEventHandler InnerClassifiersLearnFinished
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_innerClassifiersLearnFinished += value;
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_innerClassifiersLearnFinished -= value;
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		protected virtual void raise_InnerClassifiersLearnFinished(object value0, IMOCAGeneratorEventArgs value1)
		{
			MOCAGeneratorEventHandler eventListener = m_innerClassifiersLearnFinished;
			if (eventListener != null)
			{
				eventListener(value0, value1);
			}
		}

		#endregion

		#region Public Properties

		public virtual IFeatureSelector FeatureSelector
		{
			get;
			set;
		}

		public virtual IClassifierGenerator InnerClassifierGenerator
		{
			get;
			set;
		}

		public virtual IDeviationEvaluationFunction DeviationEvaluationFunction
		{
			get;
			set;
		}

		public virtual IDeviationEvaluationFunction InnerDeviationEvaluationFunction
		{
			get;
			set;
		}

		public virtual BinaryClassifierCombinationMethodEnum BinaryClassifierCombinationMethod
		{
			get;
			set;
		}

		public virtual Boolean ReuseClassifierGeneratorClassifier
		{
			// U1 makes the bool marshal as a single byte.
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// Each On* method delegates to its raise_* counterpart, so overriding raise_* in a derived
		/// class changes what the On* call does.
		/// </summary>
		internal void OnInnerClassifierLearning(IMOCAGeneratorEventArgs e)
		{
			raise_InnerClassifierLearning(this, e);
		}

		internal void OnInnerClassifierLearned(IMOCAGeneratorEventArgs e)
		{
			raise_InnerClassifierLearned(this, e);
		}

		internal void OnInnerClassifiersLearnFinished(IMOCAGeneratorEventArgs e)
		{
			raise_InnerClassifiersLearnFinished(this, e);
		}

		#endregion
	}
}
