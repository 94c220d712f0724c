/*
 * Wraps a native collection of extended-properties writers in a managed object: the internal
 * constructor builds a native proxy that links this instance to the unmanaged collection and
 * stores its pointer in a lazily created safe handle, which Dispose clears. Eight collection
 * events (adding, added, changing, changed, removing, removed, clearing, cleared) each keep a weak
 * handler list; the matching native notification is connected when the first handler arrives and
 * disconnected when the last one leaves, and raise_ methods pass a notification on to the list.
 * Enumeration snapshots Count and a generation counter. GetEnumerator advances that counter when
 * m_dirty is set, so older enumerators then throw.
 */
using Jaltevio.Interop;
namespace Jaltevio.IO
{
	public partial class ExtendedPropertiesWriterCollection : Jaltevio.IO.IExtendedPropertiesWriterCollection, Jaltevio.System.Collections.ICollectionEvents, Jaltevio.Interop.IProxyContainer, global::System.IDisposable
	{
		/// <summary>
		/// Runs Library.Initialize before the type is first used, so it has run before any instance
		/// is built or Module1 is called.
		/// </summary>
		static ExtendedPropertiesWriterCollection() {
			Library.Initialize();
		}
		/// <summary>
		/// Only the disposing path does work: it clears the handle through ProxyHandle, and
		/// KeepAlive keeps this instance reachable until that store completes. With disposing false
		/// nothing is touched.
		/// </summary>
		protected virtual unsafe void Dispose([global::System.Runtime.InteropServices.MarshalAs( global::System.Runtime.InteropServices.UnmanagedType.U1 )] bool disposing) {
			if (disposing) {
				ProxyHandle.Handle = null;
				global::System.GC.KeepAlive(this);
			}
		}
		/// <summary>
		/// Takes a pointer to the unmanaged collection and builds the native proxy that ties it to
		/// this instance. The proxy pointer ends up in ProxyHandle.
		/// </summary>
		internal unsafe ExtendedPropertiesWriterCollection(Jaltevio_.System.Template.NativeObject2 * unmanagedObject) {
			m_dirty = false;
			// Allocates the 160-byte native proxy record. The same size is passed to delete if
			// construction fails.
			var native = (Jaltevio.Interop.Template.NativeTemplateRecord24*)Module1.@new(160ul);
			Jaltevio.Interop.Template.NativeTemplateRecord24* proxy = null;
			var constructed = false;
			try {
				// If the allocation returned null, no proxy is constructed, constructed still
				// becomes true, and ProxyHandle.Handle is set to null below.
				if (native != null) {
					proxy = Module1.ConstructCollectionProxy(native, this, unmanagedObject, 1);
				}
				constructed = true;
			} finally {
				if (!constructed) {
					Module1.delete(native, 160ul);
				}
			}
			// Reading ProxyHandle here creates m_proxy, which the event accessors and GetProxy
			// later read directly.
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
			global::System.GC.KeepAlive(this);
		}
		/// <summary>
		/// Safe handle holding the native proxy pointer. It stays null until ProxyHandle is first
		/// read.
		/// </summary>
		private Jaltevio.Interop.Template.ManagedProxyHandle2 m_proxy;
		[global::System.ComponentModel.ReadOnly( true ), global::System.ComponentModel.Browsable( false ), global::System.Diagnostics.DebuggerBrowsable( global::System.Diagnostics.DebuggerBrowsableState.Never )]
		public virtual SafeProxyHandle ProxyHandle {
			// Creates the handle on first read, so later reads return the same object.
			get {
				if ( m_proxy == null ) {
					// Construct managed wrapper
					m_proxy = new Jaltevio.Interop.Template.ManagedProxyHandle2();
				}
				return m_proxy;
			}
		}
		/// <summary>
		/// All elements go to a from slot index on, so a[index] receives this[0]; with
		/// Count 3 and index 2, a[2..4] get items 0..2.
		/// </summary>
		public virtual unsafe void CopyTo(Jaltevio.IO.IExtendedPropertiesWriter[] a, int index) {
			// Count is read once. If index + Count exceeds the array length, the failing write
			// throws IndexOutOfRangeException after the earlier slots are already filled. With
			// Count 0 nothing is written, so even a null array passes.
			var dim = Count;
			for (var i = 0; i < dim; i++) {
				a[index + i] = this[i];
			}
		}
		public virtual bool IsReadOnly {
			[return: global::System.Runtime.InteropServices.MarshalAs( global::System.Runtime.InteropServices.UnmanagedType.U1 )]
			get {
				// Always reports a writable collection.
				return false;
			}
		}
		public virtual unsafe global::System.Collections.Generic.IEnumerator<Jaltevio.IO.IExtendedPropertiesWriter> GetEnumerator() {
			// A pending change bumps the generation before the new enumerator snapshots it, so
			// every enumerator created earlier fails its next MoveNext or Current. The flag is
			// then cleared so the new enumerator itself starts valid.
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator(this);
		}
		/// <summary>
		/// Same generation handling as GetEnumerator, for non-generic callers.
		/// </summary>
		public virtual unsafe global::System.Collections.IEnumerator GetUntypedEnumerator() {
			if (m_dirty)
				m_generation++;
			m_dirty = false;
			return new Enumerator(this);
		}
		/// <summary>
		/// The non-generic IEnumerable path goes through GetUntypedEnumerator so it gets the same
		/// generation step.
		/// </summary>
		global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() => this.GetUntypedEnumerator();
		/// <summary>
		/// While true, every enumerator's MoveNext and Current throw. The next GetEnumerator or
		/// GetUntypedEnumerator call turns it into one generation step and clears it.
		/// </summary>
		private bool m_dirty = false;
		/// <summary>
		/// Counter each enumerator copies at creation. For example, an enumerator taken at
		/// generation 3 stops working once a dirty GetEnumerator call moves the counter to 4.
		/// </summary>
		private int m_generation;
	}
}
namespace Jaltevio.IO
{
	public partial class ExtendedPropertiesWriterCollection
	{
		/// <summary>
		/// Weak handler list for ItemAdding. GetItemAdding creates it on first use, so accessors
		/// never see null.
		/// </summary>
		private Jaltevio.System.WeakMulticastDelegate m_ItemAdding;
		private Jaltevio.System.WeakMulticastDelegate GetItemAdding() {
			if ( m_ItemAdding == null )
				m_ItemAdding = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemAdding;
		}
		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemAdding {
			add {
				var handlers = GetItemAdding();
				// The list's bool conversion is read before Add, so the native ItemAdding
				// notification is connected only on the change from the no-handler state. A second
				// subscriber only joins the list, with no native call.
				bool hadHandlers = handlers;
				handlers.Add( value );
				if ( !hadHandlers ) {
					// The proxy pointer comes from m_proxy, created in the constructor through
					// ProxyHandle. KeepAlive holds this instance until after the pointer is read.
					var proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive( this );
					Module1.ConnectItemAdding( proxy );
				}
				global::System.GC.KeepAlive( this );
			}
			remove {
				var expected = true;
				var handlers = GetItemAdding();
				bool hadHandlers = handlers;
				handlers.Remove( value );
				// Disconnects only when handlers existed before Remove and the list converts to
				// false afterwards, so removing an unknown handler from an empty list makes no
				// native call.
				if ( hadHandlers == expected && !GetItemAdding() ) {
					var proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive( this );
					Module1.DisconnectItemAdding( proxy );
				}
				global::System.GC.KeepAlive( this );
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemAdding( object sender, Jaltevio.System.Collections.ICollectionEventArgs e ) {
			// Packs sender and args into one object array, the argument form the weak list's
			// Invoke takes here.
			GetItemAdding().Invoke( new object[] { sender, e } );
			global::System.GC.KeepAlive( this );
		}
		private Jaltevio.System.WeakMulticastDelegate m_ItemAdded;
		private Jaltevio.System.WeakMulticastDelegate GetItemAdded() {
			if ( m_ItemAdded == null )
				m_ItemAdded = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemAdded;
		}
		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemAdded {
			add {
				var handlers = GetItemAdded();
				bool hadHandlers = handlers;
				handlers.Add( value );
				// Same first-subscriber rule as ItemAdding, wiring the native ItemAdded
				// notification.
				if ( !hadHandlers ) {
					var proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive( this );
					Module1.ConnectItemAdded( proxy );
				}
				global::System.GC.KeepAlive( this );
			}
			remove {
				var expected = true;
				var handlers = GetItemAdded();
				bool hadHandlers = handlers;
				handlers.Remove( value );
				// Native ItemAdded is disconnected only when the last handler goes.
				if ( hadHandlers == expected && !GetItemAdded() ) {
					var proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive( this );
					Module1.DisconnectItemAdded( proxy );
				}
				global::System.GC.KeepAlive( this );
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemAdded( object sender, Jaltevio.System.Collections.ICollectionEventArgs e ) {
			// Forwards sender and args to the ItemAdded handler list.
			GetItemAdded().Invoke( new object[] { sender, e } );
			global::System.GC.KeepAlive( this );
		}
		private Jaltevio.System.WeakMulticastDelegate m_ItemChanging;
		private Jaltevio.System.WeakMulticastDelegate GetItemChanging() {
			if ( m_ItemChanging == null )
				m_ItemChanging = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemChanging;
		}
		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemChanging {
			add {
				var handlers = GetItemChanging();
				bool hadHandlers = handlers;
				handlers.Add( value );
				// Connects native ItemChanging only for the first handler.
				if ( !hadHandlers ) {
					var proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive( this );
					Module1.ConnectItemChanging( proxy );
				}
				global::System.GC.KeepAlive( this );
			}
			remove {
				var expected = true;
				var handlers = GetItemChanging();
				bool hadHandlers = handlers;
				handlers.Remove( value );
				// Disconnects native ItemChanging once the list turns empty.
				if ( hadHandlers == expected && !GetItemChanging() ) {
					var proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive( this );
					Module1.DisconnectItemChanging( proxy );
				}
				global::System.GC.KeepAlive( this );
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemChanging( object sender, Jaltevio.System.Collections.ICollectionEventArgs e ) {
			GetItemChanging().Invoke( new object[] { sender, e } );
			global::System.GC.KeepAlive( this );
		}
		private Jaltevio.System.WeakMulticastDelegate m_ItemChanged;
		private Jaltevio.System.WeakMulticastDelegate GetItemChanged() {
			if ( m_ItemChanged == null )
				m_ItemChanged = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemChanged;
		}
		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemChanged {
			add {
				var handlers = GetItemChanged();
				bool hadHandlers = handlers;
				handlers.Add( value );
				// Connects native ItemChanged only for the first handler.
				if ( !hadHandlers ) {
					var proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive( this );
					Module1.ConnectItemChanged( proxy );
				}
				global::System.GC.KeepAlive( this );
			}
			remove {
				var expected = true;
				var handlers = GetItemChanged();
				bool hadHandlers = handlers;
				handlers.Remove( value );
				// Disconnects native ItemChanged once the list turns empty.
				if ( hadHandlers == expected && !GetItemChanged() ) {
					var proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive( this );
					Module1.DisconnectItemChanged( proxy );
				}
				global::System.GC.KeepAlive( this );
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemChanged( object sender, Jaltevio.System.Collections.ICollectionEventArgs e ) {
			GetItemChanged().Invoke( new object[] { sender, e } );
			global::System.GC.KeepAlive( this );
		}
		private Jaltevio.System.WeakMulticastDelegate m_ItemRemoving;
		private Jaltevio.System.WeakMulticastDelegate GetItemRemoving() {
			if ( m_ItemRemoving == null )
				m_ItemRemoving = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemRemoving;
		}
		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemRemoving {
			add {
				var handlers = GetItemRemoving();
				bool hadHandlers = handlers;
				handlers.Add( value );
				// Connects native ItemRemoving only for the first handler.
				if ( !hadHandlers ) {
					var proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive( this );
					Module1.ConnectItemRemoving( proxy );
				}
				global::System.GC.KeepAlive( this );
			}
			remove {
				var expected = true;
				var handlers = GetItemRemoving();
				bool hadHandlers = handlers;
				handlers.Remove( value );
				// Disconnects native ItemRemoving once the list turns empty.
				if ( hadHandlers == expected && !GetItemRemoving() ) {
					var proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive( this );
					Module1.DisconnectItemRemoving( proxy );
				}
				global::System.GC.KeepAlive( this );
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemRemoving( object sender, Jaltevio.System.Collections.ICollectionEventArgs e ) {
			GetItemRemoving().Invoke( new object[] { sender, e } );
			global::System.GC.KeepAlive( this );
		}
		private Jaltevio.System.WeakMulticastDelegate m_ItemRemoved;
		private Jaltevio.System.WeakMulticastDelegate GetItemRemoved() {
			if ( m_ItemRemoved == null )
				m_ItemRemoved = new Jaltevio.System.WeakMulticastDelegate();
			return m_ItemRemoved;
		}
		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemRemoved {
			add {
				var handlers = GetItemRemoved();
				bool hadHandlers = handlers;
				handlers.Add( value );
				// Connects native ItemRemoved only for the first handler.
				if ( !hadHandlers ) {
					var proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive( this );
					Module1.ConnectItemRemoved( proxy );
				}
				global::System.GC.KeepAlive( this );
			}
			remove {
				var expected = true;
				var handlers = GetItemRemoved();
				bool hadHandlers = handlers;
				handlers.Remove( value );
				// Disconnects native ItemRemoved once the list turns empty.
				if ( hadHandlers == expected && !GetItemRemoved() ) {
					var proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive( this );
					Module1.DisconnectItemRemoved( proxy );
				}
				global::System.GC.KeepAlive( this );
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_ItemRemoved( object sender, Jaltevio.System.Collections.ICollectionEventArgs e ) {
			GetItemRemoved().Invoke( new object[] { sender, e } );
			global::System.GC.KeepAlive( this );
		}
		private Jaltevio.System.WeakMulticastDelegate m_Clearing;
		private Jaltevio.System.WeakMulticastDelegate GetClearing() {
			if ( m_Clearing == null )
				m_Clearing = new Jaltevio.System.WeakMulticastDelegate();
			return m_Clearing;
		}
		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler Clearing {
			add {
				var handlers = GetClearing();
				bool hadHandlers = handlers;
				handlers.Add( value );
				// Connects native Clearing only for the first handler.
				if ( !hadHandlers ) {
					var proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive( this );
					Module1.ConnectClearing( proxy );
				}
				global::System.GC.KeepAlive( this );
			}
			remove {
				var expected = true;
				var handlers = GetClearing();
				bool hadHandlers = handlers;
				handlers.Remove( value );
				// Disconnects native Clearing once the list turns empty.
				if ( hadHandlers == expected && !GetClearing() ) {
					var proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive( this );
					Module1.DisconnectClearing( proxy );
				}
				global::System.GC.KeepAlive( this );
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Clearing( object sender, Jaltevio.System.Collections.ICollectionEventArgs e ) {
			GetClearing().Invoke( new object[] { sender, e } );
			global::System.GC.KeepAlive( this );
		}
		private Jaltevio.System.WeakMulticastDelegate m_Cleared;
		private Jaltevio.System.WeakMulticastDelegate GetCleared() {
			if ( m_Cleared == null )
				m_Cleared = new Jaltevio.System.WeakMulticastDelegate();
			return m_Cleared;
		}
		public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler Cleared {
			add {
				var handlers = GetCleared();
				bool hadHandlers = handlers;
				handlers.Add( value );
				// Connects native Cleared only for the first handler.
				if ( !hadHandlers ) {
					var proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive( this );
					Module1.ConnectCleared( proxy );
				}
				global::System.GC.KeepAlive( this );
			}
			remove {
				var expected = true;
				var handlers = GetCleared();
				bool hadHandlers = handlers;
				handlers.Remove( value );
				// Disconnects native Cleared once the list turns empty.
				if ( hadHandlers == expected && !GetCleared() ) {
					var proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive( this );
					Module1.DisconnectCleared( proxy );
				}
				global::System.GC.KeepAlive( this );
			}
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_Cleared( object sender, Jaltevio.System.Collections.ICollectionEventArgs e ) {
			// Forwards sender and args to the Cleared handler list.
			GetCleared().Invoke( new object[] { sender, e } );
			global::System.GC.KeepAlive( this );
		}
		/// <summary>
		/// Returns the raw native proxy pointer to other code in the assembly. KeepAlive keeps this
		/// instance reachable while the pointer is read.
		/// </summary>
		internal unsafe Jaltevio.Interop.Template.NativeTemplateRecord24* GetProxy() {
			var proxy = m_proxy.Proxy();
			global::System.GC.KeepAlive( this );
			return proxy;
		}
		/// <summary>
		/// Index-based enumerator that snapshots Count and the collection's generation at creation
		/// and reads items through the collection's indexer.
		/// </summary>
		internal class Enumerator : global::System.Collections.Generic.IEnumerator<Jaltevio.IO.IExtendedPropertiesWriter>
		{
			/// <summary>
			/// Starts before the first element. Count is captured once, so MoveNext limits
			/// iteration to the size at creation.
			/// </summary>
			public Enumerator(ExtendedPropertiesWriterCollection collection) {
				m_index = -1;
				m_count = collection.Count;
				m_generation = collection.m_generation;
				m_collection = collection;
			}
			private int m_index;
			private int m_count;
			private int m_generation;
			private ExtendedPropertiesWriterCollection m_collection;
			Jaltevio.IO.IExtendedPropertiesWriter global::System.Collections.Generic.IEnumerator<Jaltevio.IO.IExtendedPropertiesWriter>.Current => GetCurrent();
			public virtual object Current => GetCurrent();
			[return: global::System.Runtime.InteropServices.MarshalAs( global::System.Runtime.InteropServices.UnmanagedType.U1 )]
			public virtual bool MoveNext() {
				// Fails if the collection is dirty or its generation moved since creation.
				// Otherwise it advances: with m_count 2 the calls return true, true, false, and
				// later calls keep returning false as m_index keeps growing.
				if ( m_collection.m_dirty || m_collection.m_generation != m_generation ) throw new global::System.InvalidOperationException();
				return ++m_index < m_count;
			}
			public virtual void Reset() {
				// Rewinds the position only. The generation snapshot is kept, so a reset
				// enumerator is still invalid after a generation change.
				m_index = -1;
			}
			private Jaltevio.IO.IExtendedPropertiesWriter GetCurrent() {
				var expected = true;
				var index = m_index;
				// Current is valid only after a MoveNext that returned true. At index -1 before
				// the first MoveNext, or at m_count after the last one, it throws. It also throws
				// when the collection is dirty or its generation moved.
				if ( index >= 0 && index < m_count ) {
					var collection = m_collection;
					if ( collection.m_dirty != expected && collection.m_generation == m_generation ) {
						// The item is fetched from the collection on each read rather than cached.
						var item = collection[index];
						global::System.GC.KeepAlive( this );
						return item;
					}
				}
				throw new global::System.InvalidOperationException();
			}
			/// <summary>
			/// Holds no resources, so disposing does nothing beyond suppressing finalization.
			/// </summary>
			protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs( global::System.Runtime.InteropServices.UnmanagedType.U1 )] bool disposing) {
			}
			public void Dispose() {
				Dispose( true );
				global::System.GC.SuppressFinalize( this );
				global::System.GC.KeepAlive( this );
			}
		}
		/// <summary>
		/// Runs the managed dispose path, which clears the proxy handle, and suppresses
		/// finalization of this instance.
		/// </summary>
		public void Dispose() {
			Dispose( true );
			global::System.GC.SuppressFinalize( this );
			global::System.GC.KeepAlive( this );
		}
	}
}
