/*
 * Builds a managed dictionary of modes on top of a native proxy object and bridges native
 * collection and property notifications to managed events. The constructor places a 160-byte
 * native proxy in memory from Module1, stores its pointer in a proxy handle that is created on
 * first use, and then creates the Values view. GetProxy reads that pointer back for every native
 * call. Each event keeps its handlers in a weak multicast list created on first use. Module1 is
 * asked to attach the native hook when that list converts to false before an add, and to detach it
 * when it converts to true before a remove and false after it. The raise_ methods forward sender
 * and arguments to those lists, and ValuesCollection exposes the items as a read-only IList whose
 * reads go back to the dictionary.
 */
namespace Jaltevio.System.Template
{
	/// <summary>
	/// Eight-byte sequential layout holding a single long; the type is used only through pointers,
	/// and Release passes the pointer unchanged to Module1.
	/// </summary>
	[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
	internal unsafe struct NativeRecordA
	{
		private long m_value;

		public static void Release(NativeRecordA* record)
		{
			Module1.ReleaseNativeRecordA(record);
		}
	}

	/// <summary>
	/// Same eight-byte layout as NativeRecordA; the ModeDictionary constructor takes a pointer to
	/// this type and hands it on to the native proxy constructor.
	/// </summary>
	[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
	internal unsafe struct NativeRecordB
	{
		private long m_value;

		public static void Finish(NativeRecordB* record)
		{
			Module1.FinishNativeRecordB(record);
		}
	}
}

namespace Jaltevio.Images.Capture
{
	using Jaltevio;
	using Jaltevio.System;
	using global::System.Collections.Generic;

	public partial class ModeDictionary : IModeDictionary, Jaltevio.Interop.IProxyContainer, Jaltevio.System.Collections.ICollectionEvents, Jaltevio.System.IPropertyChangeEvents
	{
		/// <summary>
		/// Created on the first read of ProxyHandle; GetProxy needs it to be set already, and the
		/// constructor does this through ProxyHandle.
		/// </summary>
		private Jaltevio.Interop.Template.ModeProxyHandle m_proxy;

		internal unsafe Jaltevio.Interop.Template.PageMap* GetProxy()
		{
			Jaltevio.Interop.Template.PageMap* _proxy = m_proxy.Proxy();
			// Keeps this object reachable until the pointer has been read, so that the handle it
			// owns is not collected and finalized in the middle of the read.
			global::System.GC.KeepAlive(this);
			return _proxy;
		}

		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.Browsable(false)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				// The constructor writes Handle through this getter, so the handle exists before
				// any event accessor calls GetProxy.
				if (m_proxy == null)
					m_proxy = new Jaltevio.Interop.Template.ModeProxyHandle();
				return m_proxy;
			}
		}

		internal unsafe ModeDictionary(Jaltevio.System.Template.NativeRecordB* unmanagedObject)
		{
			// The 160 bytes here must match the size given to delete in the finally block.
			Jaltevio.Interop.Template.PageMap* _memory = (Jaltevio.Interop.Template.PageMap*)Module1.@new(160ul);
			Jaltevio.Interop.Template.PageMap* _created;
			bool _constructed = false;
			try
			{
				// A null allocation yields a null proxy without calling the constructor, and that
				// still counts as constructed, so nothing is deleted and the handle receives null.
				_created = (_memory != null) ? Module1.ConstructModeDictionaryProxy(_memory, this, unmanagedObject, 1) : null;
				_constructed = true;
			}
			finally
			{
				// Reached with _constructed false only when ConstructModeDictionaryProxy throws;
				// the memory is then returned before the exception continues outward.
				if (!_constructed)
					Module1.delete((void*)_memory, 160ul);
			}
			// Handle is set before m_values is created, so the native proxy, which was given this,
			// is in place before the Values view exists.
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)_created;
			m_values = new ValuesCollection(this);
		}
		/// <summary>
		/// Handler list for ItemAdding, created on first use by GetItemAdding; the events below
		/// repeat this pattern of field, getter, event and raise method.
		/// </summary>
		private WeakMulticastDelegate m_ItemAdding;
		private WeakMulticastDelegate GetItemAdding()
		{
			if (m_ItemAdding == null)
				m_ItemAdding = new WeakMulticastDelegate();
			return m_ItemAdding;
		}
		public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemAdding
		{
			add
			{
				// The list's bool conversion is taken before the add, and only a false result
				// leads to AttachItemAdding, so adding a second handler does not attach the native
				// hook again.
				bool _exists = GetItemAdding();
				GetItemAdding().Add(value);
				if (!_exists) {
					unsafe {
					// The collection events pass the proxy cast to FrameInfo*, while the property
					// events pass the PageMap* unchanged.
					Module1.AttachItemAdding((Jaltevio.Interop.Template.FrameInfo*)GetProxy());
					}
				}
			}
			remove
			{
				// Detach runs only when the conversion was true before the remove and false after
				// it, which is the reverse of the add path.
				bool _exists = GetItemAdding();
				GetItemAdding().Remove(value);
				if (_exists) {
				if (!GetItemAdding()) {
					unsafe {
					Module1.DetachItemAdding((Jaltevio.Interop.Template.FrameInfo*)GetProxy());
					}
				}
				}
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_ItemAdding(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			// Sender and arguments are passed as an object array in that order; calling
			// GetItemAdding here creates an empty list if no handler was ever added.
			object[] _parameters = {
				sender, 
				e, 
			};
			GetItemAdding().Invoke(_parameters);
		}

		private WeakMulticastDelegate m_ItemAdded;
		private WeakMulticastDelegate GetItemAdded()
		{
			if (m_ItemAdded == null)
				m_ItemAdded = new WeakMulticastDelegate();
			return m_ItemAdded;
		}
		/// <summary>
		/// Same logic as ItemAdding, hooking native code through AttachItemAdded and
		/// DetachItemAdded.
		/// </summary>
		public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemAdded
		{
			add
			{
				bool _exists = GetItemAdded();
				GetItemAdded().Add(value);
				if (!_exists) {
					unsafe {
					Module1.AttachItemAdded((Jaltevio.Interop.Template.FrameInfo*)GetProxy());
					}
				}
			}
			remove
			{
				bool _exists = GetItemAdded();
				GetItemAdded().Remove(value);
				if (_exists) {
				if (!GetItemAdded()) {
					unsafe {
					Module1.DetachItemAdded((Jaltevio.Interop.Template.FrameInfo*)GetProxy());
					}
				}
				}
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_ItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			object[] _parameters = {
				sender, 
				e, 
			};
			GetItemAdded().Invoke(_parameters);
		}

		private WeakMulticastDelegate m_ItemChanging;
		private WeakMulticastDelegate GetItemChanging()
		{
			if (m_ItemChanging == null)
				m_ItemChanging = new WeakMulticastDelegate();
			return m_ItemChanging;
		}
		/// <summary>
		/// Same logic as ItemAdding, hooking native code through AttachItemChanging and
		/// DetachItemChanging.
		/// </summary>
		public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemChanging
		{
			add
			{
				bool _exists = GetItemChanging();
				GetItemChanging().Add(value);
				if (!_exists) {
					unsafe {
					Module1.AttachItemChanging((Jaltevio.Interop.Template.FrameInfo*)GetProxy());
					}
				}
			}
			remove
			{
				bool _exists = GetItemChanging();
				GetItemChanging().Remove(value);
				if (_exists) {
				if (!GetItemChanging()) {
					unsafe {
					Module1.DetachItemChanging((Jaltevio.Interop.Template.FrameInfo*)GetProxy());
					}
				}
				}
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_ItemChanging(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			object[] _parameters = {
				sender, 
				e, 
			};
			GetItemChanging().Invoke(_parameters);
		}

		private WeakMulticastDelegate m_ItemChanged;
		private WeakMulticastDelegate GetItemChanged()
		{
			if (m_ItemChanged == null)
				m_ItemChanged = new WeakMulticastDelegate();
			return m_ItemChanged;
		}
		public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemChanged
		{
			add
			{
				bool _exists = GetItemChanged();
				GetItemChanged().Add(value);
				if (!_exists) {
					unsafe {
					Module1.AttachItemChanged((Jaltevio.Interop.Template.FrameInfo*)GetProxy());
					}
				}
			}
			remove
			{
				bool _exists = GetItemChanged();
				GetItemChanged().Remove(value);
				if (_exists) {
				if (!GetItemChanged()) {
					unsafe {
					Module1.DetachItemChanged((Jaltevio.Interop.Template.FrameInfo*)GetProxy());
					}
				}
				}
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_ItemChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			object[] _parameters = {
				sender, 
				e, 
			};
			GetItemChanged().Invoke(_parameters);
		}

		private WeakMulticastDelegate m_ItemRemoving;
		private WeakMulticastDelegate GetItemRemoving()
		{
			if (m_ItemRemoving == null)
				m_ItemRemoving = new WeakMulticastDelegate();
			return m_ItemRemoving;
		}
		public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemRemoving
		{
			add
			{
				bool _exists = GetItemRemoving();
				GetItemRemoving().Add(value);
				if (!_exists) {
					unsafe {
					Module1.AttachItemRemoving((Jaltevio.Interop.Template.FrameInfo*)GetProxy());
					}
				}
			}
			remove
			{
				bool _exists = GetItemRemoving();
				GetItemRemoving().Remove(value);
				if (_exists) {
				if (!GetItemRemoving()) {
					unsafe {
					Module1.DetachItemRemoving((Jaltevio.Interop.Template.FrameInfo*)GetProxy());
					}
				}
				}
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_ItemRemoving(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			object[] _parameters = {
				sender, 
				e, 
			};
			GetItemRemoving().Invoke(_parameters);
		}

		private WeakMulticastDelegate m_ItemRemoved;
		private WeakMulticastDelegate GetItemRemoved()
		{
			if (m_ItemRemoved == null)
				m_ItemRemoved = new WeakMulticastDelegate();
			return m_ItemRemoved;
		}
		public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemRemoved
		{
			add
			{
				bool _exists = GetItemRemoved();
				GetItemRemoved().Add(value);
				if (!_exists) {
					unsafe {
					Module1.AttachItemRemoved((Jaltevio.Interop.Template.FrameInfo*)GetProxy());
					}
				}
			}
			remove
			{
				bool _exists = GetItemRemoved();
				GetItemRemoved().Remove(value);
				if (_exists) {
				if (!GetItemRemoved()) {
					unsafe {
					Module1.DetachItemRemoved((Jaltevio.Interop.Template.FrameInfo*)GetProxy());
					}
				}
				}
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_ItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			object[] _parameters = {
				sender, 
				e, 
			};
			GetItemRemoved().Invoke(_parameters);
		}

		private WeakMulticastDelegate m_Clearing;
		private WeakMulticastDelegate GetClearing()
		{
			if (m_Clearing == null)
				m_Clearing = new WeakMulticastDelegate();
			return m_Clearing;
		}
		/// <summary>
		/// Same logic as ItemAdding, hooking native code through AttachClearing and DetachClearing.
		/// </summary>
		public virtual event Jaltevio.System.Collections.CollectionEventHandler Clearing
		{
			add
			{
				bool _exists = GetClearing();
				GetClearing().Add(value);
				if (!_exists) {
					unsafe {
					Module1.AttachClearing((Jaltevio.Interop.Template.FrameInfo*)GetProxy());
					}
				}
			}
			remove
			{
				bool _exists = GetClearing();
				GetClearing().Remove(value);
				if (_exists) {
				if (!GetClearing()) {
					unsafe {
					Module1.DetachClearing((Jaltevio.Interop.Template.FrameInfo*)GetProxy());
					}
				}
				}
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_Clearing(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			object[] _parameters = {
				sender, 
				e, 
			};
			GetClearing().Invoke(_parameters);
		}

		private WeakMulticastDelegate m_Cleared;
		private WeakMulticastDelegate GetCleared()
		{
			if (m_Cleared == null)
				m_Cleared = new WeakMulticastDelegate();
			return m_Cleared;
		}
		public virtual event Jaltevio.System.Collections.CollectionEventHandler Cleared
		{
			add
			{
				bool _exists = GetCleared();
				GetCleared().Add(value);
				if (!_exists) {
					unsafe {
					Module1.AttachCleared((Jaltevio.Interop.Template.FrameInfo*)GetProxy());
					}
				}
			}
			remove
			{
				bool _exists = GetCleared();
				GetCleared().Remove(value);
				if (_exists) {
				if (!GetCleared()) {
					unsafe {
					Module1.DetachCleared((Jaltevio.Interop.Template.FrameInfo*)GetProxy());
					}
				}
				}
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_Cleared(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			object[] _parameters = {
				sender, 
				e, 
			};
			GetCleared().Invoke(_parameters);
		}

		/// <summary>
		/// Set by the constructor; Values returns this one instance every time, so all callers
		/// share the same view.
		/// </summary>
		internal ValuesCollection m_values = null;
		public virtual IList<IMode> Values
		{
			get
			{
				return m_values;
			}
		}

		/// <summary>
		/// Scans linearly through the Values enumerator and compares with ==, which for
		/// interface-typed values is reference equality, so an equal but distinct IMode is not
		/// found. Example: with three items and a match at the second, it returns true after two
		/// reads.
		/// </summary>
		internal bool Contains(IMode item)
		{
			foreach (IMode _element in m_values) {
				if (_element == item) {
					return true;
				}
			}

			return false;
		}

		private WeakMulticastDelegate m_PropertyChanging;
		private WeakMulticastDelegate GetPropertyChanging()
		{
			if (m_PropertyChanging == null)
				m_PropertyChanging = new WeakMulticastDelegate();
			return m_PropertyChanging;
		}
		/// <summary>
		/// Same pattern as the collection events, but the native attach and detach calls take the
		/// PageMap* from GetProxy with no cast.
		/// </summary>
		public virtual event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				bool _exists = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!_exists) {
					unsafe {
					Module1.AttachPropertyChanging(GetProxy());
					}
				}
			}
			remove
			{
				bool _exists = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				if (_exists) {
				if (!GetPropertyChanging()) {
					unsafe {
					Module1.DetachPropertyChanging(GetProxy());
					}
				}
				}
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
		{
			object[] _parameters = {
				sender, 
				e, 
			};
			GetPropertyChanging().Invoke(_parameters);
		}

		private WeakMulticastDelegate m_PropertyChanged;
		private WeakMulticastDelegate GetPropertyChanged()
		{
			if (m_PropertyChanged == null)
				m_PropertyChanged = new WeakMulticastDelegate();
			return m_PropertyChanged;
		}
		public virtual event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				bool _exists = GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!_exists) {
					unsafe {
					Module1.AttachPropertyChanged(GetProxy());
					}
				}
			}
			remove
			{
				bool _exists = GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if (_exists) {
				if (!GetPropertyChanged()) {
					unsafe {
					Module1.DetachPropertyChanged(GetProxy());
					}
				}
				}
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			object[] _parameters = {
				sender, 
				e, 
			};
			GetPropertyChanged().Invoke(_parameters);
		}

		/// <summary>
		/// Read-only view: Count, the indexer getter, Contains and IndexOf forward to the
		/// dictionary, and every mutator throws System.Exception with a localized message.
		/// </summary>
		public class ValuesCollection : IList<IMode>, global::System.IDisposable
		{
			private ModeDictionary m_dictionary = null;

			public virtual int Count
			{
				get
				{
					return m_dictionary.Count;
				}
			}

			public virtual void Add(IMode item)
			{
				throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
			}

			public virtual void Clear()
			{
				throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
			}

			public virtual bool Contains(IMode item)
			{
				return m_dictionary.Contains(item);
			}

			public virtual bool Remove(IMode item)
			{
				throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
			}

			public virtual void CopyTo(IMode[] _array, int index)
			{
				int _count = Count;
				// Example: a 5-element array with index 2 and 4 items gives 5 < 6, so the method
				// throws before any element is written.
				if (_array.Length < (index + _count)) {
					throw new global::System.Exception(Library.LocalizedString("Array is too small"));
				}

				int _index = index;
				// Copies in enumeration order, which goes through the indexer from 0 to Count-1.
				foreach (IMode _element in this) {
					_array[_index] = _element;
					_index = (_index + 1);
				}
			}

			public virtual bool IsReadOnly
			{
				get
				{
					return true;
				}
			}

			internal ValuesCollection(ModeDictionary dictionary)
			{
				m_dictionary = dictionary;
			}

			/// <summary>
			/// Throws the same localized message that the mutators throw inline.
			/// </summary>
			internal void ThrowReadOnly()
			{
				throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
			}

			/// <summary>
			/// Empty; a subclass can override it to release resources, and Dispose calls it with
			/// true.
			/// </summary>
			protected virtual void Dispose(bool disposing)
			{
			}

			public void Dispose()
			{
				Dispose(true);
				global::System.GC.SuppressFinalize(this);
			}

			public virtual IMode this[int index]
			{
				get
				{
					return m_dictionary.GetItem(index);
				}

				set
				{
					throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
				}
			}

			public virtual IEnumerator<IMode> GetEnumerator()
			{
				return new ModeDictionary.ValuesCollection.Enumerator(this);
			}

			public virtual global::System.Collections.IEnumerator GetUntypedEnumerator()
			{
				return new ModeDictionary.ValuesCollection.Enumerator(this);
			}

			global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
			{
				return this.GetUntypedEnumerator();
			}

			internal class Enumerator : IEnumerator<IMode>
			{
				private int m_index;
				private int m_count;
				private ModeDictionary.ValuesCollection m_collection;

				/// <summary>
				/// Count is read once here, so items added or removed later do not change how many
				/// steps the enumeration takes, although each item is still read live through the
				/// indexer.
				/// </summary>
				public Enumerator(ValuesCollection collection)
				{
					m_collection = collection;
					m_index = -1;
					m_count = collection.Count;
				}

				IMode IEnumerator<IMode>.Current
				{
					get
					{
						return GetCurrent();
					}
				}

				public virtual object Current
				{
					get
					{
						return GetCurrent();
					}
				}

				/// <summary>
				/// Example with m_count 2: successive calls set m_index to 0, 1 and 2 and return
				/// true, true and false; further calls keep raising m_index and keep returning
				/// false.
				/// </summary>
				public virtual bool MoveNext()
				{
					m_index = (m_index + 1);
					return (m_index < m_count);
				}

				public virtual void Reset()
				{
					m_index = -1;
				}

				private IMode GetCurrent()
				{
					int _index = m_index;
					// Throws before the first MoveNext, while the index is -1, and once MoveNext
					// has gone past the last item.
					if ((_index >= 0) && (_index < m_count)) {
						return m_collection[_index];
					}

					throw new global::System.InvalidOperationException();
				}

				protected virtual void Dispose(bool disposing)
				{
				}

				public void Dispose()
				{
					Dispose(true);
					global::System.GC.SuppressFinalize(this);
				}
			}

			/// <summary>
			/// Like the other mutators, this throws whatever the index or item.
			/// </summary>
			public virtual void Insert(int index, IMode item)
			{
				throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
			}

			public virtual int IndexOf(IMode item)
			{
				return m_dictionary.IndexOf(item);
			}

			public virtual void RemoveAt(int index)
			{
				throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
			}
		}
	}

	/// <summary>
	/// Declares no members of its own; its only content is the registration interface it
	/// implements.
	/// </summary>
	internal class IModeDictionaryRegistration : Jaltevio.Interop.IConversionRegistration
	{
	}
}
