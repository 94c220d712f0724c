/*
 * Wraps a native thumbnail-generator collection behind the managed collection, event and disposal
 * interfaces. The internal constructor allocates a 160-byte native record, builds it around this
 * instance and the given native object, and stores the result in the lazily created proxy handle.
 * Each later native call reads that pointer back through the handle. Each of the eight collection
 * events keeps its handlers in its own weak delegate list, and asks the native side to register or
 * revoke its callback only when that list's Boolean state flips. Enumeration is guarded by the
 * shared m_dirty flag and m_generation counter, which the nested Enumerator compares on every
 * step.
 */
namespace Jaltevio.IO.Preview
{
	using Jaltevio.System;
	using Jaltevio.System.Collections;
	using Jaltevio.Interop;
	using System = global::System;
	using GC = global::System.GC;
	
	
	#region Collection
	
	public partial class ThumbnailsGeneratorCollection : IThumbnailsGeneratorCollection, Jaltevio.System.Collections.ICollectionEvents, Jaltevio.Interop.IProxyContainer, System.IDisposable
	{
		/// <summary>
		/// Created on the first read of ProxyHandle. The constructor reads ProxyHandle, so every
		/// accessor that calls m_proxy.Proxy() afterwards finds this field set.
		/// </summary>
		private Jaltevio.Interop.Template.CollectionProxyHandle4 m_proxy;
		/// <summary>
		/// Marks that the collection changed since the last enumerator was created. GetEnumerator
		/// and GetUntypedEnumerator fold it into m_generation, and Enumerator throws from MoveNext
		/// and Current while it is set.
		/// </summary>
		private System.Boolean m_dirty;
		/// <summary>
		/// Version number that each Enumerator copies when it is created; a later mismatch makes
		/// MoveNext and Current throw InvalidOperationException.
		/// </summary>
		private int m_generation;
		/// <summary>
		/// Runs Library.Initialize once, before the first instance is built or any static member is
		/// used.
		/// </summary>
		static ThumbnailsGeneratorCollection()
		{
			Library.Initialize();
		}
		internal unsafe ThumbnailsGeneratorCollection( Jaltevio.System.Template.NativeStub05* unmanagedObject )
			: base()
		{
			m_dirty = false;
			// Raw 160-byte block from Module1.@new. It goes to Module1.delete only when
			// construction throws; otherwise the native record built in it is handed to the proxy
			// handle.
			Jaltevio.Interop.Template.NativeTemplateRecord26* allocated = ((Jaltevio.Interop.Template.NativeTemplateRecord26*)Module1.@new(160ul));
			System.Boolean constructed = false;
			Jaltevio.Interop.Template.NativeTemplateRecord26* newHandle;
			try
			{
				// A null allocation skips construction and leaves the proxy handle holding null.
				if( allocated != null )
				{
					// The native side receives this managed instance together with the wrapped
					// native object.
					newHandle = Module1.ConstructThumbnailsGeneratorCollection( allocated, this, unmanagedObject, 1 );
				}
				else
				{
					newHandle = null;
				}
				// Set only after ConstructThumbnailsGeneratorCollection returns, so an exception
				// from it leaves the flag false and sends the block to Module1.delete in the
				// finally clause.
				constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					Module1.delete( allocated, 160ul );
				}
			}
			// Reading ProxyHandle here creates m_proxy before the handle is stored in it.
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)newHandle;
			// Keeps this instance reachable until the handle has been stored.
			GC.KeepAlive( this );
		}
		#region IThumbnailsGeneratorCollection Members
		/// <summary>
		/// Copies items 0 through Count-1 into array starting at slot index;
		/// with Count 3 and index 2, items 0, 1 and 2 land in array[2], array[3] and array[4].
		/// </summary>
		public virtual void CopyTo( IThumbnailsGenerator[] array, System.Int32 index )
		{
			int indexLocal;
			int countLocal = Count;
			indexLocal = 0;
			// An empty collection copies nothing and leaves array untouched.
			if( indexLocal < countLocal )
			{
				// The target offset stays fixed for the whole loop, so array needs at least index
				// + Count slots. Otherwise an IndexOutOfRangeException is thrown partway through,
				// after the earlier items were already written.
				int indexDifference = index;
				do
				{
					array[indexDifference+indexLocal] = this[indexLocal];
					indexLocal = indexLocal + 1;
				} while( indexLocal < countLocal );
			}
		}
		/// <summary>
		/// Always false. U1 marshals the Boolean result as a single byte.
		/// </summary>
		public virtual bool IsReadOnly
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			get	{ return false; }
		}
		public virtual System.Collections.Generic.IEnumerator<IThumbnailsGenerator> GetEnumerator()
		{
			// Clearing the flag here means only enumerators created before the next native change
			// are invalidated; a change before a fresh enumerator moves m_generation on, so older ones stay invalid.
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator( this );
		}
		/// <summary>
		/// Does the same generation bookkeeping as GetEnumerator, so typed and untyped enumerators
		/// become invalid under the same changes.
		/// </summary>
		public virtual System.Collections.IEnumerator GetUntypedEnumerator()
		{
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator( this );
		}
		#endregion
		#region IEnumerable Members
		/// <summary>
		/// Non-generic callers go through GetUntypedEnumerator and so share its invalidation rules.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetUntypedEnumerator();
		}
		#endregion
		/// <summary>
		/// Weak list of ItemAdding handlers, created on first use by GetItemAdding. A remove or
		/// raise call that comes first also creates it.
		/// </summary>
		private WeakMulticastDelegate m_ItemAdding;
		private WeakMulticastDelegate GetItemAdding()
		{
			if( m_ItemAdding == null )
			{
				m_ItemAdding = new WeakMulticastDelegate();
			}
			return m_ItemAdding;
		}
		public virtual unsafe event CollectionEventHandler ItemAdding
		{
			add
			{
				Jaltevio.Interop.Template.NativeTemplateRecord26* unmanagedObject;
				System.Boolean wasRegistered;
				// The list is read through its conversion to Boolean before the new handler is
				// added. The native ItemAdding callback is registered only when that value was
				// false, so later subscriptions share one native registration.
				wasRegistered = GetItemAdding();
				GetItemAdding().Add( (System.Delegate)value );
				if ( ! wasRegistered )
				{
					unmanagedObject = m_proxy.Proxy();
					
					// Keeps this instance reachable at least until after its native pointer has
					// been read.
					GC.KeepAlive( this );
					Module1.RegisterCollectionItemAdding( unmanagedObject );
				}
				
				GC.KeepAlive( this );
			}
			remove
			{
				Jaltevio.Interop.Template.NativeTemplateRecord26* unmanagedObject;
				// Constant true that the pre-removal state is compared against.
				System.Boolean invocationListModified = true;
				System.Boolean wasRegistered;
				wasRegistered = GetItemAdding();
				GetItemAdding().Remove( (System.Delegate)value );
				// Revokes the native callback only when the list converted to true before this
				// removal and converts to false after it. Any other outcome leaves the native
				// registration as it was.
				if( ( wasRegistered == invocationListModified ) && ( ! GetItemAdding() ) )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RevokeCollectionItemAdding( unmanagedObject );
				}
				
				GC.KeepAlive( this );
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemAdding( System.Object @sender, ICollectionEventArgs e )
		{
			// Handlers receive sender and e packed into a two-element argument array.
			GetItemAdding().Invoke( new object[] { sender, e } );
			
			GC.KeepAlive( this );
		}
		/// <summary>
		/// Weak list of ItemAdded handlers, created lazily like the ItemAdding list.
		/// </summary>
		private WeakMulticastDelegate m_ItemAdded;
		private WeakMulticastDelegate GetItemAdded()
		{
			if( m_ItemAdded == null )
			{
				m_ItemAdded = new WeakMulticastDelegate();
			}
			return m_ItemAdded;
		}
		public virtual unsafe event CollectionEventHandler ItemAdded
		{
			add
			{
				Jaltevio.Interop.Template.NativeTemplateRecord26* unmanagedObject;
				System.Boolean wasRegistered;
				// Registers the native ItemAdded callback only when the list converted to false
				// before this add.
				wasRegistered = GetItemAdded();
				GetItemAdded().Add( (System.Delegate)value );
				if ( ! wasRegistered )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RegisterCollectionItemAdded( unmanagedObject );
				}
				
				GC.KeepAlive( this );
			}
			remove
			{
				Jaltevio.Interop.Template.NativeTemplateRecord26* unmanagedObject;
				System.Boolean invocationListModified = true;
				System.Boolean wasRegistered;
				wasRegistered = GetItemAdded();
				GetItemAdded().Remove( (System.Delegate)value );
				// Revokes the native ItemAdded callback only on a change from true before removal
				// to false after it.
				if( ( wasRegistered == invocationListModified ) && ( ! GetItemAdded() ) )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RevokeCollectionItemAdded( unmanagedObject );
				}
				
				GC.KeepAlive( this );
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemAdded( System.Object @sender, ICollectionEventArgs e )
		{
			GetItemAdded().Invoke( new object[] { sender, e } );
			
			GC.KeepAlive( this );
		}
		/// <summary>
		/// Weak list of ItemChanging handlers, created on first use.
		/// </summary>
		private WeakMulticastDelegate m_ItemChanging;
		private WeakMulticastDelegate GetItemChanging()
		{
			if( m_ItemChanging == null )
			{
				m_ItemChanging = new WeakMulticastDelegate();
			}
			return m_ItemChanging;
		}
		public virtual unsafe event CollectionEventHandler ItemChanging
		{
			add
			{
				Jaltevio.Interop.Template.NativeTemplateRecord26* unmanagedObject;
				System.Boolean wasRegistered;
				// Same rule as ItemAdding: native registration happens only when the pre-add state
				// is false.
				wasRegistered = GetItemChanging();
				GetItemChanging().Add( (System.Delegate)value );
				if ( ! wasRegistered )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RegisterCollectionItemChanging( unmanagedObject );
				}
				
				GC.KeepAlive( this );
			}
			remove
			{
				Jaltevio.Interop.Template.NativeTemplateRecord26* unmanagedObject;
				System.Boolean invocationListModified = true;
				System.Boolean wasRegistered;
				wasRegistered = GetItemChanging();
				GetItemChanging().Remove( (System.Delegate)value );
				// Native revocation happens only when this removal turns the list's state from
				// true to false.
				if( ( wasRegistered == invocationListModified ) && ( ! GetItemChanging() ) )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RevokeCollectionItemChanging( unmanagedObject );
				}
				
				GC.KeepAlive( this );
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemChanging( System.Object @sender, ICollectionEventArgs e )
		{
			GetItemChanging().Invoke( new object[] { sender, e } );
			
			GC.KeepAlive( this );
		}
		/// <summary>
		/// Weak list of ItemChanged handlers, created on first use.
		/// </summary>
		private WeakMulticastDelegate m_ItemChanged;
		private WeakMulticastDelegate GetItemChanged()
		{
			if( m_ItemChanged == null )
			{
				m_ItemChanged = new WeakMulticastDelegate();
			}
			return m_ItemChanged;
		}
		public virtual unsafe event CollectionEventHandler ItemChanged
		{
			add
			{
				Jaltevio.Interop.Template.NativeTemplateRecord26* unmanagedObject;
				System.Boolean wasRegistered;
				// Registers the native ItemChanged callback only when the list converted to false
				// before this add.
				wasRegistered = GetItemChanged();
				GetItemChanged().Add( (System.Delegate)value );
				if ( ! wasRegistered )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RegisterCollectionItemChanged( unmanagedObject );
				}
				
				GC.KeepAlive( this );
			}
			remove
			{
				Jaltevio.Interop.Template.NativeTemplateRecord26* unmanagedObject;
				System.Boolean invocationListModified = true;
				System.Boolean wasRegistered;
				wasRegistered = GetItemChanged();
				GetItemChanged().Remove( (System.Delegate)value );
				// Revokes the native ItemChanged callback only on a true-to-false change caused by
				// this removal.
				if( ( wasRegistered == invocationListModified ) && ( ! GetItemChanged() ) )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RevokeCollectionItemChanged( unmanagedObject );
				}
				
				GC.KeepAlive( this );
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemChanged( System.Object @sender, ICollectionEventArgs e )
		{
			GetItemChanged().Invoke( new object[] { sender, e } );
			
			GC.KeepAlive( this );
		}
		/// <summary>
		/// Weak list of ItemRemoving handlers, created on first use.
		/// </summary>
		private WeakMulticastDelegate m_ItemRemoving;
		private WeakMulticastDelegate GetItemRemoving()
		{
			if( m_ItemRemoving == null )
			{
				m_ItemRemoving = new WeakMulticastDelegate();
			}
			return m_ItemRemoving;
		}
		public virtual unsafe event CollectionEventHandler ItemRemoving
		{
			add
			{
				Jaltevio.Interop.Template.NativeTemplateRecord26* unmanagedObject;
				System.Boolean wasRegistered;
				// Registers the native ItemRemoving callback only when the pre-add state is false.
				wasRegistered = GetItemRemoving();
				GetItemRemoving().Add( (System.Delegate)value );
				if ( ! wasRegistered )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RegisterCollectionItemRemoving( unmanagedObject );
				}
				
				GC.KeepAlive( this );
			}
			remove
			{
				Jaltevio.Interop.Template.NativeTemplateRecord26* unmanagedObject;
				System.Boolean invocationListModified = true;
				System.Boolean wasRegistered;
				wasRegistered = GetItemRemoving();
				GetItemRemoving().Remove( (System.Delegate)value );
				// Revokes the native ItemRemoving callback only on a true-to-false change caused
				// by this removal.
				if( ( wasRegistered == invocationListModified ) && ( ! GetItemRemoving() ) )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RevokeCollectionItemRemoving( unmanagedObject );
				}
				
				GC.KeepAlive( this );
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemRemoving( System.Object @sender, ICollectionEventArgs e )
		{
			GetItemRemoving().Invoke( new object[] { sender, e } );
			
			GC.KeepAlive( this );
		}
		/// <summary>
		/// Weak list of ItemRemoved handlers, created on first use.
		/// </summary>
		private WeakMulticastDelegate m_ItemRemoved;
		private WeakMulticastDelegate GetItemRemoved()
		{
			if( m_ItemRemoved == null )
			{
				m_ItemRemoved = new WeakMulticastDelegate();
			}
			return m_ItemRemoved;
		}
		public virtual unsafe event CollectionEventHandler ItemRemoved
		{
			add
			{
				Jaltevio.Interop.Template.NativeTemplateRecord26* unmanagedObject;
				System.Boolean wasRegistered;
				// Registers the native ItemRemoved callback only when the pre-add state is false.
				wasRegistered = GetItemRemoved();
				GetItemRemoved().Add( (System.Delegate)value );
				if ( ! wasRegistered )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RegisterCollectionItemRemoved( unmanagedObject );
				}
				
				GC.KeepAlive( this );
			}
			remove
			{
				Jaltevio.Interop.Template.NativeTemplateRecord26* unmanagedObject;
				System.Boolean invocationListModified = true;
				System.Boolean wasRegistered;
				wasRegistered = GetItemRemoved();
				GetItemRemoved().Remove( (System.Delegate)value );
				// Revokes the native ItemRemoved callback only on a true-to-false change caused by
				// this removal.
				if( ( wasRegistered == invocationListModified ) && ( ! GetItemRemoved() ) )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RevokeCollectionItemRemoved( unmanagedObject );
				}
				
				GC.KeepAlive( this );
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemRemoved( System.Object @sender, ICollectionEventArgs e )
		{
			GetItemRemoved().Invoke( new object[] { sender, e } );
			
			GC.KeepAlive( this );
		}
		/// <summary>
		/// Weak list of Clearing handlers, created on first use.
		/// </summary>
		private WeakMulticastDelegate m_Clearing;
		private WeakMulticastDelegate GetClearing()
		{
			if( m_Clearing == null )
			{
				m_Clearing = new WeakMulticastDelegate();
			}
			return m_Clearing;
		}
		public virtual unsafe event CollectionEventHandler Clearing
		{
			add
			{
				Jaltevio.Interop.Template.NativeTemplateRecord26* unmanagedObject;
				System.Boolean wasRegistered;
				// Registers the native Clearing callback only when the pre-add state is false.
				wasRegistered = GetClearing();
				GetClearing().Add( (System.Delegate)value );
				if ( ! wasRegistered )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RegisterCollectionClearing( unmanagedObject );
				}
				
				GC.KeepAlive( this );
			}
			remove
			{
				Jaltevio.Interop.Template.NativeTemplateRecord26* unmanagedObject;
				System.Boolean invocationListModified = true;
				System.Boolean wasRegistered;
				wasRegistered = GetClearing();
				GetClearing().Remove( (System.Delegate)value );
				// Revokes the native Clearing callback only on a true-to-false change caused by
				// this removal.
				if( ( wasRegistered == invocationListModified ) && ( ! GetClearing() ) )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RevokeCollectionClearing( unmanagedObject );
				}
				
				GC.KeepAlive( this );
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Clearing( System.Object @sender, ICollectionEventArgs e )
		{
			GetClearing().Invoke( new object[] { sender, e } );
			
			GC.KeepAlive( this );
		}
		/// <summary>
		/// Weak list of Cleared handlers, created on first use.
		/// </summary>
		private WeakMulticastDelegate m_Cleared;
		private WeakMulticastDelegate GetCleared()
		{
			if( m_Cleared == null )
			{
				m_Cleared = new WeakMulticastDelegate();
			}
			return m_Cleared;
		}
		public virtual unsafe event CollectionEventHandler Cleared
		{
			add
			{
				Jaltevio.Interop.Template.NativeTemplateRecord26* unmanagedObject;
				System.Boolean wasRegistered;
				// Registers the native Cleared callback only when the pre-add state is false.
				wasRegistered = GetCleared();
				GetCleared().Add( (System.Delegate)value );
				if ( ! wasRegistered )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RegisterCollectionCleared( unmanagedObject );
				}
				
				GC.KeepAlive( this );
			}
			remove
			{
				Jaltevio.Interop.Template.NativeTemplateRecord26* unmanagedObject;
				System.Boolean invocationListModified = true;
				System.Boolean wasRegistered;
				wasRegistered = GetCleared();
				GetCleared().Remove( (System.Delegate)value );
				// Revokes the native Cleared callback only on a true-to-false change caused by
				// this removal.
				if( ( wasRegistered == invocationListModified ) && ( ! GetCleared() ) )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RevokeCollectionCleared( unmanagedObject );
				}
				
				GC.KeepAlive( this );
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Cleared( System.Object @sender, ICollectionEventArgs e )
		{
			// Like the other raise methods, raising with no subscribers still creates the list
			// through its getter.
			GetCleared().Invoke( new object[] { sender, e } );
			
			GC.KeepAlive( this );
		}
		#region ProxyContainer Members
		internal unsafe Jaltevio.Interop.Template.NativeTemplateRecord26* GetProxy()
		{
			// Reinterprets the handle stored in m_proxy as the native record pointer.
			Jaltevio.Interop.Template.NativeTemplateRecord26* returnValue = m_proxy.Proxy();
			
			GC.KeepAlive( this );
			return returnValue;
		}
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.ReadOnly( true )]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			// Lazily creates the handle object, so this getter does not return null.
			get
			{
				if( m_proxy == null )
				{
					m_proxy = new Jaltevio.Interop.Template.CollectionProxyHandle4();
				}
				return m_proxy;
			}
		}
		#endregion
		#region Dispose
		protected virtual unsafe void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean disposing)
		{
			// Only an explicit dispose clears the stored handle; a call with disposing false does
			// nothing here.
			if( disposing )
			{
				ProxyHandle.Handle = null;
				GC.KeepAlive( this );
			}
		}
		public void Dispose()
		{
			Dispose( true );
			// Removes this object from the finalization queue once Dispose(true) has run.
			System.GC.SuppressFinalize( this );
			System.GC.KeepAlive( this );
		}
		#endregion
	}
	
	#endregion
}
namespace Jaltevio.IO.Preview
{
	using Jaltevio.Interop;
	
	
	#region ConversionRegistration
	
	/// <summary>
	/// Declares no members beyond an empty constructor.
	/// </summary>
	internal class IThumbnailsGeneratorCollectionRegistration : Jaltevio.Interop.IConversionRegistration
	{
		public IThumbnailsGeneratorCollectionRegistration()
		{
		}
	}
	
	#endregion
}
namespace Jaltevio.Interop.Template
{
	internal class CollectionProxyHandle4 : SafeProxyHandle
	{
	    /// <summary>
	    /// Reinterprets the stored Handle as a NativeTemplateRecord26 pointer, for the event
	    /// accessors and GetProxy.
	    /// </summary>
	    internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord26* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord26*)Handle; }
		public CollectionProxyHandle4()
		{
		}
	}
}
