/*
 * Wraps native-backed neural network objects in managed classes, each of which lazily creates a
 * SafeProxyHandle and clears it on Dispose. NeuronLayer is an indexable collection of INeuron. Its
 * eight collection events keep subscribers in weak multicast lists and call into Module1 with the
 * native proxy pointer whenever a list's subscription state flips. A generation counter and a
 * dirty flag invalidate its enumerators. RandomInitializer adds DefaultValues, whose getters and
 * setters go through Module1 calls that take no instance argument. ProxyContainerBase,
 * LearningEngineBase and NetworkOptimizerBase layer training settings and epoch events over one
 * proxy handle, and the structs at the end pass their own addresses to Module1 functions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Jaltevio.NeuralNetworks
{
	public partial class NeuronLayer : Jaltevio.Interop.IProxyContainer, INeuronLayer, Jaltevio.System.Collections.ICollectionEvents, Jaltevio.System.Serialization.Binary.ISerializable, IDisposable
	{
		/// <summary>
		/// Created only by the ProxyHandle getter; GetProxy reads this field directly, so
		/// ProxyHandle must have been touched before any event subscription or removal reaches
		/// GetProxy.
		/// </summary>
		private Jaltevio.Interop.Template.NeuronLayerProxyHandle m_proxy;
		/// <summary>
		/// Together with m_generation this versions enumeration: a pending dirty flag is folded
		/// into a generation bump by the next GetEnumerator call, and every live Enumerator checks
		/// both values.
		/// </summary>
		private bool m_dirty;
		private int m_generation;
		/// <summary>
		/// Each of these eight lists stays null until its event is first subscribed, unsubscribed
		/// or raised, because only the matching Get accessor creates it.
		/// </summary>
		private Jaltevio.System.WeakMulticastDelegate m_ItemAdding;
		private Jaltevio.System.WeakMulticastDelegate m_ItemAdded;
		private Jaltevio.System.WeakMulticastDelegate m_ItemChanging;
		private Jaltevio.System.WeakMulticastDelegate m_ItemChanged;
		private Jaltevio.System.WeakMulticastDelegate m_ItemRemoving;
		private Jaltevio.System.WeakMulticastDelegate m_ItemRemoved;
		private Jaltevio.System.WeakMulticastDelegate m_Clearing;
		private Jaltevio.System.WeakMulticastDelegate m_Cleared;

		/// <summary>
		/// Runs once, before the first instance is created or any static member is used, so
		/// Library.Initialize always precedes any Module1 call made through this type.
		/// </summary>
		static NeuronLayer()
		{
			Jaltevio.Library.Initialize();
		}

		/// <summary>
		/// Copies all items into the array starting at slot index, so with Count 5 and index 2 the
		/// array receives items 0 to 4 in slots 2 to 6. The array must hold at least index plus Count
		/// elements.
		/// </summary>
		public virtual void CopyTo(INeuron[] a, int index)
		{
			// Count is read once, so the loop bound is fixed even if the indexer is slow; the
			// destination bounds are left to the array's own checks.
			int count = Count;
			for (int i = 0; i < count; i++)
			{
				a[index + i] = this[i];
			}
		}

		public virtual bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// For example, if m_generation is 4 and m_dirty is true, this call sets the generation to
		/// 5 and clears the flag. Enumerators that captured 4 then throw on their next MoveNext,
		/// while the new one captures 5.
		/// </summary>
		public virtual IEnumerator<INeuron> GetEnumerator()
		{
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator(this);
		}

		/// <summary>
		/// Uses the same versioning step as the typed overload, so calling either one invalidates
		/// enumerators created before a dirty mark.
		/// </summary>
		public virtual IEnumerator GetUntypedEnumerator()
		{
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator(this);
		}

		/// <summary>
		/// Routes the non-generic IEnumerable call through GetUntypedEnumerator so the versioning
		/// step is not skipped.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetUntypedEnumerator();
		}

		/// <summary>
		/// Reads the list's implicit bool conversion before adding and returns its negation, so it
		/// returns true only when that conversion was false before the add.
		/// </summary>
		private static bool AddWeakHandler(Jaltevio.System.WeakMulticastDelegate handlers, Delegate value)
		{
			bool hadHandlers = handlers;
			handlers.Add(value);
			return !hadHandlers;
		}

		/// <summary>
		/// Returns true only when the bool conversion was true before the removal and false after
		/// it; a removal that leaves the conversion unchanged returns false.
		/// </summary>
		private static bool RemoveWeakHandler(Jaltevio.System.WeakMulticastDelegate handlers, Delegate value)
		{
			bool hadHandlers = handlers;
			handlers.Remove(value);
			bool hasHandlers = handlers;
			return hadHandlers && !hasHandlers;
		}

		/// <summary>
		/// Lazy getter; the seven getters below follow the same pattern for their own fields.
		/// </summary>
		private Jaltevio.System.WeakMulticastDelegate GetItemAdding()
		{
			if (m_ItemAdding == null)
				m_ItemAdding = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemAdding;
		}

		/// <summary>
		/// The add accessor calls its Module1 function only when AddWeakHandler reports a
		/// transition, and the remove accessor calls the paired function only when
		/// RemoveWeakHandler does; the seven events below repeat this with their own function
		/// pairs.
		/// </summary>
		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemAdding
		{
			add
			{
				if (AddWeakHandler(GetItemAdding(), value))
					global::Module1.adko(GetProxy());
				// Keeps this instance reachable until the native call above has returned, so the
				// proxy handle cannot be finalized while its raw pointer is still in use.
				GC.KeepAlive(this);
			}
			remove
			{
				if (RemoveWeakHandler(GetItemAdding(), value))
					global::Module1.adkn(GetProxy());
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Invokes the weak list with a two-element argument array of sender and e; the list is
		/// created even when nobody has subscribed.
		/// </summary>
		public virtual void raise_ItemAdding(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetItemAdding().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetItemAdded()
		{
			if (m_ItemAdded == null)
				m_ItemAdded = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemAdded;
		}

		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemAdded
		{
			add
			{
				if (AddWeakHandler(GetItemAdded(), value))
					global::Module1.adkm(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				if (RemoveWeakHandler(GetItemAdded(), value))
					global::Module1.adkl(GetProxy());
				GC.KeepAlive(this);
			}
		}

		public virtual void raise_ItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetItemAdded().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetItemChanging()
		{
			if (m_ItemChanging == null)
				m_ItemChanging = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemChanging;
		}

		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemChanging
		{
			add
			{
				if (AddWeakHandler(GetItemChanging(), value))
					global::Module1.adkg(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				if (RemoveWeakHandler(GetItemChanging(), value))
					global::Module1.adkf(GetProxy());
				GC.KeepAlive(this);
			}
		}

		public virtual void raise_ItemChanging(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetItemChanging().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetItemChanged()
		{
			if (m_ItemChanged == null)
				m_ItemChanged = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemChanged;
		}

		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemChanged
		{
			add
			{
				if (AddWeakHandler(GetItemChanged(), value))
					global::Module1.adke(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				if (RemoveWeakHandler(GetItemChanged(), value))
					global::Module1.adkd(GetProxy());
				GC.KeepAlive(this);
			}
		}

		public virtual void raise_ItemChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetItemChanged().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetItemRemoving()
		{
			if (m_ItemRemoving == null)
				m_ItemRemoving = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemRemoving;
		}

		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemRemoving
		{
			add
			{
				if (AddWeakHandler(GetItemRemoving(), value))
					global::Module1.adkk(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				if (RemoveWeakHandler(GetItemRemoving(), value))
					global::Module1.adkj(GetProxy());
				GC.KeepAlive(this);
			}
		}

		public virtual void raise_ItemRemoving(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetItemRemoving().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetItemRemoved()
		{
			if (m_ItemRemoved == null)
				m_ItemRemoved = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemRemoved;
		}

		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemRemoved
		{
			add
			{
				if (AddWeakHandler(GetItemRemoved(), value))
					global::Module1.adki(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				if (RemoveWeakHandler(GetItemRemoved(), value))
					global::Module1.adkh(GetProxy());
				GC.KeepAlive(this);
			}
		}

		public virtual void raise_ItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetItemRemoved().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetClearing()
		{
			if (m_Clearing == null)
				m_Clearing = new Jaltevio.System.WeakMulticastDelegate();
			return m_Clearing;
		}

		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler Clearing
		{
			add
			{
				if (AddWeakHandler(GetClearing(), value))
					global::Module1.adkc(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				if (RemoveWeakHandler(GetClearing(), value))
					global::Module1.adkb(GetProxy());
				GC.KeepAlive(this);
			}
		}

		public virtual void raise_Clearing(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetClearing().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		private Jaltevio.System.WeakMulticastDelegate GetCleared()
		{
			if (m_Cleared == null)
				m_Cleared = new Jaltevio.System.WeakMulticastDelegate();
			return m_Cleared;
		}

		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler Cleared
		{
			add
			{
				if (AddWeakHandler(GetCleared(), value))
					global::Module1.adka(GetProxy());
				GC.KeepAlive(this);
			}
			remove
			{
				if (RemoveWeakHandler(GetCleared(), value))
					global::Module1.adjz(GetProxy());
				GC.KeepAlive(this);
			}
		}

		public virtual void raise_Cleared(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			GetCleared().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Reinterprets the handle's value as a NativeProxyState pointer through
		/// NeuronLayerProxyHandle.Proxy. The KeepAlive call ensures the handle is not collected
		/// before the pointer has been read.
		/// </summary>
		internal unsafe Jaltevio.Interop.Template.NativeProxyState* GetProxy()
		{
			Jaltevio.Interop.Template.NativeProxyState* proxy = m_proxy.Proxy();
			GC.KeepAlive(this);
			return proxy;
		}

		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[Browsable(false)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			// Creates the handle on first access, so Dispose(true) on a layer that never had one
			// creates an empty handle and then sets it to null.
			get
			{
				if (m_proxy == null)
					m_proxy = new Jaltevio.Interop.Template.NeuronLayerProxyHandle();
				return m_proxy;
			}
		}

		/// <summary>
		/// Only the disposing path touches the handle; Dispose(false) leaves managed objects alone,
		/// as they may already be finalized.
		/// </summary>
		protected virtual unsafe void Dispose(bool disposing)
		{
			if (disposing)
			{
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Suppresses finalization after the explicit release so Dispose(false) is not run again
		/// later.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Iterates by index from a count and generation captured at construction, re-reading each
		/// item through the layer's indexer on every Current access.
		/// </summary>
		internal class Enumerator : IEnumerator<INeuron>
		{
			private int m_index;
			private int m_count;
			private int m_generation;
			private NeuronLayer m_collection;

			public Enumerator(NeuronLayer collection)
			{
				m_index = -1;
				// A snapshot of Count; later size changes are seen only through the dirty flag or
				// the generation.
				m_count = collection.Count;
				m_generation = collection.m_generation;
				m_collection = collection;
			}

			INeuron IEnumerator<INeuron>.Current
			{
				get { return GetCurrent(); }
			}

			public virtual object Current
			{
				get { return GetCurrent(); }
			}

			/// <summary>
			/// Checks the version before advancing. With a count of 3, calls return true for
			/// indexes 0, 1 and 2 and false when the index reaches 3.
			/// </summary>
			public virtual bool MoveNext()
			{
				if (m_collection.m_dirty || m_collection.m_generation != m_generation)
					throw new InvalidOperationException();
				m_index++;
				return m_index < m_count;
			}

			/// <summary>
			/// Rewinds without re-checking the version; the next MoveNext performs that check.
			/// </summary>
			public virtual void Reset()
			{
				m_index = -1;
			}

			/// <summary>
			/// Throws InvalidOperationException before the first MoveNext, after the end, or once
			/// the layer is dirty or its generation has moved on; otherwise it returns the item at
			/// the current index.
			/// </summary>
			private INeuron GetCurrent()
			{
				if (m_index >= 0 && m_index < m_count && !m_collection.m_dirty && m_collection.m_generation == m_generation)
				{
					INeuron current = m_collection[m_index];
					GC.KeepAlive(this);
					return current;
				}
				throw new InvalidOperationException();
			}

			/// <summary>
			/// Holds no resources; this is an override point only.
			/// </summary>
			protected virtual void Dispose(bool disposing)
			{
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
				GC.KeepAlive(this);
			}
		}
	}

	/// <summary>
	/// Has only a parameterless constructor and adds no members of its own.
	/// </summary>
	internal class INeuronLayerRegistration : Jaltevio.Interop.IConversionRegistration
	{
		public INeuronLayerRegistration()
		{
		}
	}

	public abstract partial class InitializerBase : Jaltevio.Interop.IProxyContainer, IInitializer, IDisposable
	{
		/// <summary>
		/// Internal rather than private so RandomInitializer.ReleaseProxy can dispose it directly.
		/// </summary>
		internal Jaltevio.Interop.Template.InitializerProxyHandle m_proxy;

		/// <summary>
		/// Plain auto-properties kept in managed fields; nothing here forwards them to the proxy.
		/// </summary>
		public virtual double Minimum { get; set; }

		public virtual double Maximum { get; set; }

		[Browsable(false)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[ReadOnly(true)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == null)
					m_proxy = new Jaltevio.Interop.Template.InitializerProxyHandle();
				return m_proxy;
			}
		}

		public InitializerBase()
		{
		}

		protected virtual unsafe void Dispose(bool disposing)
		{
			if (disposing)
			{
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}

	public partial class RandomInitializer : InitializerBase, IRandomInitializer, Jaltevio.System.Serialization.Binary.ISerializable
	{
		/// <summary>
		/// One instance shared by every caller of DefaultValues.
		/// </summary>
		private static DefaultValuesClass m_defaultValues = new DefaultValuesClass();

		public static DefaultValuesClass DefaultValues
		{
			get { return m_defaultValues; }
		}

		/// <summary>
		/// Disposes the proxy handle directly; if the handle has never been created, m_proxy is
		/// null and nothing is released here.
		/// </summary>
		private void ReleaseProxy()
		{
			if (m_proxy != null)
				((IDisposable)m_proxy).Dispose();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The try/finally makes base.Dispose(true) run even if disposing the handle throws; after
		/// that, the base class sets the handle's value to null.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseProxy();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// Keeps no fields; every getter and setter goes straight to a Module1 call with no
		/// instance argument, so separate DefaultValuesClass instances read and write the same
		/// values.
		/// </summary>
		public class DefaultValuesClass
		{
			public double Minimum
			{
				get
				{
					double minimum = global::Module1.agfh();
					GC.KeepAlive(this);
					return minimum;
				}
				set { global::Module1.agfg(value); }
			}

			public double Maximum
			{
				get
				{
					double maximum = global::Module1.agff();
					GC.KeepAlive(this);
					return maximum;
				}
				set { global::Module1.agfe(value); }
			}

			/// <summary>
			/// Crosses the native boundary as an unsigned value: the setter casts with (uint), so
			/// in the default unchecked context -1 is passed as 4294967295, and the getter casts
			/// the result back with (int).
			/// </summary>
			public int Seed
			{
				get
				{
					int seed = (int)global::Module1.agfd();
					GC.KeepAlive(this);
					return seed;
				}
				set { global::Module1.agfc((uint)value); }
			}

			public DefaultValuesClass()
			{
			}
		}
	}

	internal class IRandomInitializerRegistration : Jaltevio.Interop.IConversionRegistration
	{
		public IRandomInitializerRegistration()
		{
		}
	}

	public class ProxyContainerBase : Jaltevio.Interop.IProxyContainer, IDisposable
	{
		/// <summary>
		/// Created lazily by ProxyHandle, as in the classes above.
		/// </summary>
		internal Jaltevio.Interop.Template.SingleValroRexworkOptimizerProxy m_proxy;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[ReadOnly(true)]
		[Browsable(false)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == null)
					m_proxy = new Jaltevio.Interop.Template.SingleValroRexworkOptimizerProxy();
				return m_proxy;
			}
		}

		public ProxyContainerBase()
		{
		}

		protected virtual unsafe void Dispose(bool disposing)
		{
			if (disposing)
			{
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}

	public abstract partial class LearningEngineBase : ProxyContainerBase, ILearningEngine
	{
		public virtual INeuralNetwork NeuralNetwork { get; set; }

		/// <summary>
		/// Field-like events held as ordinary managed delegates, unlike the weak lists in
		/// NeuronLayer.
		/// </summary>
		public virtual event EpochCompletedEventHandler EpochCompleted;

		protected virtual void raise_EpochCompleted(object sender, IEpochCompletedEventArgs e)
		{
			// Copies the delegate to a local so that a handler removed on another thread between
			// the null check and the call cannot cause a null invocation.
			EpochCompletedEventHandler handler = EpochCompleted;
			if (handler != null)
				handler(sender, e);
		}

		public virtual event EpochCompletedEventHandler EpochsCompleted;

		protected virtual void raise_EpochsCompleted(object sender, IEpochCompletedEventArgs e)
		{
			EpochCompletedEventHandler handler = EpochsCompleted;
			if (handler != null)
				handler(sender, e);
		}

		public virtual double ValidationRatio { get; set; }

		public virtual bool SplitSamples { get; set; }

		public virtual BalanceLearnSamplesModeEnum BalanceLearnSamplesMode { get; set; }

		/// <summary>
		/// Goes through the ProxyHandle getter, so a handle is created here if none existed.
		/// </summary>
		private unsafe void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Raises the event with this engine as the sender, whatever object triggered the call.
		/// </summary>
		internal void OnEpochCompleted(IEpochCompletedEventArgs e)
		{
			raise_EpochCompleted(this, e);
		}

		internal void OnEpochsCompleted(IEpochCompletedEventArgs e)
		{
			raise_EpochsCompleted(this, e);
		}

		/// <summary>
		/// Clears the handle itself, then lets the base class clear it a second time; the finally
		/// block keeps the base step even if the first one throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseProxy();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}

	/// <summary>
	/// Adds only stored settings, among them an inner ILearningEngine kept as a plain property.
	/// </summary>
	public abstract class NetworkOptimizerBase : LearningEngineBase, INetworkOptimizer
	{
		public virtual Jaltevio.Math.IDeviationEvaluationFunction DeviationEvaluationFunction { get; set; }

		public virtual ILearningEngine InnerLearningEngine { get; set; }

		public virtual bool ConfirmResult { get; set; }
	}
}
namespace Jaltevio.Interop.Template
{
	internal class NeuronLayerProxyHandle : SafeProxyHandle
	{
	    /// <summary>
	    /// A raw cast of the handle's current value; a cleared handle yields whatever pointer value
	    /// Handle then holds, with no check here.
	    /// </summary>
	    internal unsafe global::Jaltevio.Interop.Template.NativeProxyState* Proxy() { return (global::Jaltevio.Interop.Template.NativeProxyState*)Handle; }
		public NeuronLayerProxyHandle()
		{
		}
	}

	/// <summary>
	/// Adds nothing beyond SafeProxyHandle; InitializerBase uses it as the concrete handle type.
	/// </summary>
	internal class InitializerProxyHandle : SafeProxyHandle
	{
		public InitializerProxyHandle()
		{
		}
	}
}
namespace Jaltevio.System.Template
{
	/// <summary>
	/// The explicit size of 8 matches the single long field, keeping the block one native word wide
	/// for the pointer passed to Module1.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NeuralNativeBlockOne
	{
		private long m_native;

		/// <summary>
		/// Passes this block's address, not a copy, to Module1; the two structs below follow the
		/// same pattern with their own functions.
		/// </summary>
		public static unsafe void ReleaseNative(NeuralNativeBlockOne* block)
		{
			global::Module1.agdx(block);
		}
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NeuralNativeBlockTwo
	{
		private long m_native;

		public static unsafe void ResetNative(NeuralNativeBlockTwo* block)
		{
			global::Module1.agdz(block);
		}
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NeuralNativeBlockThree
	{
		private long m_native;

		public static unsafe void DisposeNative(NeuralNativeBlockThree* block)
		{
			global::Module1.agdv(block);
		}
	}
}
